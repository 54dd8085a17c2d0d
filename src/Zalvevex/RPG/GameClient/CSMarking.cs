/*
 * A protobuf-net contract with one required int, the rating answer, as field 1.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's answer to the rating prompt ("player.marking"): 1 declined, 2 agreed to rate.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSMarking")]
	[Serializable]
	public class CSMarking : IExtensible
	{
		public CSMarking()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// This starts at 0, which is neither answer, so the sender sets 1 or 2. As a
		/// TwosComplement varint, each of these takes one byte.
		/// </summary>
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
