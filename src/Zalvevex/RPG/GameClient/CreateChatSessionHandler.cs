/*
 * Passes a chat session reply to the SDK controller and logs its code and expiry.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class CreateChatSessionHandler : BasePacketHandler
	{
        public CreateChatSessionHandler() : base()
        {
        }
        public override void Handle(byte[] data)
        {
            SCCreateChatSession res = Deserialize<SCCreateChatSession>(data);
            int code = res.code;
            GameFramework.Log.Warning("CreateChatSessionHandler" + code + "expire: " + res.expire);
            // Code 1 hands the session and expiry to the SDK to create the session; any other code
            // asks the SDK to try creating one.
            if(code==1)
            {
                SDKController.GetInstance().CreateChatSession(res.session,res.expire);
            }   
            else
            {
                SDKController.GetInstance().TryCreateSession();
            }
        }
	}
}
