namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A battle worked out on this client (GameEntry.Data.BattleData.BattleRoom), and the rules
    /// its sheets are written in.
    /// </summary>
    public class BattleLogic
    {
        /// <summary>
        /// Separates the parts of a multi-part cell: the buff ids of a skill's status, the factor
        /// and flat bonus of a summon's stat, the crystal resume amounts.
        /// </summary>
        public const char ATTRIBUTE_MULTI_SPLIT = '|';
    }
}
