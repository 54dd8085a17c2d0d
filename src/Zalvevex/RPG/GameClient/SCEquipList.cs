using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's equipment ("equip.list"); UserData takes a piece only when its Op is set, and
	/// Op 2 removes it.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCEquipList")]
	[Serializable]
	public class SCEquipList : IExtensible
	{
		public SCEquipList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<PBEquipInfo> _equips = new List<PBEquipInfo>();
		[ProtoBuf.ProtoMember(1, Name="equips", DataFormat=DataFormat.Default)]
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
