/*
 * Overrides Handle with an empty body, so incoming bytes are neither deserialized nor acted on.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class AllianceInviteHandler : BasePacketHandler
    {
        public AllianceInviteHandler()
        {

        }

        public override void Handle(byte[] data)
        {
        }
    }
}
