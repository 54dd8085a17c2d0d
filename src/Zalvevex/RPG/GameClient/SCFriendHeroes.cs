/*
 * Holds one repeated hero message field, filled in place by protobuf-net into a readonly list that
 * starts empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The heroes that friends lend for a battle ("battle.support.hero").
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCFriendHeroes")]
	[Serializable]
	public class SCFriendHeroes : IExtensible
	{
		public SCFriendHeroes()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Never null. With no lent heroes it stays empty, and callers can only add to or clear it.
		/// </summary>
		private readonly List<PBHeroInfo> _heroes = new List<PBHeroInfo>();
		[ProtoBuf.ProtoMember(1, Name="heroes", DataFormat=DataFormat.Default)]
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
