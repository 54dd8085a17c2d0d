using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The reply to a change of the player's name: the player's data with the new name.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChangeName")]
	[Serializable]
	public class SCChangeName : IExtensible
	{
		public SCChangeName()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBPlayerInfo _PlayerInfo;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="PlayerInfo", DataFormat=DataFormat.Default)]
		public PBPlayerInfo PlayerInfo
		{
			get
			{
				return this._PlayerInfo;
			}
			set
			{
				this._PlayerInfo = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
