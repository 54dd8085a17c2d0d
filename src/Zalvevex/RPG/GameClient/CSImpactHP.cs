/*
 * Follows the CSImpactBuff layout: required SkillId and DamagePhase, repeated Targets at tag 3 and
 * Source at tag 4. It adds a required integer Type at tag 5.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="CSImpactHP")]
	[Serializable]
	public class CSImpactHP : IExtensible
	{
		public CSImpactHP()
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

		private int _DamagePhase;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="DamagePhase", DataFormat=DataFormat.TwosComplement)]
		public int DamagePhase
		{
			get
			{
				return this._DamagePhase;
			}
			set
			{
				this._DamagePhase = value;
			}
		}

		/// <summary>
		/// Only a getter is exposed, so the list is filled with Add. Because the member is not
		/// marked packed, each target id becomes a separate tag-3 varint entry.
		/// </summary>
		private readonly List<int> _Targets = new List<int>();
		[ProtoBuf.ProtoMember(3, Name="Targets", DataFormat=DataFormat.TwosComplement)]
		public List<int> Targets
		{
			get
			{
				return this._Targets;
			}
		}

		private int _Source;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="Source", DataFormat=DataFormat.TwosComplement)]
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

		private int _Type;
		/// <summary>
		/// Type is required, so it is written even when it is 0, and every encoded message carries
		/// tag 5.
		/// </summary>
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="Type", DataFormat=DataFormat.TwosComplement)]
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

		private global::ProtoBuf.IExtension extensionObject;
	}
}
