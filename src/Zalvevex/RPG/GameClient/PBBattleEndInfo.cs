using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Battle outcome nested in SCEndChapterBattleV2.info; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBBattleEndInfo")]
	[Serializable]
	public class PBBattleEndInfo : IExtensible
	{
		public PBBattleEndInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
