using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Pushed to the players of a team when it changes ("team.pve.update.push"): a player
	/// joined, left or was put out, got ready, or changed the heroes assigned.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPveTeamUpdatePush")]
	[Serializable]
	public class SCPveTeamUpdatePush : IExtensible
	{
		public SCPveTeamUpdatePush()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBPveTeamInfo _teamInfo;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="teamInfo", DataFormat=DataFormat.Default)]
		public PBPveTeamInfo teamInfo
		{
			get
			{
				return this._teamInfo;
			}
			set
			{
				this._teamInfo = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
