/*
 * Reports a recruit reply through AllianceRecruit with a cooldown payload. Result 1 sends 0 by
 * overwriting cdTime, result 2 sends the received cdTime, and other results fire nothing.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class RecruitHandler : BasePacketHandler
    {
        public RecruitHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCRecruit>(data);
            if (t.result == 1)
            {
                // Setting the field before firing makes the payload 0 whatever the message held.
                t.cdTime = 0;
                GameEntry.Event.Fire(EventId.AllianceRecruit, new CommonEventArgs((int)EventId.AllianceRecruit, t.cdTime));
            }
            else if (t.result == 2)
            {
                GameEntry.Event.Fire(EventId.AllianceRecruit, new CommonEventArgs((int)EventId.AllianceRecruit, t.cdTime));
            }
        }
    }
}
