namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The names of the data sheets that the battle rules read, for ModelManager.getModel.
    /// </summary>
    public static class DataCate
    {
        public const string System = "system";

        public const string Monster = "monster";

        public const string Skill = "skill";

        public const string Summon = "summon";
    }
}
