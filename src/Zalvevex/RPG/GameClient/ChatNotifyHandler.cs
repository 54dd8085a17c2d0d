/*
 * Turns a chat notification packet into a ChatReceiveNotify event without deserializing its
 * payload.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class ChatNotifyHandler : BasePacketHandler
	{
        public ChatNotifyHandler() : base()
        {
        }
        public override void Handle(byte[] data)
        {
            GameEntry.Event.Fire(EventId.ChatNotifyResponse, new CommonEventArgs(EventType.ChatReceiveNotify));
        }
	}
}
