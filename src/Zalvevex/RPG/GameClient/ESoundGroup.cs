namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The sound groups of GameEntry.Sound, by their names (ToString()).
    /// </summary>
    public enum ESoundGroup
    {
        Music,
        SoundEffect,
    }
}
