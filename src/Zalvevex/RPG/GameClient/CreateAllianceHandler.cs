/*
 * Handles the alliance creation reply. On result 1 it stores the new alliance info, clears search
 * results, closes the create and join forms if open, gives the SDK the new ID and Name with job 2,
 * and opens the alliance form. Result -1 shows the name-exists message, and other results do
 * nothing.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class CreateAllianceHandler : BasePacketHandler
    {
        public CreateAllianceHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------CreateAllianceHandler----------------------");
            var t = Deserialize<SCCreateAlliance>(data);
            if (t.result == 1)
            {
                GameEntry.Data.AllianceData.Update(t.allianceInfo);
                GameEntry.Data.AllianceSearchData.Clear();

                if (GameEntry.UI.HasUIForm((int)UIFormId.AllianceCreateNew_Form, "Window"))
                {
                    GameEntry.UI.CloseUIForm((int)UIFormId.AllianceCreateNew_Form, string.Empty, "Window");
                }
                if (GameEntry.UI.HasUIForm((int)UIFormId.Alliance_Join_Form, "Default"))
                {
                    GameEntry.UI.CloseUIForm((int)UIFormId.Alliance_Join_Form, "Default", true);
                }
                // This runs after AllianceData.Update, so the SDK receives the new alliance's ID
                // and Name.
                SDKController.GetInstance().UpdateAllianceInfo(GameEntry.Data.AllianceData.ID, GameEntry.Data.AllianceData.Name, 2, false);
                UIManager.OpenAllianceForm();
            }
            else if (t.result == -1)
            {
                UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_Alliance_Nameexisted"));
            }				
        }
    }
}
