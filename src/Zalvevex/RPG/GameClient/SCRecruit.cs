/*
 * Two required ints: result in field 1 and cdTime in field 2, both written even when 0.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to an alliance recruit call: 1 sent, 2 still cooling down for cdTime.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCRecruit")]
	[Serializable]
	public class SCRecruit : IExtensible
	{
		public SCRecruit()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _result;
		/// <summary>
		/// A plain varint, so codes 1 and 2 each take one byte.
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

		private int _cdTime;
		/// <summary>
		/// Read together with result, as it matters for result 2, the cooldown case; required, so a
		/// 0 is still sent for result 1.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="cdTime", DataFormat=DataFormat.TwosComplement)]
		public int cdTime
		{
			get
			{
				return this._cdTime;
			}
			set
			{
				this._cdTime = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
