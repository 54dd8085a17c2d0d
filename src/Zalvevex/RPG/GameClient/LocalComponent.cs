using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// What the client shows before the game's dictionaries and screens are loaded: its texts and
    /// its message box. No dictionary ships with the client, so a key reads as itself.
    /// </summary>
    public class LocalComponent : GameFrameworkComponent
    {
        [SerializeField]
        private MessageTipsLocal m_MessageTips;

        public string GetString(string key, params object[] args)
        {
            return key;
        }

        /// <summary>
        /// Shows the message box with one or two buttons; callBack gets true for the confirm
        /// button.
        /// </summary>
        public void ShowMessageTips(string message, int btnCount, MessageTipsLocal.TipsCallBack callBack)
        {
            m_MessageTips.gameObject.SetActive(true);
            m_MessageTips.InitTips(new MessageTipsLocal.MessageData
            {
                Message = message,
                BtnCount = btnCount,
                CallBack = callBack,
            });
        }
    }
}
