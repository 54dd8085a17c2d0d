using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// What the last battle left to show once back on a screen.
    /// </summary>
    public class BattleEndData : IDataContainer
    {
        public BattleEndData()
        {
            AttachItems = new List<PBItemInfo>();
        }

        /// <summary>
        /// Reward items from the last battle not yet shown. The screen that shows them clears the
        /// list, so they are shown once.
        /// </summary>
        public List<PBItemInfo> AttachItems { get; private set; }
    }
}
