using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The tips of one piece of equipment beside a list: its name, level and stars, with up to two
    /// buttons that call back with the equipment and the hero given.
    /// </summary>
    public class EquipUpgradeTips : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_EquipName;

        [SerializeField]
        private UILabel m_EquipLevel;

        [SerializeField]
        private GameObject[] m_StarList;

        [SerializeField]
        private UIButton m_LeftButton;

        [SerializeField]
        private UIButton m_RightButton;

        private EquipMessageData m_MessageData;

        private void Awake()
        {
            m_LeftButton.onClick.Add(new EventDelegate(OnLeftClick));
            m_RightButton.onClick.Add(new EventDelegate(OnRightClick));
        }

        /// <summary>
        /// Fills the tips; the owner shows them. The equipment is looked up among the player's
        /// equipment by id (Message).
        /// </summary>
        public void Init(EquipMessageData messageData)
        {
            m_MessageData = messageData;
            EquipData equipData = GameEntry.Data.User.getEquipById(messageData.Message);
            EquipmentModel model = equipData.getEquipModel();
            if (model != null)
            {
                m_EquipName.text = GameEntry.Localization.GetString(model.Name);
            }

            m_EquipLevel.text = "+" + equipData.Level;
            for (int i = 0; i < m_StarList.Length; i++)
            {
                m_StarList[i].SetActive(i < equipData.Star);
            }

            m_LeftButton.gameObject.SetActive(messageData.BtnCount == 2);
            m_RightButton.gameObject.SetActive(messageData.BtnCount >= 1);
        }

        /// <summary>
        /// Hides the tips.
        /// </summary>
        public void OnExitClick()
        {
            gameObject.SetActive(false);
        }

        private void OnLeftClick()
        {
            OnExitClick();
            if (m_MessageData.LeftButtonCallBack != null)
            {
                m_MessageData.LeftButtonCallBack(m_MessageData.Message, m_MessageData.HeroData);
            }
        }

        private void OnRightClick()
        {
            OnExitClick();
            if (m_MessageData.RightButtonCallBack != null)
            {
                m_MessageData.RightButtonCallBack(m_MessageData.Message, m_MessageData.HeroData);
            }
        }
    }
}
