using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class QualityComponent : GameFrameworkComponent
    {
        /// <summary>
        /// Sets the graphics quality level (0 low, 1 middle, 2 high); with save it is kept as
        /// "QualityLevel", which the settings screen shows.
        /// </summary>
        public void setQualityLevel(int level, bool applyExpensiveChanges, bool save)
        {
            QualitySettings.SetQualityLevel(level, applyExpensiveChanges);
            if (save)
            {
                PlayerPrefs.SetInt("QualityLevel", level);
            }
        }
    }
}
