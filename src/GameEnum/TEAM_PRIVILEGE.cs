namespace GameEnum
{
    /// <summary>
    /// Who may join a team dungeon team (PVETeamData.Privilege): anyone, the leader's friends
    /// only, or nobody unless invited.
    /// </summary>
    public enum TEAM_PRIVILEGE
    {
        ANYONE = 0,
        FRIENDONLY = 1,
        NONE = 2,
    }
}
