/*
 * Holds the requested players' data as repeated PBPlayerInfo entries in protobuf field 1, with
 * unknown fields kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The reply to "player.view.infos": the data of the players asked for.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCViewPlayerInfos")]
	[Serializable]
	public class SCViewPlayerInfos : IExtensible
	{
		public SCViewPlayerInfos()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Never null: a reply naming no players decodes to an empty list, and entries are appended
		/// in wire order.
		/// </summary>
		private readonly List<PBPlayerInfo> _players = new List<PBPlayerInfo>();
		[ProtoBuf.ProtoMember(1, Name="players", DataFormat=DataFormat.Default)]
		public List<PBPlayerInfo> players
		{
			get
			{
				return this._players;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
