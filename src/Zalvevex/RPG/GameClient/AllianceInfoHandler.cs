/*
 * Handles alliance info replies. On result 1, info whose id equals the user's AllianceId is
 * treated as the user's own alliance. It is stored in AllianceData, the SDK is told when the
 * stored ID goes from empty to set or back, and AllianceInfoResponse fires. Info for any other
 * alliance is passed on through AllianceFriendInfoResponse, and result 2 fires that event with a
 * null payload.
 */
using System;
using ProtoBuf;
using UnityEngine;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class AllianceInfoHandler : BasePacketHandler
    {
        public AllianceInfoHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------AllianceInfoHandler----------------------");
            var t = Deserialize<SCAllianceInfo>(data);

            if (t.result == 1)
            {
                if (GameEntry.Data.User.AllianceId.Equals(t.info.id))
                {
                    bool initSDK = false;
                    bool resetSDK = false;
                    // This is true only when exactly one of the stored ID and the incoming id is
                    // empty. For example, a stored "" and an incoming "a1" sets initSDK, while
                    // "a1" to "a1" sets neither flag.
                    if ((string.IsNullOrEmpty(GameEntry.Data.AllianceData.ID) && !string.IsNullOrEmpty(t.info.id)) ||
                        (!string.IsNullOrEmpty(GameEntry.Data.AllianceData.ID) && string.IsNullOrEmpty(t.info.id)))
                    {
                        if (string.IsNullOrEmpty(t.info.id))
                        {
                            resetSDK = true;
                        }
                        else
                        {
                            initSDK = true;
                        }
                        // Search data is cleared only while the user's AllianceId is set.
                        if (!string.IsNullOrEmpty(GameEntry.Data.User.AllianceId)) // Clear the search Data
                        {
                            GameEntry.Data.AllianceSearchData.Clear();
                        }
                    }

                    // The SDK calls come after this update, so UpdateAllianceInfo reads the new
                    // ID, Name and player Job.
                    GameEntry.Data.AllianceData.Update(t.info);

                    if (initSDK)
                    {
                        SDKController.GetInstance().UpdateAllianceInfo(GameEntry.Data.AllianceData.ID, GameEntry.Data.AllianceData.Name, GameEntry.Data.AllianceData.Player.Job, false);
                    }
                    if (resetSDK)
                    {
                        SDKController.GetInstance().ResetAllianceInfo();
                    }

                    GameEntry.Event.Fire(EventId.AllianceInfoResponse, new CommonEventArgs((int)EventId.AllianceInfoResponse));
                }
                else
                {
                    GameEntry.Event.Fire(EventId.AllianceFriendInfoResponse, new CommonEventArgs((int)EventId.AllianceFriendInfoResponse, t.info));
                }
            }
            else if (t.result == 2)
            {
                // Result 2 reports through the friend-info event with a null payload instead of
                // info.
                GameEntry.Event.Fire(EventId.AllianceFriendInfoResponse, new CommonEventArgs((int)EventId.AllianceFriendInfoResponse, null));
            }

        }
    }
}
