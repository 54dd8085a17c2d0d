/*
 * Maps an avatar model entry for protobuf-net: a required integer model id under tag 1 and a
 * required lock flag under tag 2, both always written. Unknown tags are kept in the extension
 * store.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One avatar model and whether it is locked.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBModItem")]
	[Serializable]
	public class PBModItem : IExtensible
	{
		public PBModItem()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _modId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="modId", DataFormat=DataFormat.TwosComplement)]
		public int modId
		{
			get
			{
				return this._modId;
			}
			set
			{
				this._modId = value;
			}
		}

		private bool _lock;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="lock", DataFormat=DataFormat.Default)]
		public bool @lock
		{
			get
			{
				return this._lock;
			}
			set
			{
				this._lock = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
