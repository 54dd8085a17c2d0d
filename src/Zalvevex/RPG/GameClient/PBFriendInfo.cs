/*
 * Maps a user entry in the friend lists for protobuf-net. Only id is required; every other field
 * is optional with no Specified flag, so an absent field simply reads back as its default. The
 * three text getters turn a null backing field into an empty string, so readers never get null
 * from them; id has no such guard. Unknown tags are kept in the extension store.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One user as the friend lists show them: id, name, level, avatar model, country, the message
	/// of a friend request, whether a friend, whether online and the last login (server time).
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBFriendInfo")]
	[Serializable]
	public class PBFriendInfo : IExtensible
	{
		public PBFriendInfo()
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
		/// <summary>
		/// The setter stores null as given; only the getter substitutes "".
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name ?? "";
			}
			set
			{
				this._name = value;
			}
		}

		private int _level;
		/// <summary>
		/// A plain int rather than a nullable, so a level of 0 and a missing level look the same
		/// here.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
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
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="modId", DataFormat=DataFormat.TwosComplement)]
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

		private string _country;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="country", DataFormat=DataFormat.Default)]
		public string country
		{
			get
			{
				return this._country ?? "";
			}
			set
			{
				this._country = value;
			}
		}

		private string _applyInfo;
		[ProtoBuf.ProtoMember(6, IsRequired=false, Name="applyInfo", DataFormat=DataFormat.Default)]
		public string applyInfo
		{
			get
			{
				return this._applyInfo ?? "";
			}
			set
			{
				this._applyInfo = value;
			}
		}

		private bool _isFriend;
		/// <summary>
		/// isFriend and online are plain bools, so a missing flag reads as false, the same as a
		/// false that was sent.
		/// </summary>
		[ProtoBuf.ProtoMember(7, IsRequired=false, Name="isFriend", DataFormat=DataFormat.Default)]
		public bool isFriend
		{
			get
			{
				return this._isFriend;
			}
			set
			{
				this._isFriend = value;
			}
		}

		private bool _online;
		[ProtoBuf.ProtoMember(8, IsRequired=false, Name="online", DataFormat=DataFormat.Default)]
		public bool online
		{
			get
			{
				return this._online;
			}
			set
			{
				this._online = value;
			}
		}

		private long _loginDate;
		/// <summary>
		/// Held as a 64-bit integer. A missing value reads as 0, the same as an actual 0.
		/// </summary>
		[ProtoBuf.ProtoMember(9, IsRequired=false, Name="loginDate", DataFormat=DataFormat.TwosComplement)]
		public long loginDate
		{
			get
			{
				return this._loginDate;
			}
			set
			{
				this._loginDate = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
