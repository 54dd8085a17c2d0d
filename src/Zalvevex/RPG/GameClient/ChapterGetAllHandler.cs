/*
 * Stores the server's chapter list as the user's phases, then fires the necessary-data response
 * event so code waiting on it can continue.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class ChapterGetAllHandler : BasePacketHandler
	{
        public ChapterGetAllHandler() : base()
        {
        }
        public override void Handle(byte[] data)
        {
			SCChapter res = Deserialize<SCChapter>(data);		
			GameEntry.Data.User.UpdateUserPhases(res.chapters);
			GameEntry.Event.Fire (EventId.GetNecessaryDataResponse, new CommonEventArgs (EventType.Common_Failed));
        }
	}
}
