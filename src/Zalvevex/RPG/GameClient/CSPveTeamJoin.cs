/*
 * A protobuf-net contract with one required string, the id of the team to join, as field 1.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks to join a team dungeon team ("team.pve.join"): the team's id.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPveTeamJoin")]
	[Serializable]
	public class CSPveTeamJoin : IExtensible
	{
		public CSPveTeamJoin()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// This starts null; the team id is a string, as the player ids are in the other team
		/// requests.
		/// </summary>
		private string _id;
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

		private global::ProtoBuf.IExtension extensionObject;
	}
}
