/*
 * A protobuf-net contract for the chapter battle entry request. Its four int fields, numbered 1 to
 * 4, are always written, while field 5 is written only once something has set it. The properties
 * localSpecified, ShouldSerializelocal and Resetlocal all work through one nullable backing field,
 * where null means absent on the wire and any value means present.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Request to enter one stage of a chapter's phase ("battle.enter.phase"). SectionId is the
	/// zero-based stage; local is sent only when the battle is worked out on this client.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSEnterChapterBattle")]
	[Serializable]
	public class CSEnterChapterBattle : IExtensible
	{
		public CSEnterChapterBattle()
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

		private int _SectionId;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="SectionId", DataFormat=DataFormat.TwosComplement)]
		public int SectionId
		{
			get
			{
				return this._SectionId;
			}
			set
			{
				this._SectionId = value;
			}
		}

		private int _TeamId;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="TeamId", DataFormat=DataFormat.TwosComplement)]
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

		/// <summary>
		/// Null means unset, and the getter then reports false, so reading local alone can't tell
		/// an unset field from one set to false.
		/// </summary>
		private bool? _local;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="local", DataFormat=DataFormat.Default)]
		public bool local
		{
			get
			{
				return this._local ?? default(bool);
			}
			set
			{
				this._local = new bool?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool localSpecified
		{
			get
			{
				return this._local != null;
			}
			set
			{
				// This acts only when the request differs from the current state: true on an unset
				// field stores the current value, which is false, and false on a set field clears
				// it; any other case leaves the field as it is.
				if (value == (this._local == null))
				{
					this._local = value ? new bool?(this.local) : null;
				}
			}
		}

		private bool ShouldSerializelocal()
		{
			return this.localSpecified;
		}

		private void Resetlocal()
		{
			this.localSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
