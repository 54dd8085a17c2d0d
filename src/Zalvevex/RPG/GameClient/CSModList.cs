using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks for the avatars the player can choose ("player.mod.list"); it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSModList")]
	[Serializable]
	public class CSModList : IExtensible
	{
		public CSModList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
