/*
 * Holds one skill as a protobuf-net message with two required fields and three optional ones. Id
 * and CD are plain fields with no presence flag, while order, Tid and Level keep nullable backing
 * fields whose Specified properties tell the serializer whether to write them.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One skill of a hero or pet: its id, cooldown, and optional order, table id and level.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBSkillInfo")]
	[Serializable]
	public class PBSkillInfo : IExtensible
	{
		public PBSkillInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required string with no fallback: a fresh instance reads null, not an empty string.
		/// </summary>
		private string _Id;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="Id", DataFormat=DataFormat.Default)]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
			}
		}

		/// <summary>
		/// Required plain int, so a fresh instance holds 0 and the value can never be marked
		/// absent.
		/// </summary>
		private int _CD;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="CD", DataFormat=DataFormat.TwosComplement)]
		public int CD
		{
			get
			{
				return this._CD;
			}
			set
			{
				this._CD = value;
			}
		}

		private int? _order;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="order", DataFormat=DataFormat.TwosComplement)]
		public int order
		{
			get
			{
				return this._order ?? default(int);
			}
			set
			{
				this._order = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool orderSpecified
		{
			get
			{
				return this._order != null;
			}
			set
			{
				// Setting orderSpecified true on a fresh object stores 0; setting it false drops
				// the value, so order then reads 0 again and is not written.
				if (value == (this._order == null))
				{
					this._order = value ? new int?(this.order) : null;
				}
			}
		}

		private int? _Tid;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="Tid", DataFormat=DataFormat.TwosComplement)]
		public int Tid
		{
			get
			{
				return this._Tid ?? default(int);
			}
			set
			{
				this._Tid = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool TidSpecified
		{
			get
			{
				return this._Tid != null;
			}
			set
			{
				if (value == (this._Tid == null))
				{
					this._Tid = value ? new int?(this.Tid) : null;
				}
			}
		}

		/// <summary>
		/// Level, like Tid and order, reads 0 when absent; use LevelSpecified to tell that from a
		/// real 0.
		/// </summary>
		private int? _Level;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="Level", DataFormat=DataFormat.TwosComplement)]
		public int Level
		{
			get
			{
				return this._Level ?? default(int);
			}
			set
			{
				this._Level = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool LevelSpecified
		{
			get
			{
				return this._Level != null;
			}
			set
			{
				if (value == (this._Level == null))
				{
					this._Level = value ? new int?(this.Level) : null;
				}
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
