namespace GameEnum
{
    /// <summary>
    /// The kinds of battle, as BattleData.BattleType holds them. 2 is the team battle, which
    /// ProcedureChangeStage tests by its number.
    /// </summary>
    public enum BATTLE
    {
        PVE = 1,
    }
}
