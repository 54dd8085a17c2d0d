using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks for other players' data by user id: "player.view.infos" for the chat's unknown players,
	/// "player.view.info" for the one player whose tips are to be shown.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSViewPlayerInfo")]
	[Serializable]
	public class CSViewPlayerInfo : IExtensible
	{
		public CSViewPlayerInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<string> _userIds = new List<string>();
		[ProtoBuf.ProtoMember(1, Name="userIds", DataFormat=DataFormat.Default)]
		public List<string> userIds
		{
			get
			{
				return this._userIds;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
