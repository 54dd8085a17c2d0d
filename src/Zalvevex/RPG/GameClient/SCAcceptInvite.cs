using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to answering an alliance invitation: result 1 done (accept tells accepted or
	/// declined), -1 the alliance was disbanded, -2 shown with the accepted tip.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCAcceptInvite")]
	[Serializable]
	public class SCAcceptInvite : IExtensible
	{
		public SCAcceptInvite()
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

		private bool _accept;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="accept", DataFormat=DataFormat.Default)]
		public bool accept
		{
			get
			{
				return this._accept;
			}
			set
			{
				this._accept = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
