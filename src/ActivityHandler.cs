/*
 * Deserializes the activity list and forwards it unchanged as the ActivityListResponse payload,
 * storing nothing itself.
 */
using ProtoBuf;
using Zalvevex.RPG.GameClient;

public class ActivityHandler : BasePacketHandler
{
    public ActivityHandler()
    {

    }

    public override void Handle(byte[] data)
    {
        var t = Deserialize<SCActivityList>(data);
        GameEntry.Event.Fire(EventId.ActivityListResponse, new CommonEventArgs((int)EventId.ActivityListResponse, t));
    }
}
