using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Alliance member message decoded by SubMemberHandler; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCSubMember")]
	[Serializable]
	public class SCSubMember : IExtensible
	{
		public SCSubMember()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
