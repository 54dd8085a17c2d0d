/*
 * Whole pet list as repeated PBPetInfo field 1; with no pets the list is empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's whole pet list.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPetList")]
	[Serializable]
	public class SCPetList : IExtensible
	{
		public SCPetList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// No setter, so protobuf-net adds each decoded pet to this existing list.
		/// </summary>
		private readonly List<PBPetInfo> _pets = new List<PBPetInfo>();
		[ProtoBuf.ProtoMember(1, Name="pets", DataFormat=DataFormat.Default)]
		public List<PBPetInfo> pets
		{
			get
			{
				return this._pets;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
