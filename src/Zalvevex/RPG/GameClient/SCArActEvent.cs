using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "aract.event": result 1 when the player may explore, and the id of the "arevent"
	/// row whose Type picks face detection (1) or the acceleration game (2, 3).
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCArActEvent")]
	[Serializable]
	public class SCArActEvent : IExtensible
	{
		public SCArActEvent()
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

		private int _eventId;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="eventId", DataFormat=DataFormat.TwosComplement)]
		public int eventId
		{
			get
			{
				return this._eventId;
			}
			set
			{
				this._eventId = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
