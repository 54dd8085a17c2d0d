using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to feeding a pet: the pet with its new level and exp, and the equipment used up.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPetAddExp")]
	[Serializable]
	public class SCPetAddExp : IExtensible
	{
		public SCPetAddExp()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBPetInfo _pet;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="pet", DataFormat=DataFormat.Default)]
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

		/// <summary>
		/// The equipment fed, removed from the player's equipment.
		/// </summary>
		private readonly List<PBEquipInfo> _equips = new List<PBEquipInfo>();
		[ProtoBuf.ProtoMember(2, Name="equips", DataFormat=DataFormat.Default)]
		public List<PBEquipInfo> equips
		{
			get
			{
				return this._equips;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
