/*
 * Shows a message box opened through the UI framework, with a MessageData passed as userData
 * setting its text, a one- or two-button layout and a TipsCallBack, and logs each open to the BI
 * component. A button press sends true for confirm or false for cancel to the callback, then asks
 * the UI component to close the form; OnClose drops the callback. While CloseEnable is false,
 * cancel is ignored, so confirm is the only way out.
 */
#region Using

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

#endregion

namespace Zalvevex.RPG.GameClient
{
    public class MessageTips : NGUIForm
    {
        [SerializeField]
        private GameObject m_ExitBtn;

        [SerializeField]
        private UILabel m_LabelMessage;

        [SerializeField]
        private GameObject[] m_ButtonType;

        /// <summary>
        /// Payload handed to OnOpen as userData: BtnCount picks the layout and CloseEnable gates
        /// cancel.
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

            #region Public Methods

            public override string ToString()
            {
                return string.Format("msg:{0}, btnCount:{1}, enableClose{2}", Message, BtnCount, CloseEnable);
            }

            #endregion Public Methods
        }

        public delegate void TipsCallBack(bool result);

        /// <summary>
        /// The buttons of the box, numbered as MessageData.BtnCount.
        /// </summary>
        public enum TipsType
        {
            OkAndCancle = 2,
        }

        /// <summary>
        /// The buttons of the box, by their count (MessageData.BtnCount).
        /// </summary>
        public enum MessageStyle
        {
            TowButton = 2,
        }

        #region Private Fields

        private TipsCallBack m_CallBack;
        private bool m_CloseEnable = false;

        #endregion Private Fields

        #region Protected Methods

        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            m_ButtonType[0].SetActive(true);
            m_ButtonType[1].SetActive(false);
            MessageData messageData = userData as MessageData;
            m_LabelMessage.text = messageData.Message;
            // A null CallBack leaves m_CallBack as it was, but OnClose resets it to null, so after
            // a close the next open has no handler unless one is supplied.
            if (messageData.CallBack != null)
            {
                m_CallBack = messageData.CallBack;
            }
            m_CloseEnable = messageData.CloseEnable;
            // Only 1 and 2 match. BtnCount 1 shows the first group and the exit button, 2 shows
            // the second group without the exit button, and any other value, such as 3, hides all
            // three.
            m_ButtonType[0].SetActive(messageData.BtnCount == 1);
            m_ButtonType[1].SetActive(messageData.BtnCount == 2);
            m_ExitBtn.SetActive(messageData.BtnCount == 1);
            if (messageData != null)
            {
                // The entry records the handler name, this form's object name and
                // MessageData.ToString().
                Dictionary<string, string> logParams = new Dictionary<string, string>();
                logParams.Add("UiFormComponent", "UI_Tips.OnOpen");
                logParams.Add("UiForm", name);
                logParams.Add("UiFormData", messageData.ToString());
                GameEntry.BI.SendLog(BIComponent.BISteps.OPENUIFORM, logParams, 0L);
            }
        }

        protected internal override void OnClose(object userData)
        {
            // Cleared so that a later open without a callback cannot invoke this box's handler.
            m_CallBack = null;
            base.OnClose(userData);
        }

        #endregion Protected Methods

        #region Public Methods

        public void OnSureClick()
        {
            if (m_CallBack != null)
            {
                m_CallBack(true);
            }
            // Confirm ignores CloseEnable: the callback runs first and the close follows.
            OnExit();
        }

        public void OnCancleClick()
        {
            // With closing disabled, cancel does nothing: no callback runs and the box stays open.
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
            GameEntry.UI.CloseUIForm(9999, null, "Window");
        }

        #endregion Public Methods
    }
}
