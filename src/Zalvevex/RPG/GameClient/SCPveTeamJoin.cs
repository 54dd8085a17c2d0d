/*
 * Carries the joined team as optional protobuf field 1; extra wire fields survive in
 * extensionObject.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "team.pve.join": the team joined, with its players.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPveTeamJoin")]
	[Serializable]
	public class SCPveTeamJoin : IExtensible
	{
		public SCPveTeamJoin()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Null when the server leaves field 1 out, so code reading the joined team's players has
		/// to check for null first.
		/// </summary>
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
