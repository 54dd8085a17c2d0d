/*
 * Defines a protobuf-net message with no members, so it serializes to zero bytes and only its
 * route carries meaning.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Leaves the team ("team.pve.leave"); it carries no fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSPveTeamLeave")]
	[Serializable]
	public class CSPveTeamLeave : IExtensible
	{
		public CSPveTeamLeave()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Holds any received fields that the class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
	}
}
