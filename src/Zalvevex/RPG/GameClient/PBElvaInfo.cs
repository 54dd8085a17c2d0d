/*
 * Carries a single optional integer, num, under tag 1. It is stored as a nullable so a sender can
 * omit it, and unknown tags stay in the extension store.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// An optional count for ElvaData.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBElvaInfo")]
	[Serializable]
	public class PBElvaInfo : IExtensible
	{
		public PBElvaInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int? _num;
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
		public int num
		{
			get
			{
				return this._num ?? default(int);
			}
			set
			{
				this._num = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool numSpecified
		{
			get
			{
				return this._num != null;
			}
			set
			{
				// Setting numSpecified true on an absent value stores 0, and setting it false
				// drops the value so it isn't serialized. Either call does nothing when the field
				// is already in that state.
				if (value == (this._num == null))
				{
					this._num = value ? new int?(this.num) : null;
				}
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
