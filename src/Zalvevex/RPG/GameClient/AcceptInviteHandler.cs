/*
 * Handles the reply to an alliance invite. On result 1 the branch depends on the user's
 * AllianceId. When it is empty, a tip reports whether the invite was accepted or declined and
 * AllianceMessageResponse fires. When it is set, the recruit and join forms are closed and the
 * alliance form opens automatically. Results -1 and -2 only show a tip, and any other result does
 * nothing.
 */
using ProtoBuf;
using UnityEngine;


namespace Zalvevex.RPG.GameClient
{
    public class AcceptInviteHandler : BasePacketHandler
    {
        public AcceptInviteHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------AcceptInviteHandler----------------------");
            var t = Deserialize<SCAcceptInvite>(data);
            if (t.result == 1)
            {
                // A null or empty AllianceId selects the tip-and-refresh path instead of opening
                // the alliance form.
                if (string.IsNullOrEmpty(GameEntry.Data.User.AllianceId))
                {							
                    if (t.accept)
                    {
                        UIManager.OpenShowTips(GameEntry.Localization.GetString("D_Alliance_Invite_Accept"));
                    }
                    else
                    {
                        UIManager.OpenShowTips(GameEntry.Localization.GetString("D_Alliance_Invite_Decline"));
                    }
                    GameEntry.Event.Fire(EventId.AllianceMessageResponse, new CommonEventArgs((int)EventId.AllianceMessageResponse));

                }
                else
                {
                    // Each form is closed only if it is open in the named group, so a missing form
                    // is skipped.
                    if (GameEntry.UI.HasUIForm((int)UIFormId.AllianceMemberRecruit_Form, "Window"))
                    {
                        GameEntry.UI.CloseUIForm((int)UIFormId.AllianceMemberRecruit_Form, string.Empty, "Window");
                    }
                    if (GameEntry.UI.HasUIForm((int)UIFormId.Alliance_Join_Form, "Default"))
                    {
                        GameEntry.UI.CloseUIForm((int)UIFormId.Alliance_Join_Form, "Default", true);
                    }
                    UIManager.OpenAllianceFormAuto();
                }
            }
            else if (t.result == -1)
            {
                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_UI_Alliancedisbanded"));
            }
            else if (t.result == -2)
            {
                // Result -2 shows the same accept text as the accepted case.
                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_Alliance_Invite_Accept"));
            }
        }
    }
}
