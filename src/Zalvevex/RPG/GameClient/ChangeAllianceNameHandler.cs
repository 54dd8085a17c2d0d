/*
 * After a successful rename (result 1), shows a success tip, closes the edit-name window if open
 * and fires AllianceInfoUpdateResponse without a payload. Other results do nothing, and
 * AllianceData is not updated here.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ChangeAllianceNameHandler : BasePacketHandler
    {
        public ChangeAllianceNameHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------ChangeAllianceNameHandler----------------------");
            var t = Deserialize<SCChangeAllianceName>(data);
            if (t.result == 1)
            {
                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_UI_ALLIANCE_CHANGED_SUCCESS"));
                // The close happens only if the window is still open in the Window group.
                if (GameEntry.UI.HasUIForm((int)UIFormId.AllianceEditName_Form, "Window"))
                {
                    GameEntry.UI.CloseUIForm((int)UIFormId.AllianceEditName_Form, string.Empty, "Window");
                }
                GameEntry.Event.Fire(EventId.AllianceInfoUpdateResponse, new CommonEventArgs((int)EventId.AllianceInfoUpdateResponse));
            }
        }
    }
}
