using GameFramework.Event;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The bar that UIPublicTitle loads at the top of a screen: the screen's title, its close
    /// button, its background and the player's currencies, each with a button to get more.
    /// </summary>
    public class publicTittleBar : MonoBehaviour
    {
        /// <summary>
        /// The summon stones' item ids are this one and the three after it, in the bar's order.
        /// </summary>
        private const int FirstSummonItemId = 1020001;

        [SerializeField]
        private UILabel m_Title;
        [SerializeField]
        private GameObject m_CloseButton;
        [SerializeField]
        private GameObject m_FullBackground;
        [SerializeField]
        private GameObject m_RightBackground;

        /// <summary>
        /// One slot per currency in UIPublicTitle's order (gold, diamond, energy, arena medals,
        /// summon stones 1 to 4), each holding its "Count" label and its "Add" button.
        /// </summary>
        [SerializeField]
        private GameObject[] m_Currencies;

        private EventDelegate m_OnCloseClick;
        private bool m_OpenMainUI;

        void OnEnable()
        {
            GameEntry.Event.Subscribe(EventId.UpdateTitleBar, OnUpdateCurrencies);
            GameEntry.Event.Subscribe(EventId.UpdatePlayerData, OnUpdateCurrencies);
        }

        void OnDisable()
        {
            GameEntry.Event.Unsubscribe(EventId.UpdateTitleBar, OnUpdateCurrencies);
            GameEntry.Event.Unsubscribe(EventId.UpdatePlayerData, OnUpdateCurrencies);
        }

        /// <summary>
        /// Shows the close button, the title, the background and the currencies that the flags
        /// turn on (with their add buttons), as UIPublicTitle sets them.
        /// </summary>
        public void init(bool showCloseButton, string title, UIPublicTitle.backGroundType backGroundType, bool[] currencies, EventDelegate onCloseClick, bool openMainUI, bool[] addButtons)
        {
            m_OnCloseClick = onCloseClick;
            m_OpenMainUI = openMainUI;
            m_CloseButton.SetActive(showCloseButton);
            SetTitle(title);
            m_FullBackground.SetActive(backGroundType == UIPublicTitle.backGroundType.fullBackGround);
            m_RightBackground.SetActive(backGroundType == UIPublicTitle.backGroundType.rightBackGround);
            for (int i = 0; i < m_Currencies.Length; i++)
            {
                m_Currencies[i].SetActive(currencies[i]);
                m_Currencies[i].transform.Find("Add").gameObject.SetActive(addButtons[i]);
            }

            UpdateCurrencies();
        }

        public void SetTitle(string text)
        {
            m_Title.text = text;
        }

        public void OnCloseClick()
        {
            if (m_OnCloseClick != null)
            {
                m_OnCloseClick.Execute();
            }

            // A screen that closed the main screen to open brings it back when it closes.
            if (m_OpenMainUI)
            {
                GameEntry.UI.OpenUIForm(1000, "Assets/Main/Prefabs/UI/UI_Main.prefab", "Default");
            }
        }

        /// <summary>
        /// Gold and diamonds are bought in the payment shop and energy in the energy purchase box;
        /// the other currencies have no shop.
        /// </summary>
        public void OnAddClick(int index)
        {
            switch (index)
            {
                case 0:
                case 1:
                    if (!GameEntry.UI.HasUIForm(1011, "Window"))
                    {
                        GameEntry.UI.OpenUIForm(1011, "Assets/Main/Prefabs/UI/UI_Shop/UI_shop.prefab", "Window");
                    }
                    break;
                case 2:
                    UIManager.OpenBuyPower();
                    break;
                default:
                    UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_Message_UnFunction"));
                    break;
            }
        }

        private void OnUpdateCurrencies(object sender, GameEventArgs e)
        {
            UpdateCurrencies();
        }

        private void UpdateCurrencies()
        {
            UserData user = GameEntry.Data.User;
            SetCount(0, user.Gold);
            SetCount(1, user.Diamond);
            SetCount(2, user.Power);
            SetCount(3, user.Medal);
            for (int i = 0; i < 4; i++)
            {
                SetCount(4 + i, UIFunction.GetItemNumber(FirstSummonItemId + i));
            }
        }

        private void SetCount(int index, long count)
        {
            m_Currencies[index].transform.Find("Count").GetComponent<UILabel>().text = count.ToString();
        }
    }
}
