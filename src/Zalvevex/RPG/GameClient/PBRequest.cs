using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One entry in the requests list of SCAssembly; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBRequest")]
	[Serializable]
	public class PBRequest : IExtensible
	{
		public PBRequest()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
