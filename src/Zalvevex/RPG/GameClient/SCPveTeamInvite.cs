using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "team.pve.invite": the invitations are sent; it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCPveTeamInvite")]
	[Serializable]
	public class SCPveTeamInvite : IExtensible
	{
		public SCPveTeamInvite()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
