/*
 * Maps the item message for protobuf-net: a required table id and count, plus an optional Op held
 * in a nullable so its absence is visible through OpSpecified. Unknown tags are kept in the
 * extension store.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One item: its table id, an optional push operation (1 add or update, 2 remove) and the
	/// count held.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBItemInfo")]
	[Serializable]
	public class PBItemInfo : IExtensible
	{
		public PBItemInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _Tid;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="Tid", DataFormat=DataFormat.TwosComplement)]
		public int Tid
		{
			get
			{
				return this._Tid;
			}
			set
			{
				this._Tid = value;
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
				// The flag setter acts only on a change: true on a missing Op stores 0, and false
				// removes the value so it is not written.
				if (value == (this._Op == null))
				{
					this._Op = value ? new int?(this.Op) : null;
				}
			}
		}

		private int _Count;
		/// <summary>
		/// Count is required, so a count of 0 is still sent.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="Count", DataFormat=DataFormat.TwosComplement)]
		public int Count
		{
			get
			{
				return this._Count;
			}
			set
			{
				this._Count = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
