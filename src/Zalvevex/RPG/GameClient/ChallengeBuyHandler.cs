/*
 * Decodes a challenge purchase reply and broadcasts the whole decoded reply as a ChallengeBuy
 * event, leaving any state changes to listeners.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class ChallengeBuyHandler : BasePacketHandler
	{
        public ChallengeBuyHandler() : base()
        {
        }
        public override void Handle(byte[] data)
        {
            SCChallengeBuy res = Deserialize<SCChallengeBuy>(data);
            GameEntry.Event.Fire(EventId.ChallengeBuy, new CommonEventArgs(EventType.ChallengeBuy, res));
        }
	}
}
