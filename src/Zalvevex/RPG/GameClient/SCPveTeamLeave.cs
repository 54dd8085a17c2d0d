using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "team.pve.leave": the player is out of the team; it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPveTeamLeave")]
	[Serializable]
	public class SCPveTeamLeave : IExtensible
	{
		public SCPveTeamLeave()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
