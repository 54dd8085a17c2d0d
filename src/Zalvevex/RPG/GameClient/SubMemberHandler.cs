/*
 * Logs and deserializes an SCSubMember message but does nothing with the result: no data is stored
 * and no event fires.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class SubMemberHandler : BasePacketHandler
    {
        public SubMemberHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------SubMemberHandler----------------------");
            var t = Deserialize<SCSubMember>(data);

        }
    }
}
