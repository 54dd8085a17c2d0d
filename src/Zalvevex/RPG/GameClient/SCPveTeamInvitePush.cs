/*
 * Two-field push: id, the inviter, is a required string in field 1 and teamInfo an optional
 * PBPveTeamInfo in field 2; unknown fields are kept in extensionObject.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Pushed to an invited player ("team.pve.invite.push"): the inviter's id and the team.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPveTeamInvitePush")]
	[Serializable]
	public class SCPveTeamInvitePush : IExtensible
	{
		public SCPveTeamInvitePush()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _id;
		/// <summary>
		/// Strings are sent as length-prefixed UTF-8.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.Default)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		private PBPveTeamInfo _teamInfo;
		/// <summary>
		/// May be null when field 2 is missing from the push, as DefaultValue(null) marks.
		/// </summary>
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="teamInfo", DataFormat=DataFormat.Default)]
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
