using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The leader puts a player out of the team ("team.pve.kick"): the player's id.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPveTeamKick")]
	[Serializable]
	public class CSPveTeamKick : IExtensible
	{
		public CSPveTeamKick()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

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
