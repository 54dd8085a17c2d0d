/*
 * Describes one dungeon team as a protobuf-net message, with the same optional-field scheme as the
 * player message. It uses nullable backing fields, getters that turn absence into 0 or an empty
 * string, and Specified properties that report and toggle presence for the serializer. The players
 * list is created once and filled in place, each entry a PBTeamPlayer carrying its own nested
 * cards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One dungeon team: id, difficulty, chapter and phase, level range, privilege and players.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBPveTeamInfo")]
	[Serializable]
	public class PBPveTeamInfo : IExtensible
	{
		public PBPveTeamInfo()
		{
		}

		/// <summary>
		/// Gives protobuf-net a place for tags this contract does not declare, so they survive a
		/// round trip; the lookup allocates only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The team id is an optional string at tag 1; a team decoded without it reads as an empty
		/// string and idSpecified is false.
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
				// Only a change of state acts: true on an absent id stores an empty string, and
				// false on a present one clears it to null.
				if (value == (this._id == null))
				{
					this._id = value ? this.id : null;
				}
			}
		}

		/// <summary>
		/// difficulty, chapterId and phaseId read 0 when absent, which is indistinguishable from an
		/// explicit 0 except through their Specified properties.
		/// </summary>
		private int? _difficulty;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="difficulty", DataFormat=DataFormat.TwosComplement)]
		public int difficulty
		{
			get
			{
				return this._difficulty ?? default(int);
			}
			set
			{
				this._difficulty = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool difficultySpecified
		{
			get
			{
				return this._difficulty != null;
			}
			set
			{
				if (value == (this._difficulty == null))
				{
					this._difficulty = value ? new int?(this.difficulty) : null;
				}
			}
		}

		private int? _chapterId;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="chapterId", DataFormat=DataFormat.TwosComplement)]
		public int chapterId
		{
			get
			{
				return this._chapterId ?? default(int);
			}
			set
			{
				this._chapterId = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool chapterIdSpecified
		{
			get
			{
				return this._chapterId != null;
			}
			set
			{
				if (value == (this._chapterId == null))
				{
					this._chapterId = value ? new int?(this.chapterId) : null;
				}
			}
		}

		/// <summary>
		/// maxLevel is tag 4 and minLevel tag 5, and nothing here checks that minLevel does not
		/// exceed maxLevel: a message with only minLevel 10 reads as minLevel 10 and maxLevel 0.
		/// </summary>
		private int? _maxLevel;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="maxLevel", DataFormat=DataFormat.TwosComplement)]
		public int maxLevel
		{
			get
			{
				return this._maxLevel ?? default(int);
			}
			set
			{
				this._maxLevel = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool maxLevelSpecified
		{
			get
			{
				return this._maxLevel != null;
			}
			set
			{
				if (value == (this._maxLevel == null))
				{
					this._maxLevel = value ? new int?(this.maxLevel) : null;
				}
			}
		}

		private int? _minLevel;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="minLevel", DataFormat=DataFormat.TwosComplement)]
		public int minLevel
		{
			get
			{
				return this._minLevel ?? default(int);
			}
			set
			{
				this._minLevel = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool minLevelSpecified
		{
			get
			{
				return this._minLevel != null;
			}
			set
			{
				if (value == (this._minLevel == null))
				{
					this._minLevel = value ? new int?(this.minLevel) : null;
				}
			}
		}

		private int? _phaseId;
		[ProtoBuf.ProtoMember(6, IsRequired=false, Name="phaseId", DataFormat=DataFormat.TwosComplement)]
		public int phaseId
		{
			get
			{
				return this._phaseId ?? default(int);
			}
			set
			{
				this._phaseId = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool phaseIdSpecified
		{
			get
			{
				return this._phaseId != null;
			}
			set
			{
				if (value == (this._phaseId == null))
				{
					this._phaseId = value ? new int?(this.phaseId) : null;
				}
			}
		}

		/// <summary>
		/// Any int is kept as decoded; a negative privilege costs ten bytes on the wire as a
		/// TwosComplement varint.
		/// </summary>
		private int? _privilege;
		[ProtoBuf.ProtoMember(7, IsRequired=false, Name="privilege", DataFormat=DataFormat.TwosComplement)]
		public int privilege
		{
			get
			{
				return this._privilege ?? default(int);
			}
			set
			{
				this._privilege = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool privilegeSpecified
		{
			get
			{
				return this._privilege != null;
			}
			set
			{
				if (value == (this._privilege == null))
				{
					this._privilege = value ? new int?(this.privilege) : null;
				}
			}
		}

		/// <summary>
		/// Never null; decoding appends each player, so decoding into an instance that already
		/// holds players would mix old and new members.
		/// </summary>
		private readonly List<PBTeamPlayer> _players = new List<PBTeamPlayer>();
		[ProtoBuf.ProtoMember(8, Name="players", DataFormat=DataFormat.Default)]
		public List<PBTeamPlayer> players
		{
			get
			{
				return this._players;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
