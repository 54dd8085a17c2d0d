/*
 * Carries one player's profile, counters, currencies and collections as a protobuf-net message
 * that PlayerInfoHandler decodes and hands to the user data. Each optional scalar keeps a nullable
 * backing field. The getter turns absence into 0 or an empty string, the setter marks the field
 * present, and the matching Specified property reports and toggles that presence. protobuf-net
 * reads that property to decide whether to write the field. The four lists are created once, have
 * no setter and are filled in place during decoding, while tags with no member here are kept in
 * extensionObject through IExtensible so they survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's profile, currencies (as text), counters and times, plus leaders, heroes, teams and items.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBPlayerInfo")]
	[Serializable]
	public class PBPlayerInfo : IExtensible
	{
		/// <summary>
		/// protobuf-net builds the instance through this parameterless constructor and then assigns
		/// fields as tags arrive, so no field may depend on logic run here.
		/// </summary>
		public PBPlayerInfo()
		{
		}

		/// <summary>
		/// Explicit implementation keeps this off the public surface. With createIfMissing false,
		/// Extensible.GetExtensionObject returns the current extension object, which may be null,
		/// without allocating; with true it creates one and stores it back through the ref.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required tag 1 with no nullable wrapper and no empty-string fallback, unlike the
		/// optional strings below: a fresh instance reads null here until the setter or the decoder
		/// fills it.
		/// </summary>
		private string _UserId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="UserId", DataFormat=DataFormat.Default)]
		public string UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				this._UserId = value;
			}
		}

		/// <summary>
		/// TwosComplement means a plain varint: a server id such as 12 takes one byte, while a
		/// negative value such as -1 takes ten bytes on the wire.
		/// </summary>
		private int? _serverId;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="serverId", DataFormat=DataFormat.TwosComplement)]
		public int serverId
		{
			get
			{
				return this._serverId ?? default(int);
			}
			set
			{
				this._serverId = new int?(value);
			}
		}

		/// <summary>
		/// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property
		/// grids; it serves protobuf-net's Specified convention.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public bool serverIdSpecified
		{
			get
			{
				return this._serverId != null;
			}
			set
			{
				// Acts only when the request differs from the current state. True on an absent
				// field stores the getter's default, so on a fresh object serverIdSpecified = true
				// leaves serverId at 0 but now marked for writing. False on a present field resets
				// it to null, and the other two cases change nothing.
				if (value == (this._serverId == null))
				{
					this._serverId = value ? new int?(this.serverId) : null;
				}
			}
		}

		/// <summary>
		/// Setting 0 differs from never setting: Power = 0 makes PowerSpecified true and tag 3 is
		/// written with value 0, while an untouched Power reads 0 and is not written.
		/// </summary>
		private int? _Power;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="Power", DataFormat=DataFormat.TwosComplement)]
		public int Power
		{
			get
			{
				return this._Power ?? default(int);
			}
			set
			{
				this._Power = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool PowerSpecified
		{
			get
			{
				return this._Power != null;
			}
			set
			{
				if (value == (this._Power == null))
				{
					this._Power = value ? new int?(this.Power) : null;
				}
			}
		}

		private int? _pvpPower;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="pvpPower", DataFormat=DataFormat.TwosComplement)]
		public int pvpPower
		{
			get
			{
				return this._pvpPower ?? default(int);
			}
			set
			{
				this._pvpPower = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool pvpPowerSpecified
		{
			get
			{
				return this._pvpPower != null;
			}
			set
			{
				if (value == (this._pvpPower == null))
				{
					this._pvpPower = value ? new int?(this.pvpPower) : null;
				}
			}
		}

		/// <summary>
		/// Currency amounts travel as text. An absent value and an explicit empty string both read
		/// back as an empty string through the getter; only DiamondSpecified tells them apart.
		/// </summary>
		private string _Diamond;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="Diamond", DataFormat=DataFormat.Default)]
		public string Diamond
		{
			get
			{
				return this._Diamond ?? "";
			}
			set
			{
				this._Diamond = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool DiamondSpecified
		{
			get
			{
				return this._Diamond != null;
			}
			set
			{
				if (value == (this._Diamond == null))
				{
					// Reuses the getter, so setting DiamondSpecified true on an absent field
					// stores an empty string rather than null, and the field is then written as an
					// empty string.
					this._Diamond = value ? this.Diamond : null;
				}
			}
		}

		private string _payDiamond;
		[ProtoBuf.ProtoMember(6, IsRequired=false, Name="payDiamond", DataFormat=DataFormat.Default)]
		public string payDiamond
		{
			get
			{
				return this._payDiamond ?? "";
			}
			set
			{
				this._payDiamond = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool payDiamondSpecified
		{
			get
			{
				return this._payDiamond != null;
			}
			set
			{
				if (value == (this._payDiamond == null))
				{
					this._payDiamond = value ? this.payDiamond : null;
				}
			}
		}

		/// <summary>
		/// Gold, Honor, Medal and Friendship at tags 7 to 10 share the Diamond pattern; their
		/// getters never return null, so callers need no null check but must cope with an empty
		/// string.
		/// </summary>
		private string _Gold;
		[ProtoBuf.ProtoMember(7, IsRequired=false, Name="Gold", DataFormat=DataFormat.Default)]
		public string Gold
		{
			get
			{
				return this._Gold ?? "";
			}
			set
			{
				this._Gold = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool GoldSpecified
		{
			get
			{
				return this._Gold != null;
			}
			set
			{
				if (value == (this._Gold == null))
				{
					this._Gold = value ? this.Gold : null;
				}
			}
		}

		private string _Honor;
		[ProtoBuf.ProtoMember(8, IsRequired=false, Name="Honor", DataFormat=DataFormat.Default)]
		public string Honor
		{
			get
			{
				return this._Honor ?? "";
			}
			set
			{
				this._Honor = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool HonorSpecified
		{
			get
			{
				return this._Honor != null;
			}
			set
			{
				if (value == (this._Honor == null))
				{
					this._Honor = value ? this.Honor : null;
				}
			}
		}

		private string _Medal;
		[ProtoBuf.ProtoMember(9, IsRequired=false, Name="Medal", DataFormat=DataFormat.Default)]
		public string Medal
		{
			get
			{
				return this._Medal ?? "";
			}
			set
			{
				this._Medal = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool MedalSpecified
		{
			get
			{
				return this._Medal != null;
			}
			set
			{
				if (value == (this._Medal == null))
				{
					this._Medal = value ? this.Medal : null;
				}
			}
		}

		private string _Friendship;
		[ProtoBuf.ProtoMember(10, IsRequired=false, Name="Friendship", DataFormat=DataFormat.Default)]
		public string Friendship
		{
			get
			{
				return this._Friendship ?? "";
			}
			set
			{
				this._Friendship = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool FriendshipSpecified
		{
			get
			{
				return this._Friendship != null;
			}
			set
			{
				if (value == (this._Friendship == null))
				{
					this._Friendship = value ? this.Friendship : null;
				}
			}
		}

		private string _nick;
		[ProtoBuf.ProtoMember(11, IsRequired=false, Name="nick", DataFormat=DataFormat.Default)]
		public string nick
		{
			get
			{
				return this._nick ?? "";
			}
			set
			{
				// Assigning null here clears presence exactly as nickSpecified = false does,
				// because presence is just a null test on the backing field.
				this._nick = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool nickSpecified
		{
			get
			{
				return this._nick != null;
			}
			set
			{
				if (value == (this._nick == null))
				{
					this._nick = value ? this.nick : null;
				}
			}
		}

		private string _country;
		[ProtoBuf.ProtoMember(12, IsRequired=false, Name="country", DataFormat=DataFormat.Default)]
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

		/// <summary>
		/// Counters at tags 13 and 14 read 0 when absent; the setter takes any int, negatives
		/// included, with no range check in this class.
		/// </summary>
		private int? _powerBuyTimes;
		[ProtoBuf.ProtoMember(13, IsRequired=false, Name="powerBuyTimes", DataFormat=DataFormat.TwosComplement)]
		public int powerBuyTimes
		{
			get
			{
				return this._powerBuyTimes ?? default(int);
			}
			set
			{
				this._powerBuyTimes = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool powerBuyTimesSpecified
		{
			get
			{
				return this._powerBuyTimes != null;
			}
			set
			{
				if (value == (this._powerBuyTimes == null))
				{
					this._powerBuyTimes = value ? new int?(this.powerBuyTimes) : null;
				}
			}
		}

		private int? _changeNameTimes;
		[ProtoBuf.ProtoMember(14, IsRequired=false, Name="changeNameTimes", DataFormat=DataFormat.TwosComplement)]
		public int changeNameTimes
		{
			get
			{
				return this._changeNameTimes ?? default(int);
			}
			set
			{
				this._changeNameTimes = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool changeNameTimesSpecified
		{
			get
			{
				return this._changeNameTimes != null;
			}
			set
			{
				if (value == (this._changeNameTimes == null))
				{
					this._changeNameTimes = value ? new int?(this.changeNameTimes) : null;
				}
			}
		}

		/// <summary>
		/// Renewal and update times at tags 15 to 17 are carried as text rather than as a long like
		/// serverTime. This class neither parses nor validates them, and an absent one reads as an
		/// empty string.
		/// </summary>
		private string _powerRenewTime;
		[ProtoBuf.ProtoMember(15, IsRequired=false, Name="powerRenewTime", DataFormat=DataFormat.Default)]
		public string powerRenewTime
		{
			get
			{
				return this._powerRenewTime ?? "";
			}
			set
			{
				this._powerRenewTime = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool powerRenewTimeSpecified
		{
			get
			{
				return this._powerRenewTime != null;
			}
			set
			{
				if (value == (this._powerRenewTime == null))
				{
					this._powerRenewTime = value ? this.powerRenewTime : null;
				}
			}
		}

		private string _pvpPowerRenewTime;
		[ProtoBuf.ProtoMember(16, IsRequired=false, Name="pvpPowerRenewTime", DataFormat=DataFormat.Default)]
		public string pvpPowerRenewTime
		{
			get
			{
				return this._pvpPowerRenewTime ?? "";
			}
			set
			{
				this._pvpPowerRenewTime = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool pvpPowerRenewTimeSpecified
		{
			get
			{
				return this._pvpPowerRenewTime != null;
			}
			set
			{
				if (value == (this._pvpPowerRenewTime == null))
				{
					this._pvpPowerRenewTime = value ? this.pvpPowerRenewTime : null;
				}
			}
		}

		private string _infoUpdateTime;
		[ProtoBuf.ProtoMember(17, IsRequired=false, Name="infoUpdateTime", DataFormat=DataFormat.Default)]
		public string infoUpdateTime
		{
			get
			{
				return this._infoUpdateTime ?? "";
			}
			set
			{
				this._infoUpdateTime = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool infoUpdateTimeSpecified
		{
			get
			{
				return this._infoUpdateTime != null;
			}
			set
			{
				if (value == (this._infoUpdateTime == null))
				{
					this._infoUpdateTime = value ? this.infoUpdateTime : null;
				}
			}
		}

		/// <summary>
		/// An absent modId reads 0, the same as an explicit 0; modIdSpecified is the only way to
		/// tell them apart.
		/// </summary>
		private int? _modId;
		[ProtoBuf.ProtoMember(18, IsRequired=false, Name="modId", DataFormat=DataFormat.TwosComplement)]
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

		private string _allianceId;
		[ProtoBuf.ProtoMember(19, IsRequired=false, Name="allianceId", DataFormat=DataFormat.Default)]
		public string allianceId
		{
			get
			{
				return this._allianceId ?? "";
			}
			set
			{
				this._allianceId = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool allianceIdSpecified
		{
			get
			{
				return this._allianceId != null;
			}
			set
			{
				if (value == (this._allianceId == null))
				{
					this._allianceId = value ? this.allianceId : null;
				}
			}
		}

		private int? _level;
		[ProtoBuf.ProtoMember(20, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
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

		private int? _marking;
		[ProtoBuf.ProtoMember(21, IsRequired=false, Name="marking", DataFormat=DataFormat.TwosComplement)]
		public int marking
		{
			get
			{
				return this._marking ?? default(int);
			}
			set
			{
				this._marking = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool markingSpecified
		{
			get
			{
				return this._marking != null;
			}
			set
			{
				if (value == (this._marking == null))
				{
					this._marking = value ? new int?(this.marking) : null;
				}
			}
		}

		/// <summary>
		/// Repeated fields have no Specified companion, so an empty list is simply not written.
		/// Because the field is readonly and the property has no setter, protobuf-net adds decoded
		/// values to this list. Decoding into an instance that already holds items appends to them
		/// under protobuf merge rules.
		/// </summary>
		private readonly List<int> _tips = new List<int>();
		[ProtoBuf.ProtoMember(22, Name="tips", DataFormat=DataFormat.TwosComplement)]
		public List<int> tips
		{
			get
			{
				return this._tips;
			}
		}

		/// <summary>
		/// Nothing here limits how many entries Leader holds, so an empty or multi-entry list
		/// decodes without error; Leader and Heroes share the PBHeroInfo element type at tags 23
		/// and 24.
		/// </summary>
		private readonly List<PBHeroInfo> _Leader = new List<PBHeroInfo>();
		[ProtoBuf.ProtoMember(23, Name="Leader", DataFormat=DataFormat.Default)]
		public List<PBHeroInfo> Leader
		{
			get
			{
				return this._Leader;
			}
		}

		private readonly List<PBHeroInfo> _Heroes = new List<PBHeroInfo>();
		[ProtoBuf.ProtoMember(24, Name="Heroes", DataFormat=DataFormat.Default)]
		public List<PBHeroInfo> Heroes
		{
			get
			{
				return this._Heroes;
			}
		}

		/// <summary>
		/// Team and Items decode each element as its own nested message; the lists are never null,
		/// so callers can iterate them without a null check even when their tags were absent.
		/// </summary>
		private readonly List<PBHeroTeam> _Team = new List<PBHeroTeam>();
		[ProtoBuf.ProtoMember(25, Name="Team", DataFormat=DataFormat.Default)]
		public List<PBHeroTeam> Team
		{
			get
			{
				return this._Team;
			}
		}

		private readonly List<PBItemInfo> _Items = new List<PBItemInfo>();
		[ProtoBuf.ProtoMember(26, Name="Items", DataFormat=DataFormat.Default)]
		public List<PBItemInfo> Items
		{
			get
			{
				return this._Items;
			}
		}

		/// <summary>
		/// Unlike the other optional scalars, this long has no Specified companion. An absent
		/// serverTime and a real 0 both read as 0, and PlayerInfoHandler copies whichever it gets
		/// into the time data.
		/// </summary>
		private long? _serverTime;
		/// <summary>
		/// The server's time, in milliseconds since 1970.
		/// </summary>
		[ProtoBuf.ProtoMember(27, IsRequired=false, Name="serverTime", DataFormat=DataFormat.TwosComplement)]
		public long serverTime
		{
			get
			{
				return this._serverTime ?? default(long);
			}
			set
			{
				this._serverTime = new long?(value);
			}
		}

		/// <summary>
		/// Holds undeclared tags, created lazily through GetExtensionObject; it stays null when a
		/// decoded message carried none.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
	}
}
