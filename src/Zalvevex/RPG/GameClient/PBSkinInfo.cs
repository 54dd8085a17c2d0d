/*
 * Carries one skin entry as a protobuf-net message: a required skinId and an optional Op whose
 * presence is tracked through a nullable field and OpSpecified.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One skin and an optional operation (2 remove, else add or update).
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBSkinInfo")]
	[Serializable]
	public class PBSkinInfo : IExtensible
	{
		public PBSkinInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _skinId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="skinId", DataFormat=DataFormat.TwosComplement)]
		public int skinId
		{
			get
			{
				return this._skinId;
			}
			set
			{
				this._skinId = value;
			}
		}

		/// <summary>
		/// An absent Op reads as 0, the same as an explicit 0, so both fall on the add or update
		/// side of the operation rule; only OpSpecified separates them.
		/// </summary>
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
