/*
 * Maps the hero card message for protobuf-net: twelve required fields, an optional Op kept in a
 * nullable with an OpSpecified flag, and an optional nested PBPetInfo. The required numbers and
 * flags are written even when they hold 0 or false, while Op and Pet are written only when
 * present. Unknown tags stay in the extension store, so a decoded card can be re-encoded without
 * loss.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One hero or leader card: its id, an optional push operation (1 add or update, 2 remove), and
	/// what the card shows (a friend's or NPC's card also says whose it is and how often it was
	/// used).
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBHeroInfo")]
	[Serializable]
	public class PBHeroInfo : IExtensible
	{
		public PBHeroInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _Id;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="Id", DataFormat=DataFormat.Default)]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
			}
		}

		/// <summary>
		/// An absent Op reads as 0, which is neither of the two push operations. OpSpecified tells
		/// absence apart from a 0 that was sent.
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
				// Only a change of state acts: true on a missing Op stores 0, and false clears it.
				// Repeating either call leaves the field as it is.
				if (value == (this._Op == null))
				{
					this._Op = value ? new int?(this.Op) : null;
				}
			}
		}

		private int _Tid;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="Tid", DataFormat=DataFormat.TwosComplement)]
		public int Tid
		{
			get
			{
				return this._Tid;
			}
			set
			{
				this._Tid = value;
			}
		}

		private int _Level;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="Level", DataFormat=DataFormat.TwosComplement)]
		public int Level
		{
			get
			{
				return this._Level;
			}
			set
			{
				this._Level = value;
			}
		}

		private int _Star;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="Star", DataFormat=DataFormat.TwosComplement)]
		public int Star
		{
			get
			{
				return this._Star;
			}
			set
			{
				this._Star = value;
			}
		}

		private int _SkinId;
		[ProtoBuf.ProtoMember(6, IsRequired=true, Name="SkinId", DataFormat=DataFormat.TwosComplement)]
		public int SkinId
		{
			get
			{
				return this._SkinId;
			}
			set
			{
				this._SkinId = value;
			}
		}

		private bool _Awake;
		[ProtoBuf.ProtoMember(7, IsRequired=true, Name="Awake", DataFormat=DataFormat.Default)]
		public bool Awake
		{
			get
			{
				return this._Awake;
			}
			set
			{
				this._Awake = value;
			}
		}

		private int _Pos;
		[ProtoBuf.ProtoMember(8, IsRequired=true, Name="Pos", DataFormat=DataFormat.TwosComplement)]
		public int Pos
		{
			get
			{
				return this._Pos;
			}
			set
			{
				this._Pos = value;
			}
		}

		private int _Exp;
		[ProtoBuf.ProtoMember(9, IsRequired=true, Name="Exp", DataFormat=DataFormat.TwosComplement)]
		public int Exp
		{
			get
			{
				return this._Exp;
			}
			set
			{
				this._Exp = value;
			}
		}

		private bool _IsFriend;
		/// <summary>
		/// Required like the rest, so even a card that is neither a friend's nor an NPC's carries
		/// both flags as false.
		/// </summary>
		[ProtoBuf.ProtoMember(10, IsRequired=true, Name="IsFriend", DataFormat=DataFormat.Default)]
		public bool IsFriend
		{
			get
			{
				return this._IsFriend;
			}
			set
			{
				this._IsFriend = value;
			}
		}

		private bool _IsNPC;
		[ProtoBuf.ProtoMember(11, IsRequired=true, Name="IsNPC", DataFormat=DataFormat.Default)]
		public bool IsNPC
		{
			get
			{
				return this._IsNPC;
			}
			set
			{
				this._IsNPC = value;
			}
		}

		private string _OwnerName;
		/// <summary>
		/// Required, but read without a null guard, unlike the optional strings in the other
		/// messages, so on a new instance the getter returns null.
		/// </summary>
		[ProtoBuf.ProtoMember(12, IsRequired=true, Name="OwnerName", DataFormat=DataFormat.Default)]
		public string OwnerName
		{
			get
			{
				return this._OwnerName;
			}
			set
			{
				this._OwnerName = value;
			}
		}

		private int _Times;
		[ProtoBuf.ProtoMember(13, IsRequired=true, Name="Times", DataFormat=DataFormat.TwosComplement)]
		public int Times
		{
			get
			{
				return this._Times;
			}
			set
			{
				this._Times = value;
			}
		}

		/// <summary>
		/// A leader card's pet; null when the card has none.
		/// </summary>
		private PBPetInfo _Pet;
		/// <summary>
		/// DefaultValue(null) marks null as the default value. A card without a pet writes no tag
		/// 14, and on decode Pet stays null.
		/// </summary>
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(14, IsRequired=false, Name="Pet", DataFormat=DataFormat.Default)]
		public PBPetInfo Pet
		{
			get
			{
				return this._Pet;
			}
			set
			{
				this._Pet = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
