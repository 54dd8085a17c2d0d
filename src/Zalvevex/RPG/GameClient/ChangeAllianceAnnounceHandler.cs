/*
 * After a successful announcement change (result 1), shows a success tip, closes the edit-message
 * window if open and fires AllianceInfoUpdateResponse. Other results do nothing, and no local
 * alliance data changes here.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ChangeAllianceAnnounceHandler : BasePacketHandler
    {
        public ChangeAllianceAnnounceHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCChangeAllianceAnnounce>(data);
            if (t.result == 1)
            {
				UIManager.OpenShowTips(GameEntry.Localization.GetString("D_UI_ALLIANCE_CHANGED_SUCCESS"));
                // The close is guarded, so an already closed window is skipped.
                if (GameEntry.UI.HasUIForm((int)UIFormId.AllianceEditMessage_Form, "Window"))
                {
                    GameEntry.UI.CloseUIForm((int)UIFormId.AllianceEditMessage_Form, string.Empty, "Window");
                }
                GameEntry.Event.Fire(EventId.AllianceInfoUpdateResponse, new CommonEventArgs((int)EventId.AllianceInfoUpdateResponse));
            }
        }
    }
}
