using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to claiming a challenge score reward; passed on as the ChallengeScoreReward event
	/// payload and not stored. No caller reads its fields yet.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChallengeRewardScore")]
	[Serializable]
	public class SCChallengeRewardScore : IExtensible
	{
		public SCChallengeRewardScore()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
