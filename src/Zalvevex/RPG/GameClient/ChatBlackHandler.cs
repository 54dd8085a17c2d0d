/*
 * Applies a block-list reply to the user's shield list and shows a localized tip for the
 * operation.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class ChatBlackHandler : BasePacketHandler
	{
        public ChatBlackHandler()
            : base()
        {
        }

        public override void Handle(byte[] data)
        {
            SCBlackList res = Deserialize<SCBlackList>(data);
            string tips=string.Empty;
            // An op of 1 picks the block tip and 2 the cancel tip; any other op still updates the
            // list but leaves tips empty, so no popup appears.
            if(res.op==1)
                tips=GameEntry.Localization.GetString("D_Desc_BlockPlayer");
            else if(res.op==2)
                tips=GameEntry.Localization.GetString("D_Desc_BlockCancel");
            GameEntry.Data.User.UpdateShiledList(res.id, res.op);
            if (tips != string.Empty)
            {
                UIManager.OpenShowTips(tips);
            }
        }
	}
}
