/*
 * Defines a protobuf-net message with a single int field, status, tagged 1 and written as a plain
 * varint.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Sets the player ready in the team lobby ("team.pve.fight.ready"): status 1 ready,
	/// 0 not ready.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPveTeamFightReady")]
	[Serializable]
	public class CSPveTeamFightReady : IExtensible
	{
		public CSPveTeamFightReady()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _status;
		/// <summary>
		/// Being required, status is written even when it is 0, so a not-ready request still
		/// carries the field.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
