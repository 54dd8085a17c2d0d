/*
 * A protobuf-net contract holding a repeated string field 1 with the invited players' ids, so one
 * request can invite several players.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Invites players to the team ("team.pve.invite"): their ids.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPveTeamInvite")]
	[Serializable]
	public class CSPveTeamInvite : IExtensible
	{
		public CSPveTeamInvite()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// This list is created with the object and never replaced, so callers add ids to it. An
		/// empty list puts nothing on the wire.
		/// </summary>
		private readonly List<string> _ids = new List<string>();
		[ProtoBuf.ProtoMember(1, Name="ids", DataFormat=DataFormat.Default)]
		public List<string> ids
		{
			get
			{
				return this._ids;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
