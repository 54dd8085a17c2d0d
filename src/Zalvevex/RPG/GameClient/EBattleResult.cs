namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Which result the battle result window shows.
    /// </summary>
    public enum EBattleResult
    {
        /// <summary>
        /// The reward items the last battle left (BattleEndData.AttachItems).
        /// </summary>
        AttachItems,
    }
}
