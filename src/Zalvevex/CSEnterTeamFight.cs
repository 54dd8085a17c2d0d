/*
 * A protobuf message that asks the server to start a team's battle. Its only field is the team's
 * id, sent as required field 1. Fields the contract does not know are kept in an extension object
 * that protobuf-net fills on demand.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex
{
	/// <summary>
	/// The team leader starts the team's battle ("battle.enter.team.fight"): the team's id.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSEnterTeamFight")]
	[Serializable]
	public class CSEnterTeamFight : IExtensible
	{
		public CSEnterTeamFight()
		{
		}

		/// <summary>
		/// protobuf-net calls this to store unknown fields; the object is created only when
		/// createIfMissing asks for it.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _TeamId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="TeamId", DataFormat=DataFormat.Default)]
		public string TeamId
		{
			get
			{
				return this._TeamId;
			}
			set
			{
				this._TeamId = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
