/*
 * Pushes the returned player info into user data, then fires ActivityRewardResponse with the full
 * message and then UpdatePlayerData with no payload.
 */
using ProtoBuf;
using Zalvevex.RPG.GameClient;

public class ActivityRewardHandler : BasePacketHandler
{
    public ActivityRewardHandler()
    {

    }

    public override void Handle(byte[] data)
    {
        var t = Deserialize<SCActivityReward>(data);
        GameEntry.Data.User.PushUpdate(t.playerInfo);
        GameEntry.Event.Fire(EventId.ActivityRewardResponse, new CommonEventArgs((int)EventId.ActivityRewardResponse, t));
        GameEntry.Event.Fire(EventId.UpdatePlayerData, new CommonEventArgs((int)EventId.UpdatePlayerData));
    }
}
