/*
 * Carries required SkillId, DamagePhase and Source integers at tags 1 to 3 and a repeated
 * PBBattleHero list at tag 4.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="SCImpactActProgress")]
	[Serializable]
	public class SCImpactActProgress : IExtensible
	{
		public SCImpactActProgress()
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
		/// Each PBBattleHero is encoded as a separate length-prefixed nested message under tag 4.
		/// The list has no setter, so callers add heroes to the existing instance, and an empty
		/// list writes nothing.
		/// </summary>
		private readonly List<PBBattleHero> _Heros = new List<PBBattleHero>();
		[ProtoBuf.ProtoMember(4, Name="Heros", DataFormat=DataFormat.Default)]
		public List<PBBattleHero> Heros
		{
			get
			{
				return this._Heros;
			}
		}

		/// <summary>
		/// Backing store for IExtensible; it stays null until protobuf-net needs to keep an unknown
		/// field.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
	}
}
