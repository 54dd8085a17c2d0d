using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// An item of the "item" sheet shown as its icon, with a count when one is given; a touch
    /// passes its id to the delegate set.
    /// </summary>
    public class PropItem : MonoBehaviour
    {
        public delegate void OnPropItemClick(int itemId);

        [SerializeField]
        private IconSpriteBase m_Icon;

        [SerializeField]
        private UILabel m_Count;

        private int m_ItemId;

        private OnPropItemClick m_OnClick;

        /// <summary>
        /// Shows the item's icon, from the dynamic atlas of the form uiFormId, without a count.
        /// </summary>
        public void UpdateItem(int uiFormId, int itemId)
        {
            SetIcon(uiFormId, itemId);
            m_Count.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the item's icon and the count, followed by suffix.
        /// </summary>
        public void UpdateItem(int uiFormId, int itemId, int count, string suffix)
        {
            SetIcon(uiFormId, itemId);
            m_Count.gameObject.SetActive(true);
            m_Count.text = count + suffix;
        }

        public void SetDelegate(OnPropItemClick onClick)
        {
            m_OnClick = onClick;
        }

        public void OnClick()
        {
            if (m_OnClick != null)
            {
                m_OnClick(m_ItemId);
            }
        }

        private void SetIcon(int uiFormId, int itemId)
        {
            m_ItemId = itemId;
            ItemModel model = GameEntry.Model.getModel<ItemModel>("item", itemId);
            m_Icon.setIconSpriteWithIconName(model.Icon, uiFormId);
        }
    }
}
