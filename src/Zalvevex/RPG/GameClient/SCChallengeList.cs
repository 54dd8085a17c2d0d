using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's challenge ladder state. lockStart and lockEnd bound the settlement window,
	/// on the same clock as TimeData.currentGlobalTime; no challenge fight starts inside it.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChallengeList")]
	[Serializable]
	public class SCChallengeList : IExtensible
	{
		public SCChallengeList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _currentRank;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="currentRank", DataFormat=DataFormat.TwosComplement)]
		public int currentRank
		{
			get
			{
				return this._currentRank;
			}
			set
			{
				this._currentRank = value;
			}
		}

		private long _lockStart;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="lockStart", DataFormat=DataFormat.TwosComplement)]
		public long lockStart
		{
			get
			{
				return this._lockStart;
			}
			set
			{
				this._lockStart = value;
			}
		}

		private long _lockEnd;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="lockEnd", DataFormat=DataFormat.TwosComplement)]
		public long lockEnd
		{
			get
			{
				return this._lockEnd;
			}
			set
			{
				this._lockEnd = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
