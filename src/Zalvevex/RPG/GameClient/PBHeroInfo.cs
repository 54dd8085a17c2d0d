using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One hero or leader card: its id and an optional push operation (1 add or update, 2 remove).
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBHeroInfo")]
	[Serializable]
	public class PBHeroInfo : IExtensible
	{
		public PBHeroInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _Id;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="Id", DataFormat=DataFormat.Default)]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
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
