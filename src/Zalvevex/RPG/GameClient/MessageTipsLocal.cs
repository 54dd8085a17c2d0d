/*
 * Shows a message box as a plain scene object rather than a UI-framework form. The caller passes a
 * MessageData to InitTips, which sets the text, the one- or two-button layout, the callback and
 * the localized button captions. A button sends true or false to the callback and then hides the
 * object, which can then be shown again with another InitTips call. While CloseEnable is false,
 * cancel is ignored.
 */
#region Using

using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

#endregion

namespace Zalvevex.RPG.GameClient
{
    public class MessageTipsLocal : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_LabelMessage;

        [SerializeField]
        private GameObject[] m_ButtonType;

        [SerializeField]
        private UILabel[] m_ButtonLabels;

        /// <summary>
        /// Same fields as the framework box's data but with no ToString, and it is passed straight
        /// to InitTips.
        /// </summary>
        public class MessageData
        {
            #region Public Fields

            public TipsCallBack CallBack;
            public string Message = string.Empty;
            public int BtnCount = 1;

            /// <summary>
            /// 可关闭
            /// </summary>
            public bool CloseEnable = true;

            #endregion Public Fields
        }

        public delegate void TipsCallBack(bool result);

        #region Private Fields

        private TipsCallBack m_CallBack;
        private bool m_CloseEnable = false;

        #endregion Private Fields

        #region Protected Methods

        private void Start()
        {
        }


        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// 初始化提示窗口
        /// </summary>
        /// <param name="messageData"></param>
        public void InitTips(MessageData messageData)
        {
            m_ButtonType[0].SetActive(true);
            m_ButtonType[1].SetActive(false);
            m_LabelMessage.text = messageData.Message;
            // Replaced on every InitTips, so a tip shown without a callback never runs the handler
            // of an earlier tip on this reused instance.
            m_CallBack = messageData.CallBack;
            m_CloseEnable = messageData.CloseEnable;
            // BtnCount 1 shows only the first group and 2 only the second; any other value hides
            // both.
            m_ButtonType[0].SetActive(messageData.BtnCount == 1);
            m_ButtonType[1].SetActive(messageData.BtnCount == 2);

            // Needs at least three labels. The first two get the confirm string and the third the
            // cancel string, each looked up by key with no format arguments.
            m_ButtonLabels[0].text = GameEntry.LocalComponent.GetString("D_UI_Common_Ensure", new object[0]);
            m_ButtonLabels[1].text = GameEntry.LocalComponent.GetString("D_UI_Common_Ensure", new object[0]);
            m_ButtonLabels[2].text = GameEntry.LocalComponent.GetString("D_UI_Common_Cancel", new object[0]);
        }

        public void OnSureClick()
        {
            if (m_CallBack != null)
            {
                m_CallBack(true);
            }
            OnExit();
        }

        public void OnCancleClick()
        {
            // With closing disabled, cancel runs no callback and the box stays shown.
            if (m_CloseEnable == false)
            {
                return;
            }
            if (m_CallBack != null)
            {
                m_CallBack(false);
            }
            OnExit();
        }

        public void OnExit()
        {
            // Only deactivates the object; the callback and settings stay until the next InitTips
            // replaces them.
            gameObject.SetActive(false);
        }

        #endregion Public Methods
    }
}
