/*
 * Stores the AR activity times in user data, then fires ARActivityDataRefresh with the same
 * message, so listeners see updated state.
 */
using ProtoBuf;
using Zalvevex.RPG.GameClient;

public class ARActivityHandler : BasePacketHandler
{
    public ARActivityHandler()
    {

    }

    public override void Handle(byte[] data)
    {
        var t = Deserialize<SCArActTimes>(data);
        GameEntry.Data.User.UpdataARActivityData(t);
        GameEntry.Event.Fire(EventId.ARActivityDataRefresh, new CommonEventArgs((int)EventId.ARActivityDataRefresh, t));
    }

}
