/*
 * Holds one repeated alliance field. Its readonly list starts empty and protobuf-net adds to it
 * during deserialization, so the list is never null and a search with no hits gives zero entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Alliance search results.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCAllianceList")]
	[Serializable]
	public class SCAllianceList : IExtensible
	{
		public SCAllianceList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Has no setter, so callers add to or clear this one instance.
		/// </summary>
		private readonly List<PBAllianceInfo> _list = new List<PBAllianceInfo>();
		[ProtoBuf.ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<PBAllianceInfo> list
		{
			get
			{
				return this._list;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
