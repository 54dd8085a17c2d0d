/*
 * Uses the same fields and tags as CSImpactActProgress: required SkillId, DamagePhase and Source
 * integers, with Source at tag 4, and a repeated integer Targets list at tag 3.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="CSImpactBuff")]
	[Serializable]
	public class CSImpactBuff : IExtensible
	{
		public CSImpactBuff()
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
		/// The list object is fixed for the life of the message, and protobuf-net adds decoded ids
		/// to it. Merging bytes into an existing message therefore appends to the targets already
		/// present.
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

		private global::ProtoBuf.IExtension extensionObject;
	}
}
