/*
 * Maps a lineup message for protobuf-net with two required integers and a repeated list of
 * HeroTeam entries. Unknown tags are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One hero lineup: its type, an edit operation (1 assign, 2 unassign) and the hero slots.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBHeroTeam")]
	[Serializable]
	public class PBHeroTeam : IExtensible
	{
		public PBHeroTeam()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _type;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		private int _Op;
		/// <summary>
		/// Unlike the Op fields of the item, hero and equip messages, this one is required and not
		/// nullable. A 0 is always written, and there is no OpSpecified to test.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="Op", DataFormat=DataFormat.TwosComplement)]
		public int Op
		{
			get
			{
				return this._Op;
			}
			set
			{
				this._Op = value;
			}
		}

		/// <summary>
		/// Readonly, so Team is never null. Decoded entries are appended to it.
		/// </summary>
		private readonly List<HeroTeam> _Team = new List<HeroTeam>();
		[ProtoBuf.ProtoMember(3, Name="Team", DataFormat=DataFormat.Default)]
		public List<HeroTeam> Team
		{
			get
			{
				return this._Team;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
