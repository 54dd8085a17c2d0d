/*
 * Carries one battle hero as a protobuf-net message with 27 fields. Tags 1 to 24 are required
 * scalars, written even at their default value. Speed, accuracy, atk, def, cri, critDamage,
 * critReduce and resistance arrive as strings, so whoever needs a number must parse them. Tags 25
 * and 26 are repeated lists of skills and buffs, and tag 27 is an optional pet. Tag numbers, not
 * property names, identify fields on the wire, so a rename is harmless but a renumbering breaks
 * decoding against the other side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One hero in battle: ids, position, stats (several as text), crystal, skills, buffs and pet.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBBattleHero")]
	[Serializable]
	public class PBBattleHero : IExtensible
	{
		public PBBattleHero()
		{
		}

		/// <summary>
		/// Lets protobuf-net keep fields under tags this class does not declare; the store is made
		/// only when createIfMissing is true.
		/// </summary>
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

		/// <summary>
		/// Hp and maxHp are plain ints set each on its own as decoded; the class does not tie one
		/// to the other.
		/// </summary>
		private int _Hp;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="Hp", DataFormat=DataFormat.TwosComplement)]
		public int Hp
		{
			get
			{
				return this._Hp;
			}
			set
			{
				this._Hp = value;
			}
		}

		private int _maxHp;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="maxHp", DataFormat=DataFormat.TwosComplement)]
		public int maxHp
		{
			get
			{
				return this._maxHp;
			}
			set
			{
				this._maxHp = value;
			}
		}

		/// <summary>
		/// Held as a string on the wire; a reader that needs a number parses it. Unlike the
		/// optional strings elsewhere, this getter has no "" fallback, so it reads null until set
		/// or decoded.
		/// </summary>
		private string _Speed;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="Speed", DataFormat=DataFormat.Default)]
		public string Speed
		{
			get
			{
				return this._Speed;
			}
			set
			{
				this._Speed = value;
			}
		}

		private int _Tid;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="Tid", DataFormat=DataFormat.TwosComplement)]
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

		/// <summary>
		/// Pos and newPos travel side by side as two required ints; both are written even when
		/// equal or 0.
		/// </summary>
		private int _Pos;
		[ProtoBuf.ProtoMember(6, IsRequired=true, Name="Pos", DataFormat=DataFormat.TwosComplement)]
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

		private int _newPos;
		[ProtoBuf.ProtoMember(7, IsRequired=true, Name="newPos", DataFormat=DataFormat.TwosComplement)]
		public int newPos
		{
			get
			{
				return this._newPos;
			}
			set
			{
				this._newPos = value;
			}
		}

		private int _Type;
		[ProtoBuf.ProtoMember(8, IsRequired=true, Name="Type", DataFormat=DataFormat.TwosComplement)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
			}
		}

		private int _Crystal;
		[ProtoBuf.ProtoMember(9, IsRequired=true, Name="Crystal", DataFormat=DataFormat.TwosComplement)]
		public int Crystal
		{
			get
			{
				return this._Crystal;
			}
			set
			{
				this._Crystal = value;
			}
		}

		private int _ActProgress;
		[ProtoBuf.ProtoMember(10, IsRequired=true, Name="ActProgress", DataFormat=DataFormat.TwosComplement)]
		public int ActProgress
		{
			get
			{
				return this._ActProgress;
			}
			set
			{
				this._ActProgress = value;
			}
		}

		/// <summary>
		/// owner and aiPlayer are required strings; like id they read null, not "", until set or
		/// decoded.
		/// </summary>
		private string _owner;
		[ProtoBuf.ProtoMember(11, IsRequired=true, Name="owner", DataFormat=DataFormat.Default)]
		public string owner
		{
			get
			{
				return this._owner;
			}
			set
			{
				this._owner = value;
			}
		}

		private string _aiPlayer;
		[ProtoBuf.ProtoMember(12, IsRequired=true, Name="aiPlayer", DataFormat=DataFormat.Default)]
		public string aiPlayer
		{
			get
			{
				return this._aiPlayer;
			}
			set
			{
				this._aiPlayer = value;
			}
		}

		private int _skinId;
		[ProtoBuf.ProtoMember(13, IsRequired=true, Name="skinId", DataFormat=DataFormat.TwosComplement)]
		public int skinId
		{
			get
			{
				return this._skinId;
			}
			set
			{
				this._skinId = value;
			}
		}

		/// <summary>
		/// First of the text stats after Speed: accuracy, atk, def, cri, critDamage, critReduce and
		/// resistance all use DataFormat.Default, which for a string means length-prefixed UTF-8.
		/// </summary>
		private string _accuracy;
		[ProtoBuf.ProtoMember(14, IsRequired=true, Name="accuracy", DataFormat=DataFormat.Default)]
		public string accuracy
		{
			get
			{
				return this._accuracy;
			}
			set
			{
				this._accuracy = value;
			}
		}

		private string _atk;
		[ProtoBuf.ProtoMember(15, IsRequired=true, Name="atk", DataFormat=DataFormat.Default)]
		public string atk
		{
			get
			{
				return this._atk;
			}
			set
			{
				this._atk = value;
			}
		}

		private int _group;
		[ProtoBuf.ProtoMember(16, IsRequired=true, Name="group", DataFormat=DataFormat.TwosComplement)]
		public int group
		{
			get
			{
				return this._group;
			}
			set
			{
				this._group = value;
			}
		}

		private int _level;
		[ProtoBuf.ProtoMember(17, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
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

		private string _def;
		[ProtoBuf.ProtoMember(18, IsRequired=true, Name="def", DataFormat=DataFormat.Default)]
		public string def
		{
			get
			{
				return this._def;
			}
			set
			{
				this._def = value;
			}
		}

		private string _cri;
		[ProtoBuf.ProtoMember(19, IsRequired=true, Name="cri", DataFormat=DataFormat.Default)]
		public string cri
		{
			get
			{
				return this._cri;
			}
			set
			{
				this._cri = value;
			}
		}

		private string _critDamage;
		[ProtoBuf.ProtoMember(20, IsRequired=true, Name="critDamage", DataFormat=DataFormat.Default)]
		public string critDamage
		{
			get
			{
				return this._critDamage;
			}
			set
			{
				this._critDamage = value;
			}
		}

		private string _critReduce;
		[ProtoBuf.ProtoMember(21, IsRequired=true, Name="critReduce", DataFormat=DataFormat.Default)]
		public string critReduce
		{
			get
			{
				return this._critReduce;
			}
			set
			{
				this._critReduce = value;
			}
		}

		private string _resistance;
		[ProtoBuf.ProtoMember(22, IsRequired=true, Name="resistance", DataFormat=DataFormat.Default)]
		public string resistance
		{
			get
			{
				return this._resistance;
			}
			set
			{
				this._resistance = value;
			}
		}

		/// <summary>
		/// distance uses TwosComplement like the other ints, so a negative value takes ten bytes on
		/// the wire.
		/// </summary>
		private int _distance;
		[ProtoBuf.ProtoMember(23, IsRequired=true, Name="distance", DataFormat=DataFormat.TwosComplement)]
		public int distance
		{
			get
			{
				return this._distance;
			}
			set
			{
				this._distance = value;
			}
		}

		/// <summary>
		/// Required bool, so false is written too; a reader sees false both when it was sent as
		/// false and when the object was never decoded.
		/// </summary>
		private bool _validUnit;
		[ProtoBuf.ProtoMember(24, IsRequired=true, Name="validUnit", DataFormat=DataFormat.Default)]
		public bool validUnit
		{
			get
			{
				return this._validUnit;
			}
			set
			{
				this._validUnit = value;
			}
		}

		/// <summary>
		/// Skills and Buffs are read-only lists made with the object; decoding adds to them, so a
		/// hero with none has empty lists, never null.
		/// </summary>
		private readonly List<PBSkillInfo> _Skills = new List<PBSkillInfo>();
		[ProtoBuf.ProtoMember(25, Name="Skills", DataFormat=DataFormat.Default)]
		public List<PBSkillInfo> Skills
		{
			get
			{
				return this._Skills;
			}
		}

		private readonly List<PBBuffInfo> _Buffs = new List<PBBuffInfo>();
		[ProtoBuf.ProtoMember(26, Name="Buffs", DataFormat=DataFormat.Default)]
		public List<PBBuffInfo> Buffs
		{
			get
			{
				return this._Buffs;
			}
		}

		/// <summary>
		/// With DefaultValue(null) and no Specified flag, null alone marks a hero without a pet.
		/// </summary>
		private PBPetInfo _pet;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(27, IsRequired=false, Name="pet", DataFormat=DataFormat.Default)]
		public PBPetInfo pet
		{
			get
			{
				return this._pet;
			}
			set
			{
				this._pet = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
