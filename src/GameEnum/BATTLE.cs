namespace GameEnum
{
    /// <summary>
    /// The kinds of battle, as BattleData.BattleType holds them. ProcedureChangeStage tests the
    /// team battle by its number, 2.
    /// </summary>
    public enum BATTLE
    {
        PVE = 1,

        /// <summary>
        /// A team's fight of a team chapter's stage, started by its leader in the team lobby.
        /// </summary>
        TEAM = 2,
    }
}
