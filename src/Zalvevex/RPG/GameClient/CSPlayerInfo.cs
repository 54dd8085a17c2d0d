using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks for the player's data ("player.get.info"); it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPlayerInfo")]
	[Serializable]
	public class CSPlayerInfo : IExtensible
	{
		public CSPlayerInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
