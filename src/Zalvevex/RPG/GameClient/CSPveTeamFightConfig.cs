using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Assigns a hero to the player's team lineup or takes one out ("team.pve.fight.config");
	/// heroTeam.Op says which.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPveTeamFightConfig")]
	[Serializable]
	public class CSPveTeamFightConfig : IExtensible
	{
		public CSPveTeamFightConfig()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBHeroTeam _heroTeam;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="heroTeam", DataFormat=DataFormat.Default)]
		public PBHeroTeam heroTeam
		{
			get
			{
				return this._heroTeam;
			}
			set
			{
				this._heroTeam = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
