using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to claiming a challenge rank reward; passed on as the ChallengeRankReward event
	/// payload and not stored. No caller reads its fields yet.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChallengeRewardRank")]
	[Serializable]
	public class SCChallengeRewardRank : IExtensible
	{
		public SCChallengeRewardRank()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
