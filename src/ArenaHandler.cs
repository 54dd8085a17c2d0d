/*
 * Stores the deserialized arena list in ArenaData and fires ArenaList without a payload, so
 * listeners must read ArenaData.
 */
using System;
using ProtoBuf;
using UnityEngine;
using Zalvevex.RPG.GameClient;

public class ArenaHandler : BasePacketHandler
{
    public ArenaHandler()
    {

    }

    public override void Handle(byte[] data)
    {
        var t = Deserialize<SCArenaList>(data);
        Debug.Log("[ArenaHandler] > arenaList: " + t.items.Count);
        GameEntry.Data.ArenaData.Update(t);
        GameEntry.Event.Fire(EventId.ArenaList, new CommonEventArgs((int)EventId.ArenaList));
    }
}
