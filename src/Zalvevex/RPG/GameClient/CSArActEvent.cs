using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks for an AR exploration event ("aract.event"); it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSArActEvent")]
	[Serializable]
	public class CSArActEvent : IExtensible
	{
		public CSArActEvent()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
