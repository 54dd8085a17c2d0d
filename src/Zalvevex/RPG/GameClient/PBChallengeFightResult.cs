using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One challenge fight report in SCChallengeViewFightResults.results; no caller reads its
	/// fields yet, so they stay in the extension data.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBChallengeFightResult")]
	[Serializable]
	public class PBChallengeFightResult : IExtensible
	{
		public PBChallengeFightResult()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
