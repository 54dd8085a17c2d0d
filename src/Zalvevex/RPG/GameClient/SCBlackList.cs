using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Players blocked in the chat (op 1) or let back (op 2): the shield list takes them in or out.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCBlackList")]
	[Serializable]
	public class SCBlackList : IExtensible
	{
		public SCBlackList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _op;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="op", DataFormat=DataFormat.TwosComplement)]
		public int op
		{
			get
			{
				return this._op;
			}
			set
			{
				this._op = value;
			}
		}

		private readonly List<string> _id = new List<string>();
		[ProtoBuf.ProtoMember(2, Name="id", DataFormat=DataFormat.Default)]
		public List<string> id
		{
			get
			{
				return this._id;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
