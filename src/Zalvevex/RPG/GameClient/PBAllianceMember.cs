/*
 * Carries one alliance member as a protobuf-net message of five required fields: id and name as
 * text, and level, modId and job as integers under tags 3 to 5. Required fields are written even
 * at their default, so a level of 0 still goes on the wire.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One member of an alliance.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBAllianceMember")]
	[Serializable]
	public class PBAllianceMember : IExtensible
	{
		public PBAllianceMember()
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

		private string _name;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		private int _level;
		/// <summary>
		/// TwosComplement writes a plain varint: a small positive value takes one byte, but a
		/// negative one such as -1 takes ten.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		private int _modId;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="modId", DataFormat=DataFormat.TwosComplement)]
		public int modId
		{
			get
			{
				return this._modId;
			}
			set
			{
				this._modId = value;
			}
		}

		private int _job;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="job", DataFormat=DataFormat.TwosComplement)]
		public int job
		{
			get
			{
				return this._job;
			}
			set
			{
				this._job = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
