/*
 * Wraps one PBHeroTeam as protobuf field 1; fields the contract does not name are kept in
 * extensionObject rather than dropped, so they go back out when the message is written again.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "battlearray.edit": the lineup as the server saved it.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCHeroTeam")]
	[Serializable]
	public class SCHeroTeam : IExtensible
	{
		public SCHeroTeam()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBHeroTeam _team;
		/// <summary>
		/// Field number 1, not the name, identifies team on the wire.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="team", DataFormat=DataFormat.Default)]
		public PBHeroTeam team
		{
			get
			{
				return this._team;
			}
			set
			{
				this._team = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
