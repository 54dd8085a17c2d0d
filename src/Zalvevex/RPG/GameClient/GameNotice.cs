/*
 * Notice form with a "never show" toggle. The toggle state lives in m_NeverShow and its check
 * mark. On close the inverse is saved under "psk.notice.show", so true means keep showing.
 */
using UnityEngine;
namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 公告下发
    /// </summary>
    public class GameNotice : NGUIForm
    {
        [SerializeField]
        private GameObject m_Chooseon;
        private bool m_NeverShow = false;
        protected internal override void OnOpen(object userData)
        {
            m_Chooseon.SetActive(false);
            base.OnOpen(userData);
        }

        /// 关闭按钮事件
        public void OnCloseClick()
        {
            CommonUtils.SetLocalData("psk.notice.show", !m_NeverShow);
            GameEntry.UI.CloseUIForm(UIFormId.GameNotice, "Default", true);
        }

        /// 勾选事件
        public void NeverShowClick()
        {
            // Each click flips the flag and the check mark together, so they always match.
            m_NeverShow = !m_NeverShow;
            m_Chooseon.SetActive(m_NeverShow);
        }
    }
}
