using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One action result in the infos list of SCBattleAction; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBBattleActInfo")]
	[Serializable]
	public class PBBattleActInfo : IExtensible
	{
		public PBBattleActInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
