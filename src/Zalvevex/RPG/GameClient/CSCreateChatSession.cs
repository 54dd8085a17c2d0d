using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks the server for a session of the chat service ("chat.create.session"); it carries no
	/// fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSCreateChatSession")]
	[Serializable]
	public class CSCreateChatSession : IExtensible
	{
		public CSCreateChatSession()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
