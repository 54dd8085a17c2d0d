/*
 * Holds a required source int and a repeated list of target ints. protobuf-net fills the readonly
 * list in place, so the list is never null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The targets the server chose for the fighter source; the list may hold several.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChooseTargets")]
	[Serializable]
	public class SCChooseTargets : IExtensible
	{
		public SCChooseTargets()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _source;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="source", DataFormat=DataFormat.TwosComplement)]
		public int source
		{
			get
			{
				return this._source;
			}
			set
			{
				this._source = value;
			}
		}

		private readonly List<int> _targets = new List<int>();
		/// <summary>
		/// Not packed, so each target is written as its own tagged varint. An empty list writes
		/// nothing, and order is kept.
		/// </summary>
		[ProtoBuf.ProtoMember(2, Name="targets", DataFormat=DataFormat.TwosComplement)]
		public List<int> targets
		{
			get
			{
				return this._targets;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
