/*
 * Keeps each battle action-start message in BASProtos keyed by its sequence, then fires
 * ActionStart with that sequence so listeners can fetch the message from the dictionary.
 */
using System.Collections.Generic;
using ProtoBuf;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class ActionStartHandler : BasePacketHandler
    {
        public ActionStartHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Log.Info("ActionStartHandler");
            var t = Deserialize<SCBattleActionStartV2>(data);
            // A repeated sequence replaces the earlier message and logs an error. Removing it
            // first keeps the following Add from meeting an existing key.
            if(GameEntry.Data.BASProtos.ContainsKey(t.sequence))
            {
                GameEntry.Data.BASProtos.Remove(t.sequence);
                GameFramework.Log.Error("ActionStartHandler：一个人的回合，我收到了两条数据！！"+t.sequence);
            }
            GameEntry.Data.BASProtos.Add(t.sequence,t);

            GameFramework.Log.Warning("SSSSSSSSSSSSSSSSSSSSSTart---Count:ActionTurn:"+GameEntry.Data.BASProtos.Count + t.sequence);

            GameEntry.Event.Fire(EventId.ActionStart,new CommonEventArgs((int)EventId.ActionStart, t.sequence));
            
        }

        
    }


}
