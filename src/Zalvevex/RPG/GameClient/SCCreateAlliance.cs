/*
 * Holds a required status code and an alliance message that may be null. protobuf-net writes the
 * code even when 0 and leaves out a null info. Unknown fields go to extensionObject.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to creating an alliance: result 1 with the new alliance's info, -1 when the name
	/// is taken.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCCreateAlliance")]
	[Serializable]
	public class SCCreateAlliance : IExtensible
	{
		public SCCreateAlliance()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _result;
		/// <summary>
		/// A negative code such as -1 takes ten bytes in this varint encoding.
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

		private PBAllianceInfo _allianceInfo;
		/// <summary>
		/// May be null; check it before use rather than relying on result alone.
		/// </summary>
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="allianceInfo", DataFormat=DataFormat.Default)]
		public PBAllianceInfo allianceInfo
		{
			get
			{
				return this._allianceInfo;
			}
			set
			{
				this._allianceInfo = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
