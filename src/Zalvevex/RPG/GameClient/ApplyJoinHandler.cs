/*
 * Handles a successful request to join an alliance. It clears search results, closes the request
 * and join forms if open, gives the SDK AllianceData's ID and Name with a job value of 2, and
 * opens the alliance form. Other results do nothing.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ApplyJoinHandler : BasePacketHandler
    {
        public ApplyJoinHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------ApplyJoinHandler----------------------");
            var t = Deserialize<SCApplyJoin>(data);
            if (t.result == 1)
            {
                GameEntry.Data.AllianceSearchData.Clear();
                if (GameEntry.UI.HasUIForm((int)UIFormId.AllianceRequestJoin_Form, "Window"))
                {
                    GameEntry.UI.CloseUIForm((int)UIFormId.AllianceRequestJoin_Form, string.Empty, "Window");
                }
                if (GameEntry.UI.HasUIForm((int)UIFormId.Alliance_Join_Form, "Default"))
                {
                    GameEntry.UI.CloseUIForm((int)UIFormId.Alliance_Join_Form, "Default", true);
                }
                // Job is the literal 2 here, whereas AllianceInfoHandler passes
                // AllianceData.Player.Job.
                SDKController.GetInstance().UpdateAllianceInfo(GameEntry.Data.AllianceData.ID, GameEntry.Data.AllianceData.Name, 2, false);
                UIManager.OpenAllianceForm();
            }
            
        }
    }
}
