using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// An alliance's info. Result 1 carries info, which is the player's own alliance when its id
	/// is the player's AllianceId (an empty id after leaving); result 2 means none was found.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCAllianceInfo")]
	[Serializable]
	public class SCAllianceInfo : IExtensible
	{
		public SCAllianceInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _result;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public int result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		private PBAllianceInfo _info;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
		public PBAllianceInfo info
		{
			get
			{
				return this._info;
			}
			set
			{
				this._info = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
