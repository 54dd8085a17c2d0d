namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Challenge ladder red-dot flags, replaced on each tip from the server.
    /// </summary>
    public class ChallengeTipData : IDataContainer
    {
        public ChallengeTipData()
        {
        }

        /// <summary>
        /// A rank reward is waiting to be claimed.
        /// </summary>
        public bool Rankreward { get; private set; }

        /// <summary>
        /// A score reward is waiting to be claimed.
        /// </summary>
        public bool ScoreReward { get; private set; }

        public void Update(SCChallengeTip data)
        {
            Rankreward = data.rankReward;
            ScoreReward = data.scoreReward;
        }
    }
}
