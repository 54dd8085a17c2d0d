namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One quest of the homestead's quest building, as the red dots read it: its status and the
    /// time it is done.
    /// </summary>
    public class HomeQuest : IDataContainer
    {
        /// <summary>
        /// Where a quest is: New until heroes are sent on it, Start while they are out.
        /// </summary>
        public enum QuestStatus
        {
            New,
            Start,
        }

        public HomeQuest()
        {
            Status = QuestStatus.New;
        }

        public QuestStatus Status { get; private set; }

        /// <summary>
        /// The moment a started quest is done, on the clock of TimeData.currentGlobalTime
        /// (milliseconds); despite the name it is a point in time, not a duration. 0 while the
        /// quest has not started.
        /// </summary>
        public long RemainTime { get; private set; }
    }
}
