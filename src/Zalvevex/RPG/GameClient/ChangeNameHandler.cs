/*
 * Applies a rename reply: the returned player info is stored in the user data, then listeners hear
 * that basic info changed and that the rename succeeded.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class ChangeNameHandler : BasePacketHandler
	{
        public ChangeNameHandler() : base()
        {
        }
        public override void Handle(byte[] data)
        {
            SCChangeName res = Deserialize<SCChangeName>(data);
            // The update runs before both events so their listeners read the new player info.
            GameEntry.Data.User.Update(res.PlayerInfo);
            GameEntry.Event.Fire(EventId.PlayerInfoUpdate, new CommonEventArgs(EventType.ChangeUserBasicInfo));
            GameEntry.Event.Fire(EventId.ChangeNameResponse, new CommonEventArgs(CommonFail.CommonSuccess));
        }
	}
}
