/*
 * On a successful job change (result 1), shows a success tip, closes the alliance detail form if
 * open and fires AllianceInfoResponse without a payload. Unlike KickOutHandler, these steps run at
 * once rather than in a tip callback.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ModifyJobHandler : BasePacketHandler
    {
        public ModifyJobHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------ModifyJobHandler----------------------");
            var t = Deserialize<SCModifyJob>(data);
            if (t.result == 1)
            {
                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_UI_ALLIANCE_OPERATESUCCESS"));
                if (GameEntry.UI.HasUIForm((int)UIFormId.Alliance_Detail_Form, "Default"))
                {
                    GameEntry.UI.CloseUIForm((int)UIFormId.Alliance_Detail_Form, string.Empty, "Default");
                }
                GameEntry.Event.Fire(EventId.AllianceInfoResponse, new CommonEventArgs((int)EventId.AllianceInfoResponse));
            }
        }
    }
}
