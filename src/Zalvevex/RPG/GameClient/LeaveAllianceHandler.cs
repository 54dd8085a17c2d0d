/*
 * After a successful leave (result 1), shows a quit-success tip and, once its callback runs,
 * closes the alliance main form if still open. It changes no stored alliance data and fires no
 * event.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class LeaveAllianceHandler : BasePacketHandler
    {
        public LeaveAllianceHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------LeaveAllianceHandler----------------------");
            var t = Deserialize<SCLeaveAlliance>(data);
            if (t.result == 1)
            {
				UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_UI_ALLIANCE_QUITSUCCESS"), 1, result =>
                {
                    if (GameEntry.UI.HasUIForm((int)UIFormId.Alliance_Main_Form, "Default"))
                    {
                        GameEntry.UI.CloseUIForm((int)UIFormId.Alliance_Main_Form, "Default", true);
                    }
                });
            }
        }
    }
}
