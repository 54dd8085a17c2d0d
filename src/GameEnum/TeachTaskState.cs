namespace GameEnum
{
    /// <summary>
    /// The state of a training trial task, as PBTaskInfo.status carries it for the trial's tasks.
    /// The values follow a task's life: a task is shown once its prerequisites are past
    /// Acceptable, that is accepted (Doing) or later.
    /// </summary>
    public enum TeachTaskState
    {
        /* 无 */
        None = 0,
        /* 不可接 */
        UnAcceptable = 1,
        /* 可接 */
        Acceptable = 2,
        /* 已接正在做 */
        Doing = 3,
        /* 已完成未领取 */
        Completed = 4,
        /* 已领取奖励 */
        Rewarded = 5,
    }
}
