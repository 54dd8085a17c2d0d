using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to buying challenge attempts; passed on unchanged as the ChallengeBuy event payload.
	/// No caller reads its fields yet.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChallengeBuy")]
	[Serializable]
	public class SCChallengeBuy : IExtensible
	{
		public SCChallengeBuy()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
