/*
 * Holds a protobuf-net message of six required 32-bit integers, SkillId, DamagePhase, Source,
 * Target, Crystal and Type, at tags 1 to 6, each behind a plain get/set property. All six are
 * written on every encode, including zero values.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="SCAddCrystal")]
	[Serializable]
	public class SCAddCrystal : IExtensible
	{
		public SCAddCrystal()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _SkillId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="SkillId", DataFormat=DataFormat.TwosComplement)]
		public int SkillId
		{
			get
			{
				return this._SkillId;
			}
			set
			{
				this._SkillId = value;
			}
		}

		private int _DamagePhase;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="DamagePhase", DataFormat=DataFormat.TwosComplement)]
		public int DamagePhase
		{
			get
			{
				return this._DamagePhase;
			}
			set
			{
				this._DamagePhase = value;
			}
		}

		private int _Source;
		/// <summary>
		/// Here Source is tag 3 and Target tag 4, the reverse of CSAddCrystal. Bytes from one class
		/// decoded as the other would swap the two values.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="Source", DataFormat=DataFormat.TwosComplement)]
		public int Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				this._Source = value;
			}
		}

		private int _Target;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="Target", DataFormat=DataFormat.TwosComplement)]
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

		private int _Crystal;
		/// <summary>
		/// DataFormat.TwosComplement encodes a plain varint, so a negative Crystal takes ten bytes
		/// while small non-negative values take one or two.
		/// </summary>
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="Crystal", DataFormat=DataFormat.TwosComplement)]
		public int Crystal
		{
			get
			{
				return this._Crystal;
			}
			set
			{
				this._Crystal = value;
			}
		}

		private int _Type;
		[ProtoBuf.ProtoMember(6, IsRequired=true, Name="Type", DataFormat=DataFormat.TwosComplement)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
