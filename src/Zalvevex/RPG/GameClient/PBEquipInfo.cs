/*
 * Maps the equipment message for protobuf-net with five required fields and one optional one, Op.
 * Only Op uses a nullable backing field plus an OpSpecified flag, so its absence can be told apart
 * from 0. Integers use plain varint encoding, and unknown tags are kept in the extension store for
 * round trips.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One piece of equipment: its id, an optional operation (2 remove, else add or update), its
	/// table id, the hero wearing it ("0" for none), its level and stars.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBEquipInfo")]
	[Serializable]
	public class PBEquipInfo : IExtensible
	{
		public PBEquipInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _id;
		/// <summary>
		/// id and heroId are strings, so the no-hero marker is the text "0" rather than a number;
		/// an empty or null heroId is a different value.
		/// </summary>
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

		/// <summary>
		/// An absent Op reads as 0. Only OpSpecified tells it apart from an Op of 0 that was
		/// actually sent.
		/// </summary>
		private int? _Op;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="Op", DataFormat=DataFormat.TwosComplement)]
		public int Op
		{
			get
			{
				return this._Op ?? default(int);
			}
			set
			{
				this._Op = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool OpSpecified
		{
			get
			{
				return this._Op != null;
			}
			set
			{
				// Only a change of state acts: true on a missing Op stores 0, and false clears it
				// so the tag is not written.
				if (value == (this._Op == null))
				{
					this._Op = value ? new int?(this.Op) : null;
				}
			}
		}

		private int _tid;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="tid", DataFormat=DataFormat.TwosComplement)]
		public int tid
		{
			get
			{
				return this._tid;
			}
			set
			{
				this._tid = value;
			}
		}

		private string _heroId;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="heroId", DataFormat=DataFormat.Default)]
		public string heroId
		{
			get
			{
				return this._heroId;
			}
			set
			{
				this._heroId = value;
			}
		}

		private int _level;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		private int _star;
		[ProtoBuf.ProtoMember(6, IsRequired=true, Name="star", DataFormat=DataFormat.TwosComplement)]
		public int star
		{
			get
			{
				return this._star;
			}
			set
			{
				this._star = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
