/*
 * Handles two avatar messages. One stores the SCModList in AvatorData and fires AvatorList. The
 * other reads the bytes as a full PBPlayerInfo, updates user data with it and fires AvatorChanged.
 * Neither event carries a payload.
 */
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
    public class AvatorHandler : BasePacketHandler
    {
        public AvatorHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCModList>(data);
            GameEntry.Data.AvatorData.Update(t);
            GameEntry.Event.Fire(EventId.AvatorList, new CommonEventArgs((int)EventId.AvatorList));
        }

    }

    public class AvatorChangeHandler : BasePacketHandler
    {
        public AvatorChangeHandler()
        {

        }
        public override void Handle(byte[] data)
        {
            // The base Handle has an empty body, so this call does nothing.
            base.Handle(data);
            PBPlayerInfo playerInfo = Deserialize<PBPlayerInfo>(data);
            GameEntry.Data.User.Update(playerInfo);
            GameEntry.Event.Fire(EventId.AvatorChanged, new CommonEventArgs((int)EventId.AvatorChanged));
        }
    }
}
