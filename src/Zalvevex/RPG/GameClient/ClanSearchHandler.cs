/*
 * Receives the clan search packet but takes no action, since Handle is empty.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ClanSearchHandler : BasePacketHandler
    {
        public ClanSearchHandler() : base()
        {
        }

        public override void Handle(byte[] data)
        {
        }
    }
}
