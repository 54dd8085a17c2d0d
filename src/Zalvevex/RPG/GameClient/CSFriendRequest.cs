/*
 * A protobuf-net contract holding two required strings: the target player's id as field 1 and the
 * request text as field 2. Both start null, and the sender sets them before the message is
 * serialized.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// A friend request ("friend.request"): the player asked and the message typed with it.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSFriendRequest")]
	[Serializable]
	public class CSFriendRequest : IExtensible
	{
		public CSFriendRequest()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Field 1 is the id of the player the request goes to, held as a string rather than a
		/// number.
		/// </summary>
		private string _friendId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="friendId", DataFormat=DataFormat.Default)]
		public string friendId
		{
			get
			{
				return this._friendId;
			}
			set
			{
				this._friendId = value;
			}
		}

		private string _applyInfo;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="applyInfo", DataFormat=DataFormat.Default)]
		public string applyInfo
		{
			get
			{
				return this._applyInfo;
			}
			set
			{
				this._applyInfo = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
