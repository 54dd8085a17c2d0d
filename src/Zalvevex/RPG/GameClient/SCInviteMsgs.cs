/*
 * Repeated protobuf field 1 of PBAllianceMessage entries, with unknown fields kept in
 * extensionObject.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The alliance invitations the player has received.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCInviteMsgs")]
	[Serializable]
	public class SCInviteMsgs : IExtensible
	{
		public SCInviteMsgs()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Readonly and made up front, so invitees is never null: no invitations reads as an empty
		/// list, and protobuf-net fills it in place since there is no setter.
		/// </summary>
		private readonly List<PBAllianceMessage> _invitees = new List<PBAllianceMessage>();
		[ProtoBuf.ProtoMember(1, Name="invitees", DataFormat=DataFormat.Default)]
		public List<PBAllianceMessage> invitees
		{
			get
			{
				return this._invitees;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
