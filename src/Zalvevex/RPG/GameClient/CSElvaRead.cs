using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Tells the server the help desk's messages were read ("elva.read"); it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSElvaRead")]
	[Serializable]
	public class CSElvaRead : IExtensible
	{
		public CSElvaRead()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
