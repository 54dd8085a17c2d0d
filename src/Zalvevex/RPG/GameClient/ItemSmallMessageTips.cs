/*
 * Small item tooltip opened as form 1050 with an ItemSmallStruct: it fills the item icon, name,
 * description and source, then either stays centred or moves next to the pressed object.
 * UpdateItem rebuilds the single icon child and builds the form's atlas afterwards.
 */
using UnityEngine;
using GameFramework;
using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Open arguments: the item to show, whether to stay centred, and the object whose position
    /// anchors the tooltip when not centred.
    /// </summary>
    public class ItemSmallStruct 
    {
        public int ItemID;
        public bool IsCenter;
        public GameObject PressObj;
    }

    public class ItemSmallMessageTips : NGUIForm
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
            // Position and background offset are reset on every open; the offset below is added to
            // the current local position, so without the reset it would build up over repeated
            // opens.
            transform.position = Vector3.zero;
            transform.FindChild("BackGround").transform.localPosition = new Vector3(39,8,0);
            ItemSmallStruct s = (ItemSmallStruct)userData;
            UpdateItem(s.ItemID);
            if (!s.IsCenter)
            {
                int with = transform.FindChild("BackGround/beijing").GetComponent<UISprite>().width;
                int hight = transform.FindChild("BackGround/beijing").GetComponent<UISprite>().height;
                transform.position = s.PressObj.transform.position;
                // The background is shifted left by 40 plus half its width and up by 20 plus half
                // its height. Example: width 200 and height 100 move it from (39, 8) to (-101,
                // 78).
                transform.FindChild("BackGround").transform.localPosition = new Vector3(transform.FindChild("BackGround").transform.localPosition.x-40 - with / 2, transform.FindChild("BackGround").transform.localPosition.y+20 + hight / 2, 0);
            }
        }

        public void UpdateItem(int itemId)
        {
            var itemModel = GameEntry.Model.getModel<ItemModel>("Item", itemId);
            if (null != itemModel)
            {
                NGUITools.DestroyChildren(m_ItemHead.transform);
                var go = NGUITools.AddChild(m_ItemHead, m_ItemProp);
                var prop = go.GetComponent<PropItem>();
                prop.UpdateItem(1050, itemId);
                m_ItemName.text = GameEntry.Localization.GetString(itemModel.Name);
                m_Desc.text = GameEntry.Localization.GetString(itemModel.Describe);
                m_Source.text = GameEntry.Localization.GetString("D_UI_Item_Getinfo") + "\n" + GameEntry.Localization.GetString(itemModel.Getinfo);
            }
            GameEntry.UI.makeAtlas(1050);
        }

        public void OnExitClick()
        {
            GameEntry.UI.CloseUIForm(1050, "Default", true);
        }
    }
}
