namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Fixed progress values. CHOOSE is both the target and the reached progress of a
    /// choice-style task (CHOOSE, OPEN_FUNC, CONFIRM): one choice made out of one, so a task with
    /// no progress recorded yet reads 0 of 1. Progress below CHOOSE is logged as a failure.
    /// </summary>
    public enum eTaskProgress {
        CHOOSE = 1,
    }
}
