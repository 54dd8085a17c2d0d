using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A card of one piece of equipment: icon, level, stars, the "new" mark and the mark of being
    /// worn, with a pick mark (SelectObj) that the list owning it sets.
    /// </summary>
    public class EquipItem : MonoBehaviour
    {
        public delegate void EquipItemDelegate(EquipItem equipItem);

        /// <summary>
        /// The pick mark; the list sets it.
        /// </summary>
        public GameObject SelectObj;

        [SerializeField]
        private IconSpriteBase m_Icon;

        [SerializeField]
        private UILabel m_LabelLevel;

        [SerializeField]
        private GameObject[] m_StarList;

        [SerializeField]
        private GameObject m_NewMark;

        [SerializeField]
        private GameObject m_Wearing;

        private EquipData m_EquipData;

        private EquipItemDelegate m_Delegate;

        /// <summary>
        /// The id of the equipment shown, or null before UpdateItem.
        /// </summary>
        public string equipId
        {
            get
            {
                return m_EquipData == null ? null : m_EquipData.Id;
            }
        }

        public EquipData getEquipData()
        {
            return m_EquipData;
        }

        /// <summary>
        /// Shows the equipment, its icon in the atlas of the form uiFormType. showNewMark lets the
        /// "new" mark show while the equipment is among the player's new equipment
        /// (LocalData.NewEquips); showWearing lets the worn mark show while a hero wears it. A tap
        /// calls equipItemDelegate with this card.
        /// </summary>
        public void UpdateItem(int uiFormType, EquipData equipData, bool showNewMark, EquipItemDelegate equipItemDelegate, bool showWearing)
        {
            m_EquipData = equipData;
            m_Delegate = equipItemDelegate;
            EquipmentModel model = equipData.getEquipModel();
            if (model != null)
            {
                m_Icon.setIconSpriteWithIconName(model.Icon, uiFormType, false);
            }

            m_LabelLevel.text = "+" + equipData.Level;
            for (int i = 0; i < m_StarList.Length; i++)
            {
                m_StarList[i].SetActive(i < equipData.Star);
            }

            m_NewMark.SetActive(showNewMark && GameEntry.Data.LocalData.NewEquips.ContainsKey(equipData.Id));
            m_Wearing.SetActive(showWearing && equipData.HeroId != "0");
        }

        public void OnItemClick()
        {
            if (m_Delegate != null)
            {
                m_Delegate(this);
            }
        }
    }
}
