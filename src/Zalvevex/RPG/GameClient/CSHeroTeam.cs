/*
 * A protobuf-net contract wrapping one PBHeroTeam as its single required field 1. The lineup's own
 * contents are serialized by PBHeroTeam's contract, nested inside this message.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Asks to save one hero lineup; sent on "battlearray.edit".
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSHeroTeam")]
	[Serializable]
	public class CSHeroTeam : IExtensible
	{
		public CSHeroTeam()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// This starts null, and the sender sets the lineup before the message goes out.
		/// </summary>
		private PBHeroTeam _team;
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
