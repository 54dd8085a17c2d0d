/*
 * Wraps one optional hero message. Unknown fields are kept in extensionObject.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to a leader change: the player's new leader card.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChangeLeader")]
	[Serializable]
	public class SCChangeLeader : IExtensible
	{
		public SCChangeLeader()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBHeroInfo _leader;
		/// <summary>
		/// Null when the reply carries no leader, and DefaultValue(null) keeps a null off the wire,
		/// so check it before reading.
		/// </summary>
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="leader", DataFormat=DataFormat.Default)]
		public PBHeroInfo leader
		{
			get
			{
				return this._leader;
			}
			set
			{
				this._leader = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
