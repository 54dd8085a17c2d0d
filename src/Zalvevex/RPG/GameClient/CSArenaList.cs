using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks for the arena rivals; it carries no fields. Sent on "arena.list" to read the list
	/// and on "arena.refresh" to draw new rivals.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSArenaList")]
	[Serializable]
	public class CSArenaList : IExtensible
	{
		public CSArenaList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
