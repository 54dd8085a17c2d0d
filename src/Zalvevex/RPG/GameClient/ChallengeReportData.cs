using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's challenge fight reports, replaced in full on each reply; the ChallengeReports
    /// event carries no payload, so listeners read them here.
    /// </summary>
    public class ChallengeReportData : IDataContainer
    {
        public ChallengeReportData()
        {
            Reports = new List<PBChallengeFightResult>();
        }

        public List<PBChallengeFightResult> Reports { get; private set; }

        public void Update(SCChallengeViewFightResults data)
        {
            Reports.Clear();
            Reports.AddRange(data.results);
        }
    }
}
