using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "arena.list" and "arena.refresh": the rivals in slot order and the player's arena
	/// state. timestamp is in milliseconds, on the same clock as TimeData.currentGlobalTime.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCArenaList")]
	[Serializable]
	public class SCArenaList : IExtensible
	{
		public SCArenaList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<PBArenaItem> _items = new List<PBArenaItem>();
		[ProtoBuf.ProtoMember(1, Name="items", DataFormat=DataFormat.Default)]
		public List<PBArenaItem> items
		{
			get
			{
				return this._items;
			}
		}

		private int _pvpPower;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="pvpPower", DataFormat=DataFormat.TwosComplement)]
		public int pvpPower
		{
			get
			{
				return this._pvpPower;
			}
			set
			{
				this._pvpPower = value;
			}
		}

		/// <summary>
		/// When the rivals may next be refreshed; 0 or a past time means now.
		/// </summary>
		private long _timestamp;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="timestamp", DataFormat=DataFormat.TwosComplement)]
		public long timestamp
		{
			get
			{
				return this._timestamp;
			}
			set
			{
				this._timestamp = value;
			}
		}

		private int _medal;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="medal", DataFormat=DataFormat.TwosComplement)]
		public int medal
		{
			get
			{
				return this._medal;
			}
			set
			{
				this._medal = value;
			}
		}

		private int _rank;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="rank", DataFormat=DataFormat.TwosComplement)]
		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
