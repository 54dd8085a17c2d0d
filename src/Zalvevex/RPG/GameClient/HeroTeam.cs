/*
 * A protobuf-net message for one lineup slot: a required hero id (field 1) and position (field 2),
 * with an extension object that keeps unknown fields when the message is read and written again.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One slot of a lineup: the hero's id and its position.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="HeroTeam")]
	[Serializable]
	public class HeroTeam : IExtensible
	{
		public HeroTeam()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _id;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.Default)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		private int _pos;
		/// <summary>
		/// TwosComplement writes pos as a plain varint, so a negative position would take ten
		/// bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="pos", DataFormat=DataFormat.TwosComplement)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
