/*
 * Describes one member of a dungeon team as a protobuf-net message and is the element type of
 * PBPveTeamInfo's players list. Scalars use nullable backing fields with Specified properties, two
 * of them bools. The leader card is a single nested PBHeroInfo that may be null, and the hero
 * cards form a list created once and filled in place during decoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One member of a dungeon team: identity, level, model, flags, leader card and hero cards.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBTeamPlayer")]
	[Serializable]
	public class PBTeamPlayer : IExtensible
	{
		public PBTeamPlayer()
		{
		}

		/// <summary>
		/// Stores tags this contract does not declare so they survive a decode and re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// id, name and country are optional strings at tags 1 to 3, each reading as an empty
		/// string when absent.
		/// </summary>
		private string _id;
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.Default)]
		public string id
		{
			get
			{
				return this._id ?? "";
			}
			set
			{
				this._id = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id != null;
			}
			set
			{
				if (value == (this._id == null))
				{
					this._id = value ? this.id : null;
				}
			}
		}

		private string _name;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name ?? "";
			}
			set
			{
				this._name = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool nameSpecified
		{
			get
			{
				return this._name != null;
			}
			set
			{
				if (value == (this._name == null))
				{
					this._name = value ? this.name : null;
				}
			}
		}

		private string _country;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="country", DataFormat=DataFormat.Default)]
		public string country
		{
			get
			{
				return this._country ?? "";
			}
			set
			{
				this._country = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool countrySpecified
		{
			get
			{
				return this._country != null;
			}
			set
			{
				if (value == (this._country == null))
				{
					this._country = value ? this.country : null;
				}
			}
		}

		private int? _level;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level ?? default(int);
			}
			set
			{
				this._level = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool levelSpecified
		{
			get
			{
				return this._level != null;
			}
			set
			{
				if (value == (this._level == null))
				{
					this._level = value ? new int?(this.level) : null;
				}
			}
		}

		private int? _modId;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="modId", DataFormat=DataFormat.TwosComplement)]
		public int modId
		{
			get
			{
				return this._modId ?? default(int);
			}
			set
			{
				this._modId = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool modIdSpecified
		{
			get
			{
				return this._modId != null;
			}
			set
			{
				if (value == (this._modId == null))
				{
					this._modId = value ? new int?(this.modId) : null;
				}
			}
		}

		/// <summary>
		/// A nullable bool keeps three states: unset, false and true. The getter folds unset into
		/// false, so leaderSpecified is the only way to tell a missing flag from an explicit false.
		/// </summary>
		private bool? _leader;
		[ProtoBuf.ProtoMember(6, IsRequired=false, Name="leader", DataFormat=DataFormat.Default)]
		public bool leader
		{
			get
			{
				return this._leader ?? default(bool);
			}
			set
			{
				this._leader = new bool?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool leaderSpecified
		{
			get
			{
				return this._leader != null;
			}
			set
			{
				// Setting leaderSpecified true on an unset flag stores false, the getter's
				// default, and the flag is then written as false.
				if (value == (this._leader == null))
				{
					this._leader = value ? new bool?(this.leader) : null;
				}
			}
		}

		/// <summary>
		/// sid is a separate int from the string id at tag 1 and reads 0 when absent.
		/// </summary>
		private int? _sid;
		[ProtoBuf.ProtoMember(7, IsRequired=false, Name="sid", DataFormat=DataFormat.TwosComplement)]
		public int sid
		{
			get
			{
				return this._sid ?? default(int);
			}
			set
			{
				this._sid = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool sidSpecified
		{
			get
			{
				return this._sid != null;
			}
			set
			{
				if (value == (this._sid == null))
				{
					this._sid = value ? new int?(this.sid) : null;
				}
			}
		}

		/// <summary>
		/// No Specified companion: a null card is not written, and a member decoded without tag 8
		/// keeps it null, so callers must check it before use.
		/// </summary>
		private PBHeroInfo _leaderCard;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(8, IsRequired=false, Name="leaderCard", DataFormat=DataFormat.Default)]
		public PBHeroInfo leaderCard
		{
			get
			{
				return this._leaderCard;
			}
			set
			{
				this._leaderCard = value;
			}
		}

		/// <summary>
		/// Never null even when tag 9 was absent; decoding appends each card to this list.
		/// </summary>
		private readonly List<PBHeroInfo> _heroCards = new List<PBHeroInfo>();
		[ProtoBuf.ProtoMember(9, Name="heroCards", DataFormat=DataFormat.Default)]
		public List<PBHeroInfo> heroCards
		{
			get
			{
				return this._heroCards;
			}
		}

		/// <summary>
		/// Same three-state bool as leader, at tag 10; an unset ready reads false.
		/// </summary>
		private bool? _ready;
		[ProtoBuf.ProtoMember(10, IsRequired=false, Name="ready", DataFormat=DataFormat.Default)]
		public bool ready
		{
			get
			{
				return this._ready ?? default(bool);
			}
			set
			{
				this._ready = new bool?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool readySpecified
		{
			get
			{
				return this._ready != null;
			}
			set
			{
				if (value == (this._ready == null))
				{
					this._ready = value ? new bool?(this.ready) : null;
				}
			}
		}

		/// <summary>
		/// Null until GetExtensionObject creates it for undeclared tags.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
	}
}
