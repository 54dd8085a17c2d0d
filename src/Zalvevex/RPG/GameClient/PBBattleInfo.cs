using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Battle state sent with SCBattleActionStartV2 and decoded alone by AiChangeHandler; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBBattleInfo")]
	[Serializable]
	public class PBBattleInfo : IExtensible
	{
		public PBBattleInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
