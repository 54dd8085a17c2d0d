/*
 * On a successful kick (result 1), shows a message tip. Closing the detail form and firing
 * AllianceInfoResponse happen inside the tip's callback, so they wait until it runs. Other results
 * do nothing.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class KickOutHandler : BasePacketHandler
    {
        public KickOutHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------KickOutHandler----------------------");
            var t = Deserialize<SCKickOut>(data);
            if (t.result == 1)
            {
                UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_UI_ALLIANCE_KICK_SUCCESS"), 1, result =>
                {
                    // Checked inside the callback, since the form may already be gone by then.
                    if (GameEntry.UI.HasUIForm((int)UIFormId.Alliance_Detail_Form, "Default"))
                    {
                        GameEntry.UI.CloseUIForm((int)UIFormId.Alliance_Detail_Form, string.Empty, "Default");
                    }
                    GameEntry.Event.Fire(EventId.AllianceInfoResponse, new CommonEventArgs((int)EventId.AllianceInfoResponse));
                });
            }
        }
    }
}
