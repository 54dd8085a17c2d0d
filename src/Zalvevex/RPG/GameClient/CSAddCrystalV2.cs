/*
 * Carries SkillId, DamagePhase and Source as required integers under tags 1 to 3, plus a repeated
 * integer Targets field under tag 4. One message can therefore list several targets instead of the
 * single Target of CSAddCrystal.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="CSAddCrystalV2")]
	[Serializable]
	public class CSAddCrystalV2 : IExtensible
	{
		public CSAddCrystalV2()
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
		/// The list is created with the object and has only a getter: decoding appends to this same
		/// list, and callers add to it rather than replace it. An empty list writes nothing under
		/// tag 4.
		/// </summary>
		private readonly List<int> _Targets = new List<int>();
		[ProtoBuf.ProtoMember(4, Name="Targets", DataFormat=DataFormat.TwosComplement)]
		public List<int> Targets
		{
			get
			{
				return this._Targets;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
