/*
 * Lists avatars as repeated PBModItem entries in protobuf field 1; deserializing appends to the
 * list in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The reply to "player.mod.list": every avatar the player has, locked or not.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCModList")]
	[Serializable]
	public class SCModList : IExtensible
	{
		public SCModList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Created once and never reassigned: a reply with no mods gives an empty list, not null,
		/// and merging a second reply into the same object adds to it.
		/// </summary>
		private readonly List<PBModItem> _mods = new List<PBModItem>();
		[ProtoBuf.ProtoMember(1, Name="mods", DataFormat=DataFormat.Default)]
		public List<PBModItem> mods
		{
			get
			{
				return this._mods;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
