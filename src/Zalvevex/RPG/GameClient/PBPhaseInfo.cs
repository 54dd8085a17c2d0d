/*
 * Maps progress on one phase type for protobuf-net: a required type and two optional highest-stage
 * values, each kept in a nullable with a Specified flag. Unknown tags stay in the extension store.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Progress on one phase type: the highest normal and hard stages reached.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBPhaseInfo")]
	[Serializable]
	public class PBPhaseInfo : IExtensible
	{
		public PBPhaseInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _type;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		private int? _maxNormal;
		/// <summary>
		/// A missing maxNormal reads as 0, the same as a 0 that was sent; maxNormalSpecified tells
		/// them apart.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="maxNormal", DataFormat=DataFormat.TwosComplement)]
		public int maxNormal
		{
			get
			{
				return this._maxNormal ?? default(int);
			}
			set
			{
				this._maxNormal = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool maxNormalSpecified
		{
			get
			{
				return this._maxNormal != null;
			}
			set
			{
				// True on a missing value stores 0, and false clears it so the tag is not written.
				// Setting the current state again does nothing.
				if (value == (this._maxNormal == null))
				{
					this._maxNormal = value ? new int?(this.maxNormal) : null;
				}
			}
		}

		private int? _maxHard;
		/// <summary>
		/// maxHard follows the same rules independently of maxNormal, so one can be present without
		/// the other.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="maxHard", DataFormat=DataFormat.TwosComplement)]
		public int maxHard
		{
			get
			{
				return this._maxHard ?? default(int);
			}
			set
			{
				this._maxHard = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool maxHardSpecified
		{
			get
			{
				return this._maxHard != null;
			}
			set
			{
				if (value == (this._maxHard == null))
				{
					this._maxHard = value ? new int?(this.maxHard) : null;
				}
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
