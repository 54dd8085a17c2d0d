namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Routes of the battle requests, as the pending requests in GameEntry.Data.BattleProtosRequest
    /// are keyed (route followed by the fighter's id).
    /// </summary>
    public static class Protocol
    {
        public const string BATTLE_CHOOSE_SKILL = "battle.choose.skill";

        public const string BATTLE_CHOOSE_TARGETS = "battle.choose.targets";
    }
}
