namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's challenge ladder state: rank and settlement window.
    /// </summary>
    public class ChallengeMiscData : IDataContainer
    {
        public ChallengeMiscData()
        {
        }

        public int CurrentRank { get; private set; }

        /// <summary>
        /// Start of the settlement window, on the clock of TimeData.currentGlobalTime. Both ends
        /// are 0 until the first list arrives, so no window is set.
        /// </summary>
        public long LockStart { get; private set; }

        /// <summary>
        /// End of the settlement window, on the same clock as LockStart.
        /// </summary>
        public long LockEnd { get; private set; }

        public void Update(SCChallengeList data)
        {
            CurrentRank = data.currentRank;
            LockStart = data.lockStart;
            LockEnd = data.lockEnd;
        }
    }
}
