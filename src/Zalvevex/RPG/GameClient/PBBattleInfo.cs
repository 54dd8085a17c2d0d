/*
 * Carries a battle snapshot as a protobuf-net message with four optional fields: two nested teams,
 * an int nextActHero and a string leader. The teams are null when not sent. The int and the string
 * keep a nullable or null backing field with a Specified flag and a ShouldSerialize method, so an
 * absent value stays off the wire.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Battle state sent with the enter and action replies and decoded alone by AiChangeHandler:
	/// both teams, the hero who acts next and, in a team fight, the team leader's user id.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBBattleInfo")]
	[Serializable]
	public class PBBattleInfo : IExtensible
	{
		public PBBattleInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBBattleTeam _selfTeam;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="selfTeam", DataFormat=DataFormat.Default)]
		public PBBattleTeam selfTeam
		{
			get
			{
				return this._selfTeam;
			}
			set
			{
				this._selfTeam = value;
			}
		}

		private PBBattleTeam _oppoTeam;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="oppoTeam", DataFormat=DataFormat.Default)]
		public PBBattleTeam oppoTeam
		{
			get
			{
				return this._oppoTeam;
			}
			set
			{
				this._oppoTeam = value;
			}
		}

		private int? _nextActHero;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="nextActHero", DataFormat=DataFormat.TwosComplement)]
		public int nextActHero
		{
			// Reads 0 when absent, so 0 can mean not sent or a real 0; check nextActHeroSpecified
			// to tell them apart. Any set, even to 0, marks it present.
			get
			{
				return this._nextActHero ?? default(int);
			}
			set
			{
				this._nextActHero = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool nextActHeroSpecified
		{
			get
			{
				return this._nextActHero != null;
			}
			set
			{
				if (value == (this._nextActHero == null))
				{
					this._nextActHero = value ? new int?(this.nextActHero) : null;
				}
			}
		}

		/// <summary>
		/// Private but found by name; returning false keeps an unset nextActHero out of the output.
		/// </summary>
		private bool ShouldSerializenextActHero()
		{
			return this.nextActHeroSpecified;
		}

		/// <summary>
		/// Turns the field back to absent through nextActHeroSpecified, after which the getter
		/// reads 0.
		/// </summary>
		private void ResetnextActHero()
		{
			this.nextActHeroSpecified = false;
		}

		private string _leader;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="leader", DataFormat=DataFormat.Default)]
		public string leader
		{
			get
			{
				return this._leader ?? "";
			}
			set
			{
				this._leader = value;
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
				if (value == (this._leader == null))
				{
					this._leader = value ? this.leader : null;
				}
			}
		}

		private bool ShouldSerializeleader()
		{
			return this.leaderSpecified;
		}

		private void Resetleader()
		{
			this.leaderSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
