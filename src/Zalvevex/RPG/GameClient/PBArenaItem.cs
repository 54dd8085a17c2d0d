using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One arena rival as listed in SCArenaList.items; the leader and heroes come later in
	/// SCArenaViewPlayer.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBArenaItem")]
	[Serializable]
	public class PBArenaItem : IExtensible
	{
		public PBArenaItem()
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

		private string _country;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="country", DataFormat=DataFormat.Default)]
		public string country
		{
			get
			{
				return this._country;
			}
			set
			{
				this._country = value;
			}
		}

		private int _level;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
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
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="modId", DataFormat=DataFormat.TwosComplement)]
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

		/// <summary>
		/// The rival's slot, used in the "PVP|1|" fight key.
		/// </summary>
		private int _pos;
		[ProtoBuf.ProtoMember(6, IsRequired=true, Name="pos", DataFormat=DataFormat.TwosComplement)]
		public int pos
		{
			get
			{
				return this._pos;
			}
			set
			{
				this._pos = value;
			}
		}

		/// <summary>
		/// Extra medals for beating this rival.
		/// </summary>
		private int _extrMedal;
		[ProtoBuf.ProtoMember(7, IsRequired=true, Name="extrMedal", DataFormat=DataFormat.TwosComplement)]
		public int extrMedal
		{
			get
			{
				return this._extrMedal;
			}
			set
			{
				this._extrMedal = value;
			}
		}

		/// <summary>
		/// True once the player has beaten this rival; win and lose both false means not fought yet.
		/// </summary>
		private bool _win;
		[ProtoBuf.ProtoMember(8, IsRequired=true, Name="win", DataFormat=DataFormat.Default)]
		public bool win
		{
			get
			{
				return this._win;
			}
			set
			{
				this._win = value;
			}
		}

		private bool _lose;
		[ProtoBuf.ProtoMember(9, IsRequired=true, Name="lose", DataFormat=DataFormat.Default)]
		public bool lose
		{
			get
			{
				return this._lose;
			}
			set
			{
				this._lose = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
