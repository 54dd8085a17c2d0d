/*
 * A protobuf-net contract with one required int field, so the whole message is that id as field 1,
 * encoded as a plain varint.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Changes the player's avatar to the "headshow" row modId ("player.alter.mod").
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSAlterMod")]
	[Serializable]
	public class CSAlterMod : IExtensible
	{
		public CSAlterMod()
		{
		}

		/// <summary>
		/// Gives protobuf-net the holder for unknown fields read off the wire, creating it only
		/// when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _modId;
		/// <summary>
		/// IsRequired makes the field written even when modId is 0.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="modId", DataFormat=DataFormat.TwosComplement)]
		public int modId
		{
			get
			{
				return this._modId;
			}
			set
			{
				this._modId = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
