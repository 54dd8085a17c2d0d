using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One alliance message: an application to join or an invitation received.
	/// Kept whole in the lists that count them; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBAllianceMessage")]
	[Serializable]
	public class PBAllianceMessage : IExtensible
	{
		public PBAllianceMessage()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
