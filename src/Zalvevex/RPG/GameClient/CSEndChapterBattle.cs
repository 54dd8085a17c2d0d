/*
 * Models a protobuf-net message with required ChapterId, PhaseId and TeamId integers and two
 * optional fields, a bool result and a string sign. Each optional field sits in a backing field
 * that can be null. The getter substitutes a default when it is null and the setter marks it
 * present. The Specified, ShouldSerialize and Reset members let serializers skip the field unless
 * it was set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="CSEndChapterBattle")]
	[Serializable]
	public class CSEndChapterBattle : IExtensible
	{
		public CSEndChapterBattle()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _ChapterId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="ChapterId", DataFormat=DataFormat.TwosComplement)]
		public int ChapterId
		{
			get
			{
				return this._ChapterId;
			}
			set
			{
				this._ChapterId = value;
			}
		}

		private int _PhaseId;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="PhaseId", DataFormat=DataFormat.TwosComplement)]
		public int PhaseId
		{
			get
			{
				return this._PhaseId;
			}
			set
			{
				this._PhaseId = value;
			}
		}

		private int _TeamId;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="TeamId", DataFormat=DataFormat.TwosComplement)]
		public int TeamId
		{
			get
			{
				return this._TeamId;
			}
			set
			{
				this._TeamId = value;
			}
		}

		private bool? _result;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
		public bool result
		{
			get
			{
				// An unset result reads as false; only resultSpecified tells that apart from an
				// explicit false.
				return this._result ?? false;
			}
			set
			{
				this._result = new bool?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool resultSpecified
		{
			get
			{
				return this._result != null;
			}
			set
			{
				// Acts only when the flag would change. Turning it on while _result is null stores
				// the getter's current value, false. Turning it off sets _result back to null.
				if (value == (this._result == null))
				{
					this._result = ((!value) ? null : new bool?(this.result));
				}
			}
		}

		private bool ShouldSerializeresult()
		{
			return this.resultSpecified;
		}

		private void Resetresult()
		{
			this.resultSpecified = false;
		}

		private string _sign;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="sign", DataFormat=DataFormat.Default)]
		public string sign
		{
			get
			{
				return this._sign ?? string.Empty;
			}
			set
			{
				this._sign = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool signSpecified
		{
			get
			{
				return this._sign != null;
			}
			set
			{
				if (value == (this._sign == null))
				{
					// Turning signSpecified on while _sign is null stores string.Empty, so an
					// empty string is then written under tag 5.
					this._sign = ((!value) ? null : this.sign);
				}
			}
		}

		private bool ShouldSerializesign()
		{
			return this.signSpecified;
		}

		private void Resetsign()
		{
			this.signSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
