/*
 * Renders one system message row from the '|' separated Message field, whose field 0 is the
 * numeric message type. Alliance invitations show field 2 and use field 3 as the alliance ID. PVE
 * team invitations show field 2, use field 3 as the team ID and read chapter and phase from fields
 * 4 and 5. A click handler is attached only when the caller allows clicks, and each handler closes
 * the chat window through ChatController.Instance before acting.
 */
using GameEnum;
using GameFramework;
using NiceJson;
using System;
using System.Text;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class SystemChatItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_Text;

        public SystemMessageType Type { get; set; }
        public string[] Params { get; set; }

        private void Start()
        {
        }

        public void UpdateItem(JsonObject chatData, bool isEnableClick)
        {
            string chatMsg = chatData["Message"];
            Params = chatMsg.Split('|');
            int type;
            // If field 0 is not an integer, the prefab text stays and no handler is attached.
            if (Params.Length == 0 || !int.TryParse(Params[0], out type))
            {
                return;
            }
            Type = (SystemMessageType)type;

            switch (Type)
            {
                case SystemMessageType.AllianceInvitation:          //军团邀請
                    // With fewer than four fields the row is left untouched, since the click
                    // handler reads field 3.
                    if (Params.Length < 4)
                    {
                        break;
                    }
                    SetAllianceInvitationInfo(chatData);
                    if (isEnableClick)
                    {
                        UIEventListener.Get(this.gameObject).onClick += OnAllianceInvitationClick;
                    }
                    break;
                case SystemMessageType.PveTeam:                     //Pve组队邀請
                    int chapter, phase;
                    // Both chapter and phase must parse as integers. If either fails, the row gets
                    // no text and no handler.
                    if (Params.Length < 6 || !int.TryParse(Params[4], out chapter) || !int.TryParse(Params[5], out phase))
                    {
                        break;
                    }
                    SetPveTeamInvitationInfo(Params[4]);
                    if (isEnableClick)
                    {
                        UIEventListener.Get(this.gameObject).onClick += OnPveTeamInvitationClick;
                    }
                    break;
            }
        }

        public void OnAllianceInvitationClick(GameObject go)
        {
            Log.Warning("Todo:{0}", Params[3]);


            // Chat closes first if it is open, then the alliance form opens for the ID in field 3.
            if (ChatController.Instance != null)
            {
                ChatController.Instance.OnExitChat();
            }
            UIManager.OpenFriendAllianceForm(Params[3]);
        }

        public void SetAllianceInvitationInfo(JsonObject chatData)
        {
            m_Text.text = GameEntry.Localization.GetString("D_CHAT_ALLIANCE_INVITATION", Params[2], chatData["Name"]);
        }

        public void OnPveTeamInvitationClick(GameObject go)
        {
            Log.Warning("Todo:{0}", Params[3]);

            // Chat closes before the checks, so any tip below appears with chat already closed.
            if (ChatController.Instance != null)
            {
                ChatController.Instance.OnExitChat();
            }

            //这里需要判断，是否已经加入了队伍了
            if (!string.IsNullOrEmpty(GameEntry.Data.PVETeam.Id))
            {
                // A player already in a PVE team must leave it before joining another.
                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_PVE_Team_InTeamNeedQuit"));
                return;
            }

            //这里需要判断等级，包括对应章和阶段等级
            int chapterId = int.Parse(Params[4]);
            ChapterModel chapterModel = GameEntry.Model.getModel<ChapterModel>("Chapter", chapterId);
            PhaseModel phaseModel = GameEntry.Model.getModel<PhaseModel>("Phase", int.Parse(Params[5]));

            // A missing chapter or phase model, or a locked chapter or phase, shows the unlock
            // tip. The name in that tip is empty when either model is missing.
            if (chapterModel == null || phaseModel == null
                || !UIFunction.CheckChapterOpen(chapterId, true) || !UIFunction.CheckPhaseOpen(int.Parse(Params[5])))
            {
                string chapterName = string.Empty;
                if (chapterModel != null && phaseModel != null)
                {
                    chapterName = GameEntry.Localization.GetString(chapterModel.getNickName()) + " - "
                        + GameEntry.Localization.GetString(phaseModel.getName());
                }

                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_PVE_Team_UnlockLevel", chapterName));
                return;
            }

            // The join request is sent only after every check passes, carrying the team ID from
            // field 3.
            CSPveTeamJoin csPveTeamJoin = new CSPveTeamJoin();
            csPveTeamJoin.id = Params[3];
            GameEntry.Network.Send("team.pve.join", csPveTeamJoin);
        }

        public void SetPveTeamInvitationInfo(string chapterId)
        {
            //关卡的ID
            int cid = int.Parse(Params[4]);
            // Chapter and phase are read from fields 4 and 5. If either model is missing, the text
            // stays as the prefab set it.
            ChapterModel chapterModel = GameEntry.Model.getModel<ChapterModel>("Chapter", cid);
            PhaseModel phaseModel = GameEntry.Model.getModel<PhaseModel>("Phase", int.Parse(Params[5]));

            if (chapterModel == null || phaseModel == null)
            {
                return;
            }

            m_Text.text = GameEntry.Localization.GetString("D_CHAT_Team_Invitation", Params[2],
                GameEntry.Localization.GetString(chapterModel.getNickName()) + " - "
                + GameEntry.Localization.GetString(phaseModel.getName()));
        }
    }
}
