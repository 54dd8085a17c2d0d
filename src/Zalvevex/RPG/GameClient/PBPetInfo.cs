/*
 * Maps a pet for protobuf-net: four required fields (a string id, an integer table id, level and
 * experience) and a repeated list of PBSkillInfo entries. Unknown tags are kept in the extension
 * store, so a decoded pet can be written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One pet: its id, table id, level, experience and skills.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBPetInfo")]
	[Serializable]
	public class PBPetInfo : IExtensible
	{
		public PBPetInfo()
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

		private int _tid;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="tid", DataFormat=DataFormat.TwosComplement)]
		public int tid
		{
			get
			{
				return this._tid;
			}
			set
			{
				this._tid = value;
			}
		}

		private int _level;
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

		private int _exp;
		/// <summary>
		/// exp is required, so 0 experience is still written.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		private readonly List<PBSkillInfo> _Skills = new List<PBSkillInfo>();
		/// <summary>
		/// Readonly and never null. Decoded skills are appended to it, and with no skills the tag
		/// is not written.
		/// </summary>
		[ProtoBuf.ProtoMember(5, Name="Skills", DataFormat=DataFormat.Default)]
		public List<PBSkillInfo> Skills
		{
			get
			{
				return this._Skills;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
