/*
 * Carries required SkillId, DamagePhase and Source integers at tags 1 to 3, a repeated integer
 * Targets list at tag 4 and a repeated PBDamage list at tag 5. Both lists are created with the
 * message and are reached only through getters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="SCAddCrystalV2")]
	[Serializable]
	public class SCAddCrystalV2 : IExtensible
	{
		public SCAddCrystalV2()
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

		private readonly List<int> _Targets = new List<int>();
		[ProtoBuf.ProtoMember(4, Name="Targets", DataFormat=DataFormat.TwosComplement)]
		public List<int> Targets
		{
			get
			{
				return this._Targets;
			}
		}

		/// <summary>
		/// Each PBDamage is written as its own length-prefixed nested message under tag 5. Nothing
		/// here ties Damages to Targets by count or order.
		/// </summary>
		private readonly List<PBDamage> _Damages = new List<PBDamage>();
		[ProtoBuf.ProtoMember(5, Name="Damages", DataFormat=DataFormat.Default)]
		public List<PBDamage> Damages
		{
			get
			{
				return this._Damages;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
