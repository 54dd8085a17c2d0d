using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One piece of equipment: its id and an optional operation (2 remove, else add or update).
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBEquipInfo")]
	[Serializable]
	public class PBEquipInfo : IExtensible
	{
		public PBEquipInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _id;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.Default)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		private int? _Op;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="Op", DataFormat=DataFormat.TwosComplement)]
		public int Op
		{
			get
			{
				return this._Op ?? default(int);
			}
			set
			{
				this._Op = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool OpSpecified
		{
			get
			{
				return this._Op != null;
			}
			set
			{
				if (value == (this._Op == null))
				{
					this._Op = value ? new int?(this.Op) : null;
				}
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
