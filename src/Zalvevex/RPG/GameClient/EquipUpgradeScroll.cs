using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One row of the equipment upgrade list: the equipment and the rows picked in that list.
    /// </summary>
    public class EquipUpgradeScroll
    {
        public EquipData EquipData;

        /// <summary>
        /// The indexes of the rows picked, shared by every row of the list.
        /// </summary>
        public List<int> SelectList;
    }
}
