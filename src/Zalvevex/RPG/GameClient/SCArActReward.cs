/*
 * Pairs a required status code with a repeated list of item messages. The list is created empty
 * and filled by protobuf-net during deserialization, so it is never null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The reward of an AR exploration: result 1 and the items, shown in the rewards window.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCArActReward")]
	[Serializable]
	public class SCArActReward : IExtensible
	{
		public SCArActReward()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _result;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public int result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		/// <summary>
		/// Read-only: a reply with no items leaves this list empty rather than null, and the items
		/// stay in wire order.
		/// </summary>
		private readonly List<PBItemInfo> _reward = new List<PBItemInfo>();
		[ProtoBuf.ProtoMember(2, Name="reward", DataFormat=DataFormat.Default)]
		public List<PBItemInfo> reward
		{
			get
			{
				return this._reward;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
