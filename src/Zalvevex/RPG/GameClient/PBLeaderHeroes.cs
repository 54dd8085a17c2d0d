/*
 * Pairs an optional leader card with a repeated list of hero cards for protobuf-net. Unknown tags
 * are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The leader card and the hero cards of a player viewed in the arena.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBLeaderHeroes")]
	[Serializable]
	public class PBLeaderHeroes : IExtensible
	{
		public PBLeaderHeroes()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBHeroInfo _leader;
		/// <summary>
		/// A null leader writes no tag 1 and decodes as null, so callers must check for it before
		/// reading the card.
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

		/// <summary>
		/// Readonly and created with the object, so heroes is never null, only empty.
		/// </summary>
		private readonly List<PBHeroInfo> _heroes = new List<PBHeroInfo>();
		[ProtoBuf.ProtoMember(2, Name="heroes", DataFormat=DataFormat.Default)]
		public List<PBHeroInfo> heroes
		{
			get
			{
				return this._heroes;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
