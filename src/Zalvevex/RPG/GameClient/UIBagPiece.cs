using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The bag's hero pieces.
    /// </summary>
    public class UIBagPiece
    {
        /// <summary>
        /// The "mixture" sheet keyed by piece: each row's hero (its id), the piece item and the
        /// number of pieces the hero needs, by piece item id.
        /// </summary>
        public static Dictionary<int, RecruitScrollViewItem.RecruitData> ReverseMixtureModel()
        {
            Dictionary<int, RecruitScrollViewItem.RecruitData> map = new Dictionary<int, RecruitScrollViewItem.RecruitData>();
            foreach (MixtureModel model in GameEntry.Model.getModels<MixtureModel>("mixture").Values)
            {
                RecruitScrollViewItem.RecruitData data = new RecruitScrollViewItem.RecruitData();
                data.heroId = model.getID();
                data.itemId = int.Parse(model.ItemID);
                data.needCount = int.Parse(model.Number);
                map[data.itemId] = data;
            }

            return map;
        }
    }
}
