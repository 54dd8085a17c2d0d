/*
 * Keeps each battle action message in BACProtos keyed by its sequence, then fires
 * BattleActionResponse with that sequence so listeners can fetch the message from the dictionary.
 */
using System.Collections.Generic;
using ProtoBuf;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class BattleActionHandler : BasePacketHandler
    {
        public BattleActionHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCBattleAction>(data);

            // A repeated sequence replaces the earlier message and logs an error. Removing it
            // first keeps the following Add from meeting an existing key.
            if(GameEntry.Data.BACProtos.ContainsKey(t.sequence))
            {
                GameEntry.Data.BACProtos.Remove(t.sequence);
                GameFramework.Log.Error("BattleActionHandler：一个人的回合，我收到了两条数据！！"+t.sequence);
            }
            GameEntry.Data.BACProtos.Add(t.sequence,t);   

            GameFramework.Log.Warning("AAAAAAAAAAAAAAAAAAAAAAAACtion---Count:ActionTurn:"+GameEntry.Data.BACProtos.Count + t.sequence);
            GameEntry.Event.Fire(EventId.BattleActionResponse,new CommonEventArgs((int)EventId.BattleActionResponse, t.sequence));
        }
    }

}
