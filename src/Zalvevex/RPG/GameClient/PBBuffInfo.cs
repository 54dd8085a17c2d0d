/*
 * Carries one buff as a protobuf-net message: required Tid, Round and kind, and optional Owner and
 * Value. The optional pair keep a nullable or null backing field with a Specified flag, so an
 * unset one is left off the wire and reads as 0 or "". Tag numbers, not the order in the class,
 * fix the wire layout.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One buff on a battle hero: its table id, rounds left, kind, and optional owner and value.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBBuffInfo")]
	[Serializable]
	public class PBBuffInfo : IExtensible
	{
		public PBBuffInfo()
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

		private int _Round;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="Round", DataFormat=DataFormat.TwosComplement)]
		public int Round
		{
			get
			{
				return this._Round;
			}
			set
			{
				this._Round = value;
			}
		}

		private int? _Owner;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="Owner", DataFormat=DataFormat.TwosComplement)]
		public int Owner
		{
			get
			{
				return this._Owner ?? default(int);
			}
			set
			{
				this._Owner = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool OwnerSpecified
		{
			get
			{
				return this._Owner != null;
			}
			set
			{
				// Changes only when the wanted state differs: true on an unset Owner stores 0,
				// which then gets written; false clears it back to absent.
				if (value == (this._Owner == null))
				{
					this._Owner = value ? new int?(this.Owner) : null;
				}
			}
		}

		private string _Value;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="Value", DataFormat=DataFormat.Default)]
		public string Value
		{
			get
			{
				return this._Value ?? "";
			}
			set
			{
				this._Value = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool ValueSpecified
		{
			get
			{
				return this._Value != null;
			}
			set
			{
				// Same rule for Value: true on an unset Value stores "", so an empty string is
				// written.
				if (value == (this._Value == null))
				{
					this._Value = value ? this.Value : null;
				}
			}
		}

		private int _kind;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="kind", DataFormat=DataFormat.TwosComplement)]
		public int kind
		{
			get
			{
				return this._kind;
			}
			set
			{
				this._kind = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
