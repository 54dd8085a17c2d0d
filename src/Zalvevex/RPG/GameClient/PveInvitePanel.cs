/*
 * Shows an incoming team invite with the inviter's level and name and the team's chapter and
 * phase, and lets the player join or dismiss it. An unanswered invite closes itself through the
 * ClosePanel coroutine. Joining sends the team id saved in OnOpen and then closes the panel the
 * same way cancel does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class PveInvitePanel : NGUIForm
    {
        [SerializeField]
        private UILabel m_Level = default(UILabel);
        [SerializeField]
        private UILabel m_PlayerName = default(UILabel);
        [SerializeField]
        private UILabel m_TeamInfo = default(UILabel);

        [SerializeField]
        private TweenTransform m_FunctionListDisplay = default(TweenTransform);

        private string m_TeamId;

        /// <summary>
        /// userData must be an SCPveTeamInvitePush; the tween replays from its start on each open.
        /// </summary>
        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            ResetUIPanelDepth(transform);
            m_FunctionListDisplay.ResetToBeginning();
            m_FunctionListDisplay.PlayForward();

            SCPveTeamInvitePush data = userData as SCPveTeamInvitePush;
            m_TeamId = data.teamInfo.id;
            PBTeamPlayer player = null;
            List<PBTeamPlayer> players = data.teamInfo.players;
            // The inviter is the player whose id matches data.id; with no match, the labels keep
            // their earlier text.
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].id == data.id)
                {
                    player = players[i];
                    break;
                }
            }

            if (player != null)
            {
                m_Level.text = player.level.ToString();
                m_PlayerName.text = player.name;
                ChapterModel chapterModel = GameEntry.Model.getModel<ChapterModel>("Chapter", data.teamInfo.chapterId);
                PhaseModel phaseModel = GameEntry.Model.getModel<PhaseModel>("Phase", data.teamInfo.phaseId);
                string title = GameEntry.Localization.GetString(chapterModel.getName()) + "  " + GameEntry.Localization.GetString(phaseModel.getName());
                m_TeamInfo.text = title;
            }

            StartCoroutine(ClosePanel());
        }

        protected internal override void OnClose(object userData)
        {
            base.OnClose(userData);
        }

        /// <summary>
        /// Started once per open; when it ends it closes through OnCancleClick, the same path as
        /// the cancel button.
        /// </summary>
        private IEnumerator ClosePanel()
        {
            yield return new WaitForSeconds(10); // 10秒后没有回应，自动关闭弹窗
            OnCancleClick();
        }

        /// <summary>
        /// Closes right after sending, without waiting for a reply to the join.
        /// </summary>
        public void OnSureClick()
        {
            CSPveTeamJoin req = new CSPveTeamJoin();
            req.id = m_TeamId;
            GameEntry.Network.Send<CSPveTeamJoin>("team.pve.join", req);

            OnCancleClick();
        }

        public void OnCancleClick()
        {
            GameEntry.UI.CloseUIForm(1029, "Default", true);
        }
    }
}
