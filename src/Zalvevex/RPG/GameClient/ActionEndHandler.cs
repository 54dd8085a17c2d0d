/*
 * Keeps each battle action-end message in BAEProtos keyed by its sequence, then fires
 * ActionEndResponse with that sequence so listeners can fetch the message from the dictionary.
 */
using System.Collections.Generic;
using ProtoBuf;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class ActionEndHandler : BasePacketHandler
    {
        public ActionEndHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Log.Info("ActionEndHandler");
            var t = Deserialize<SCBattleActionEndV2>(data);
            // A repeated sequence replaces the stored message and logs an error. Removing it first
            // keeps the following Add from meeting an existing key.
            if(GameEntry.Data.BAEProtos.ContainsKey(t.sequence))
            {
                GameEntry.Data.BAEProtos.Remove(t.sequence);
                GameFramework.Log.Error("ActionEndHandler：一个人的回合，我收到了两条数据！！"+t.sequence);
            }
            GameEntry.Data.BAEProtos.Add(t.sequence,t);

            GameFramework.Log.Warning("EEEEEEEEEEEEEEEEEEEEEND---Count:ActionTurn:"+GameEntry.Data.BAEProtos.Count + t.sequence);
            GameEntry.Event.Fire(EventId.ActionEndResponse,new CommonEventArgs((int)EventId.ActionEndResponse, t.sequence));
        }
    }

}
