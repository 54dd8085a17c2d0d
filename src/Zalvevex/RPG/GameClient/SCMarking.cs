using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The reply to "player.marking", with the answer sent: 1 leads to support, 2 to the store.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCMarking")]
	[Serializable]
	public class SCMarking : IExtensible
	{
		public SCMarking()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _marking;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="marking", DataFormat=DataFormat.TwosComplement)]
		public int marking
		{
			get
			{
				return this._marking;
			}
			set
			{
				this._marking = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
