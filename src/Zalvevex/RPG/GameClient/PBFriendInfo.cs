using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One online alliance member, identified by user id.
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

		private global::ProtoBuf.IExtension extensionObject;
	}
}
