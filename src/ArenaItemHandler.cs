/*
 * Stores the viewed arena player in ArenaData through an Update overload and fires ArenaViewPlayer
 * without a payload, so listeners read the result from ArenaData.
 */
using ProtoBuf;
using UnityEngine;
using Zalvevex.RPG.GameClient;

public class ArenaItemHandler : BasePacketHandler
{
    public ArenaItemHandler()
    {

    }

    public override void Handle(byte[] data)
    {
        var t = Deserialize<SCArenaViewPlayer>(data);
        Debug.Log("[ArenaItemHandler] > ArenaItem: " + t.leaderHeroes.leader.Id);
        GameEntry.Data.ArenaData.Update(t);
        GameEntry.Event.Fire(EventId.ArenaViewPlayer, new CommonEventArgs((int)EventId.ArenaViewPlayer));
    }
}
