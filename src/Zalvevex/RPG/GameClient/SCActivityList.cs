using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The activities list. ActivityHandler passes the whole message on as the payload of
	/// ActivityListResponse; no field of it is read in the client's scripts.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCActivityList")]
	[Serializable]
	public class SCActivityList : IExtensible
	{
		public SCActivityList()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
