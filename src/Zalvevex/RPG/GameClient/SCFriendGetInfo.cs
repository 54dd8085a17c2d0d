/*
 * Holds one repeated friend message field. protobuf-net appends into a readonly list created
 * empty, so the list is never null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to friend.get.online.info: the alliance members who are online.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCFriendGetInfo")]
	[Serializable]
	public class SCFriendGetInfo : IExtensible
	{
		public SCFriendGetInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Empty when no alliance member is online. Entries keep their wire order.
		/// </summary>
		private readonly List<PBFriendInfo> _allianceOnlineMembers = new List<PBFriendInfo>();
		[ProtoBuf.ProtoMember(1, Name="allianceOnlineMembers", DataFormat=DataFormat.Default)]
		public List<PBFriendInfo> allianceOnlineMembers
		{
			get
			{
				return this._allianceOnlineMembers;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
