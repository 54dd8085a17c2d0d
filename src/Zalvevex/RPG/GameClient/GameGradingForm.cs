/*
 * Shows a rate-the-game prompt. The confirm button sends 2 and the cancel button sends 1 as a
 * "player.marking" request. The GameGradingResponse event, subscribed only while the form is open,
 * picks the follow-up and then closes the form.
 */
using System;
using GameFramework.Event;
using UnityEngine;
namespace Zalvevex.RPG.GameClient
{
    /// 评价游戏
    public class GameGradingForm : NGUIForm
    {
        [SerializeField]
        private UILabel m_LabelMessage;
        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            GameEntry.Event.Subscribe(EventId.GameGradingResponse, GameGradingResponse);
        }

        protected internal override void OnClose(object userData)
        {
            // Unsubscribes before the base close, the reverse of OnOpen, so a response arriving
            // after closing does not reach this form.
            GameEntry.Event.Unsubscribe(EventId.GameGradingResponse, GameGradingResponse);
            base.OnClose(userData);
        }

        public void OnSureClick()
        {
            SendGradingMessage(2);
        }

        public void OnCancleClick()
        {
            SendGradingMessage(1);
        }

        private void SendGradingMessage(int result)
        {
            CSMarking request = new CSMarking();
            request.marking = result;
            GameEntry.Network.Send("player.marking", request);
        }

        /// <summary>
        /// A response of 1 leads to the contact-service prompt and 2 to the game store. Any other
        /// value only closes the form.
        /// </summary>
        private void GameGradingResponse(object sender, GameEventArgs e)
        {
            CommonEventArgs ne = (CommonEventArgs)e;
            int result = ne.intData;
            if (result == 1)
            {
                JumpToHelp();
            }
            else if (result == 2)
            {
                // go to store
                SDKController.GetInstance().JumpToGameStore();
            }

            OnExit();
        }

        /// 跳转继续留言
        private void JumpToHelp()
        {
            // Only an OK answer acts. It sends an "elva.read" request, clears
            // GameEntry.Data.ElvaData and then calls ShowElva.
            UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_IF_ContactService"), MessageTips.TipsType.OkAndCancle,
                (result) =>
                {
                    if (result)
                    {
                        CSElvaRead request = new CSElvaRead();
                        GameEntry.Network.Send("elva.read", request);
                        GameEntry.Data.ElvaData.Clean();
                        SDKController.GetInstance().ShowElva();
                    }
                });
        }

        public void OnExit()
        {
            GameEntry.UI.CloseUIForm(UIFormId.GameGradingForm, null, "Window");
        }
    }
}
