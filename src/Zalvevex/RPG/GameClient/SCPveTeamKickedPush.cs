using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Pushed to a player the leader put out of the team ("team.pve.kicked.push"); it carries
	/// no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPveTeamKickedPush")]
	[Serializable]
	public class SCPveTeamKickedPush : IExtensible
	{
		public SCPveTeamKickedPush()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
