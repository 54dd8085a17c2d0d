using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to an activity reward claim: the player's changed values, pushed into the user data
	/// before ActivityRewardResponse fires.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCActivityReward")]
	[Serializable]
	public class SCActivityReward : IExtensible
	{
		public SCActivityReward()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBPlayerInfo _playerInfo;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="playerInfo", DataFormat=DataFormat.Default)]
		public PBPlayerInfo playerInfo
		{
			get
			{
				return this._playerInfo;
			}
			set
			{
				this._playerInfo = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
