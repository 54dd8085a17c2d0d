/*
 * Holds one repeated field of fight result messages. protobuf-net appends them in place into a
 * readonly list that starts empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's challenge fight reports, in the order the server sends them.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChallengeViewFightResults")]
	[Serializable]
	public class SCChallengeViewFightResults : IExtensible
	{
		public SCChallengeViewFightResults()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Never null. Zero reports leave it empty, and entries keep their wire order.
		/// </summary>
		private readonly List<PBChallengeFightResult> _results = new List<PBChallengeFightResult>();
		[ProtoBuf.ProtoMember(1, Name="results", DataFormat=DataFormat.Default)]
		public List<PBChallengeFightResult> results
		{
			get
			{
				return this._results;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
