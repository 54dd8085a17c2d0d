/*
 * Holds required SkillId, DamagePhase and Source integers, a repeated PBDamage list and a repeated
 * PBAttachAction list. The two lists are filled independently and neither has a setter.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="SCImpactBuff")]
	[Serializable]
	public class SCImpactBuff : IExtensible
	{
		public SCImpactBuff()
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
		/// Declared ahead of Source but holds tag 4 against Source's tag 3. Encoding follows tag
		/// numbers, so Source is written first.
		/// </summary>
		private readonly List<PBDamage> _Damages = new List<PBDamage>();
		[ProtoBuf.ProtoMember(4, Name="Damages", DataFormat=DataFormat.Default)]
		public List<PBDamage> Damages
		{
			get
			{
				return this._Damages;
			}
		}

		private int _Source;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="Source", DataFormat=DataFormat.TwosComplement)]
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

		/// <summary>
		/// Tag 5, written after Damages. Each PBAttachAction becomes its own nested message, and
		/// none is written when the list is empty.
		/// </summary>
		private readonly List<PBAttachAction> _attachAction = new List<PBAttachAction>();
		[ProtoBuf.ProtoMember(5, Name="attachAction", DataFormat=DataFormat.Default)]
		public List<PBAttachAction> attachAction
		{
			get
			{
				return this._attachAction;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
