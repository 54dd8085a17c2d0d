using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One extra action in the attachAction list of SCImpactBuff; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBAttachAction")]
	[Serializable]
	public class PBAttachAction : IExtensible
	{
		public PBAttachAction()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
