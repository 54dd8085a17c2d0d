/*
 * Holds two independent required booleans. Each is always written, so a false flag reaches the
 * reader explicitly rather than by being left out. Fields the contract does not name are kept in
 * extensionObject.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Challenge ladder red-dot flags: whether a rank reward or a score reward is waiting.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChallengeTip")]
	[Serializable]
	public class SCChallengeTip : IExtensible
	{
		public SCChallengeTip()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private bool _rankReward;
		/// <summary>
		/// Separate from scoreReward: both, either or neither may be true.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="rankReward", DataFormat=DataFormat.Default)]
		public bool rankReward
		{
			get
			{
				return this._rankReward;
			}
			set
			{
				this._rankReward = value;
			}
		}

		private bool _scoreReward;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="scoreReward", DataFormat=DataFormat.Default)]
		public bool scoreReward
		{
			get
			{
				return this._scoreReward;
			}
			set
			{
				this._scoreReward = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
