/*
 * Maps the damage message for protobuf-net: two required integers, an optional critical flag kept
 * in a nullable field, and two repeated fields. One of these nests further PBDamage entries, so a
 * hit can carry its extra hits recursively. Unknown tags go to the extension store and survive a
 * decode-encode round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One damage entry in the Resumes and Damages lists of the battle replies: the target's battle id,
	/// the damage (a negative value heals), whether it was critical, the extra hits and the buffs it left.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBDamage")]
	[Serializable]
	public class PBDamage : IExtensible
	{
		public PBDamage()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// protobuf-net creates the extension store only when createIfMissing is true.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _Target;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="Target", DataFormat=DataFormat.TwosComplement)]
		public int Target
		{
			get
			{
				return this._Target;
			}
			set
			{
				this._Target = value;
			}
		}

		private int _Damage;
		/// <summary>
		/// TwosComplement is plain varint, not zigzag, so a negative Damage such as -50 takes ten
		/// bytes on the wire.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="Damage", DataFormat=DataFormat.TwosComplement)]
		public int Damage
		{
			get
			{
				return this._Damage;
			}
			set
			{
				this._Damage = value;
			}
		}

		/// <summary>
		/// Null means the tag was absent, and the getter then reports false. IsCriticalSpecified is
		/// the only way to tell absence from a false that was sent.
		/// </summary>
		private bool? _IsCritical;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="IsCritical", DataFormat=DataFormat.Default)]
		public bool IsCritical
		{
			get
			{
				return this._IsCritical ?? default(bool);
			}
			set
			{
				this._IsCritical = new bool?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool IsCriticalSpecified
		{
			get
			{
				return this._IsCritical != null;
			}
			set
			{
				// Acts only when the request changes state. True on a null field stores the
				// current getter value (false), and false clears the field. A repeated true keeps
				// the existing value.
				if (value == (this._IsCritical == null))
				{
					this._IsCritical = value ? new bool?(this.IsCritical) : null;
				}
			}
		}

		/// <summary>
		/// These are found by name through the ShouldSerialize/Reset convention, so renaming the
		/// property without renaming them breaks the link.
		/// </summary>
		private bool ShouldSerializeIsCritical()
		{
			return this.IsCriticalSpecified;
		}

		private void ResetIsCritical()
		{
			this.IsCriticalSpecified = false;
		}

		/// <summary>
		/// Get-only and readonly, so it is never null. Decoding adds items to this list, and an
		/// empty list writes no bytes.
		/// </summary>
		private readonly List<PBDamage> _AttachDamage = new List<PBDamage>();
		[ProtoBuf.ProtoMember(4, Name="AttachDamage", DataFormat=DataFormat.Default)]
		public List<PBDamage> AttachDamage
		{
			get
			{
				return this._AttachDamage;
			}
		}

		private readonly List<PBBuffInfo> _Buffs = new List<PBBuffInfo>();
		[ProtoBuf.ProtoMember(5, Name="Buffs", DataFormat=DataFormat.Default)]
		public List<PBBuffInfo> Buffs
		{
			get
			{
				return this._Buffs;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
