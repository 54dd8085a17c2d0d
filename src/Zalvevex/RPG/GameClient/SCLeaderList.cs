using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's leader list (主将), kept whole as UserData.LordList; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCLeaderList")]
	[Serializable]
	public class SCLeaderList : IExtensible
	{
		public SCLeaderList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
