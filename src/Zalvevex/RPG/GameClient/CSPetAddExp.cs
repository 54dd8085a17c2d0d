using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Request to feed equipment to a pet ("pet.add.exp"); the equipment is used up.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPetAddExp")]
	[Serializable]
	public class CSPetAddExp : IExtensible
	{
		public CSPetAddExp()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _petId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="petId", DataFormat=DataFormat.Default)]
		public string petId
		{
			get
			{
				return this._petId;
			}
			set
			{
				this._petId = value;
			}
		}

		/// <summary>
		/// The ids of the equipment fed.
		/// </summary>
		private readonly List<string> _equipIds = new List<string>();
		[ProtoBuf.ProtoMember(2, Name="equipIds", DataFormat=DataFormat.Default)]
		public List<string> equipIds
		{
			get
			{
				return this._equipIds;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
