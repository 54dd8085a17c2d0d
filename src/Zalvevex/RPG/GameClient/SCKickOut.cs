/*
 * Carries one int as protobuf field 1, with unknown fields held in extensionObject.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to removing a member from the alliance; 1 is success.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCKickOut")]
	[Serializable]
	public class SCKickOut : IExtensible
	{
		public SCKickOut()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _result;
		/// <summary>
		/// IsRequired writes result even when 0, so a zero is sent rather than left out;
		/// TwosComplement is a plain varint, so a negative code takes ten bytes.
		/// </summary>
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

		private global::ProtoBuf.IExtension extensionObject;
	}
}
