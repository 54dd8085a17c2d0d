using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Equipment red dot, worked out from the player's equipment and the new-equipment marks in
    /// local data each time it is read.
    /// </summary>
    public class EquipRedDotData : IDataContainer
    {
        public EquipRedDotData()
        {
        }

        /// <summary>
        /// True when some unworn piece (HeroId "0") is still marked new, the same pieces that show
        /// the new mark on their equipment group.
        /// </summary>
        public bool IsShowRed
        {
            get
            {
                List<EquipData> equips = GameEntry.Data.User.Equips;
                Dictionary<string, string> newEquips = GameEntry.Data.LocalData.NewEquips;
                for (int i = 0; i < equips.Count; i++)
                {
                    if (equips[i].HeroId == "0" && newEquips.ContainsKey(equips[i].Id))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
