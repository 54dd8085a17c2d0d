/*
 * Item detail popup opened as UI form 1013: OnOpen takes the item id from userData, UpdateItem
 * rebuilds the item icon and fills localized name, description and source text from the "Item"
 * model table, and the exit button closes the same form.
 */
using System;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ItemMessageTips : NGUIForm
    {
        [SerializeField]
        private GameObject m_ItemProp;
        [SerializeField]
        private GameObject m_ItemHead;
        [SerializeField]
        private UILabel m_ItemName;
        [SerializeField]
        private UILabel m_Desc;
        [SerializeField]
        private UILabel m_Source;

        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            // For a boxed int, GetHashCode returns the value itself, which is how the id is read
            // out here.
            int itemId = userData.GetHashCode();
            UpdateItem(itemId);
        }

        public void UpdateItem(int itemId)
        {
            var itemModel = GameEntry.Model.getModel<ItemModel>("Item", itemId);
            if (null != itemModel)
            {
                // Old icons are destroyed before a new PropItem copy is added, so repeated updates
                // leave one icon.
                NGUITools.DestroyChildren(m_ItemHead.transform);
                var go = NGUITools.AddChild(m_ItemHead, m_ItemProp);
                var prop = go.GetComponent<PropItem>();
                prop.UpdateItem(1013, itemId);
                m_ItemName.text = GameEntry.Localization.GetString(itemModel.Name);
                // Literal backslash-n sequences in the localized text become real line breaks.
                m_Desc.text = GameEntry.Localization.GetString(itemModel.Describe).Replace("\\n", "\n") + "\n\n";
                m_Source.text = string.Format("{0}\n{1}\n", GameEntry.Localization.GetString("D_UI_Item_Getinfo"), GameEntry.Localization.GetString(itemModel.Getinfo));
            }
            GameEntry.UI.makeAtlas(1013);
        }

        public void OnExitClick()
        {
            GameEntry.UI.CloseUIForm(1013, "Default", true);
        }
    }
}
