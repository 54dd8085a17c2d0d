/*
 * Holds a protobuf-net message of five required 32-bit integers under tags 1 to 5, each stored in
 * a private field behind a plain get/set property. A caller sets the properties and passes the
 * object to a protobuf-net serializer. Because every field is required, a value of zero is still
 * written.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="CSAddCrystal")]
	[Serializable]
	public class CSAddCrystal : IExtensible
	{
		public CSAddCrystal()
		{
		}

		/// <summary>
		/// Gives protobuf-net a place to keep fields whose tag numbers this class does not declare,
		/// so they survive decoding and re-encoding. The extension object is created only when
		/// createIfMissing is true.
		/// </summary>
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

		private int _Target;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="Target", DataFormat=DataFormat.TwosComplement)]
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

		private int _Source;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="Source", DataFormat=DataFormat.TwosComplement)]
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

		private int _Type;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="Type", DataFormat=DataFormat.TwosComplement)]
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
