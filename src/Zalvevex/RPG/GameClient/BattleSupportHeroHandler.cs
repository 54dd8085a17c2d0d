/*
 * Stores the friend heroes from SCFriendHeroes in user data, then fires FriendHerosResponse
 * without a payload, so listeners read the updated user data.
 */
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
    public class BattleSupportHeroHandler : BasePacketHandler
    {
        public BattleSupportHeroHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCFriendHeroes>(data);
            GameEntry.Data.User.UpdateFriendHeros(t.heroes);
            GameEntry.Event.Fire(EventId.FriendHerosResponse, new CommonEventArgs((int)EventId.FriendHerosResponse));
        }
    }
}
