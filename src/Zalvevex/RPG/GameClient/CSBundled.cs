using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks the server to start the account over as a new game ("player.bundled"); it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSBundled")]
	[Serializable]
	public class CSBundled : IExtensible
	{
		public CSBundled()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
