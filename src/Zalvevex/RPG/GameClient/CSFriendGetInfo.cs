using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks for the friends and alliance members online ("friend.get.online.info"); it
	/// carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSFriendGetInfo")]
	[Serializable]
	public class CSFriendGetInfo : IExtensible
	{
		public CSFriendGetInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
