using System.Collections.Generic;
using GameFramework;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Reports the player's steps to the analytics service: GameEntry.BI. The service is not
    /// here, so each step is written to the log.
    /// </summary>
    public class BIComponent : GameFrameworkComponent
    {
        public enum BISteps
        {
            VersionInfoResponse,
            OPENUIFORM,
            USERLEVEL,
        }

        /// <summary>
        /// The player's country, once known.
        /// </summary>
        public string Country { get; set; }

        public void SendLog(BISteps step, Dictionary<string, string> logParams, long duration = 0L)
        {
            Log.Info("[BI] {0} {1} {2}s", step, string.Join(" ", logParams), duration);
        }
    }
}
