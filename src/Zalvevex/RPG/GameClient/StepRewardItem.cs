using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One reward of a reward preview: the item's icon in its quality frame and the count.
    /// </summary>
    public class StepRewardItem : MonoBehaviour
    {
        [SerializeField]
        protected IconSpriteBase Icon;
        [SerializeField]
        protected UISprite Quality;
        [SerializeField]
        protected UILabel Num;

        /// <summary>
        /// Shows num of the "item" row propId. The icon goes into the dynamic atlas of the form
        /// uiFormId, which the form packs afterwards. An id with no row shows the count alone.
        /// </summary>
        public void SetData(int uiFormId, int propId, int num)
        {
            Num.text = num.ToString();
            ItemModel model = GameEntry.Model.getModel<ItemModel>("Item", propId);
            if (model == null)
            {
                return;
            }
            Icon.setIconSpriteWithIconName(model.Icon, uiFormId);
            Quality.spriteName = UIFunction.GetQualityImageSmall(model.Quality);
        }
    }
}
