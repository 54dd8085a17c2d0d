namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The battle being prepared or fought: GameEntry.Data.BattleData.
    /// </summary>
    public class BattleData : IDataContainer
    {
        /// <summary>
        /// The kind of battle (GameEnum.BATTLE).
        /// </summary>
        public int BattleType { get; set; }

        /// <summary>
        /// The chapter last chosen on the world map, or -1.
        /// </summary>
        public int LastChapterId { get; set; }
    }
}
