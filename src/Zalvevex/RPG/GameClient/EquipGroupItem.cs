/*
 * Fills one row of an equipment-set list: its icon, name, two- and four-piece bonus texts, the
 * number of this set's pieces not worn by any hero, and a new mark. The stored group id and the
 * optional callback let the owning list learn which row was clicked through OnItemClick.
 */
namespace Zalvevex.RPG.GameClient
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using UnityEngine;

    public class EquipGroupItem : MonoBehaviour
    {
        [SerializeField]
        private IconSpriteBase m_Icon;
        [SerializeField]
        private GameObject m_NewMark;
        [SerializeField]
        private UILabel m_EquipName;
        [SerializeField]
        private UILabel m_EquipNumber;
        [SerializeField]
        private GameObject m_Effect2;
        [SerializeField]
        private GameObject m_Effect4;
        private int m_GroupId;
        /// <summary>
        /// Optional click callback set on each UpdateItem; it is replaced, or cleared to null,
        /// every time the row is refreshed.
        /// </summary>
        private EquipGroupItemDelegate m_Delegate;

        public void UpdateItem(int equipGroupId,EquipGroupItemDelegate equipGroupItemDelegate=null)
        {
            this.m_Delegate = equipGroupItemDelegate;
            this.m_GroupId = equipGroupId;
            EquipSetModel model = GameEntry.Model.getModel<EquipSetModel>("EquipSet", equipGroupId);
            m_Icon.setIconSpriteWithIconName(model.Icon, 1008, false);
            // Reads the second ';' field of Set2 as a fraction with invariant culture and
            // truncates it to a percent: "x;0.25" gives 25, shown as "25%".
            int percent = (int)(Convert.ToSingle(model.Set2.Split(new char[] { ';' })[1], CultureInfo.InvariantCulture) * 100f);
            this.m_Effect2.transform.FindChild("Label").GetComponent<UILabel>().text = GameEntry.Localization.GetString(model.Set2desc, new object[] { percent.ToString() + "%" });
            this.m_Effect4.transform.FindChild("Label").GetComponent<UILabel>().text = GameEntry.Localization.GetString(model.Set4desc, new object[0]);
            this.m_EquipName.text = GameEntry.Localization.GetString(model.Name, new object[0]);
            List<EquipData> equips = GameEntry.Data.User.Equips;
            Dictionary<string, string> newEquips = GameEntry.Data.LocalData.NewEquips;
            bool hasNewEquip = false;
            int unequippedCount = 0;
            for (int i = 0; i < equips.Count; i++)
            {
                // A HeroId of "0" marks a piece that no hero wears; only such pieces from this
                // row's group are counted.
                if ((equips[i].HeroId == "0") && (equips[i].getEquipModel().Group == this.m_GroupId))
                {
                    unequippedCount++;
                    // After one new piece is found, the new-equipment lookups stop, but counting
                    // goes on.
                    if (!hasNewEquip)
                    {
                        hasNewEquip = newEquips.ContainsKey(equips[i].Id);
                    }
                }
            }
            this.m_EquipNumber.text = unequippedCount.ToString();
            this.m_NewMark.SetActive(hasNewEquip);
        }

        public int getGroupId()
        {
            return this.m_GroupId;
        }

        public void OnItemClick()
        {
            // With no callback given, clicking the row does nothing.
            if (this.m_Delegate != null)
            {
                this.m_Delegate(this);
            }
        }
        public delegate void EquipGroupItemDelegate(EquipGroupItem equipItem);
    }
}
