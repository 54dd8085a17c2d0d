/*
 * The fields are handled in three ways: two ints are always written, battleInfo is a message that
 * may be null, and sequence is an optional int. The presence of sequence is kept in a nullable
 * backing field, which protobuf-net checks through sequenceSpecified and ShouldSerializesequence
 * before writing the field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "battle.action.end": the skill and its source, the battle state after the action
	/// (both teams and the next hero to act) and the turn's sequence number.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCBattleActionEndV2")]
	[Serializable]
	public class SCBattleActionEndV2 : IExtensible
	{
		public SCBattleActionEndV2()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _SkillId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="SkillId", DataFormat=DataFormat.TwosComplement)]
		public int SkillId
		{
			get
			{
				return this._SkillId;
			}
			set
			{
				this._SkillId = value;
			}
		}

		private int _Source;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="Source", DataFormat=DataFormat.TwosComplement)]
		public int Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				this._Source = value;
			}
		}

		private PBBattleInfo _battleInfo;
		/// <summary>
		/// Null when the server leaves it out. DefaultValue(null) keeps a null value off the wire.
		/// </summary>
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="battleInfo", DataFormat=DataFormat.Default)]
		public PBBattleInfo battleInfo
		{
			get
			{
				return this._battleInfo;
			}
			set
			{
				this._battleInfo = value;
			}
		}

		private int? _sequence;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="sequence", DataFormat=DataFormat.TwosComplement)]
		public int sequence
		{
			get
			{
				// An absent sequence reads as 0, the same as a real 0, so check sequenceSpecified
				// to tell them apart.
				return this._sequence ?? default(int);
			}
			set
			{
				// Any assignment, 0 included, marks the sequence as present.
				this._sequence = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool sequenceSpecified
		{
			get
			{
				return this._sequence != null;
			}
			set
			{
				// Changes state only on a flip: setting true on an unset sequence stores 0, and
				// setting false on a set one clears it to null.
				if (value == (this._sequence == null))
				{
					this._sequence = value ? new int?(this.sequence) : null;
				}
			}
		}

		/// <summary>
		/// protobuf-net calls this by naming convention to decide whether to write the sequence
		/// field.
		/// </summary>
		private bool ShouldSerializesequence()
		{
			return this.sequenceSpecified;
		}

		/// <summary>
		/// Found by naming convention and used to put the sequence back to absent.
		/// </summary>
		private void Resetsequence()
		{
			this.sequenceSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
