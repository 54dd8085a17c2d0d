/*
 * Defines a protobuf-net message with optional ChapterId and PhaseId integers at tags 1 and 2 and
 * an optional nested PBBattleEndInfo at tag 3. None of its fields is required, so a message with
 * nothing set and no extension data encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="SCEndChapterBattleV2")]
	[Serializable]
	public class SCEndChapterBattleV2 : IExtensible
	{
		public SCEndChapterBattleV2()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int? _ChapterId;
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="ChapterId", DataFormat=DataFormat.TwosComplement)]
		public int ChapterId
		{
			get
			{
				// Returns 0 when the field was never set or was cleared; ChapterIdSpecified tells
				// those cases apart from a real 0.
				return this._ChapterId ?? 0;
			}
			set
			{
				this._ChapterId = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool ChapterIdSpecified
		{
			get
			{
				return this._ChapterId != null;
			}
			set
			{
				if (value == (this._ChapterId == null))
				{
					this._ChapterId = ((!value) ? null : new int?(this.ChapterId));
				}
			}
		}

		private bool ShouldSerializeChapterId()
		{
			return this.ChapterIdSpecified;
		}

		private void ResetChapterId()
		{
			this.ChapterIdSpecified = false;
		}

		private int? _PhaseId;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="PhaseId", DataFormat=DataFormat.TwosComplement)]
		public int PhaseId
		{
			get
			{
				return this._PhaseId ?? 0;
			}
			set
			{
				this._PhaseId = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool PhaseIdSpecified
		{
			get
			{
				return this._PhaseId != null;
			}
			set
			{
				// Changes nothing when the flag already matches. Setting PhaseIdSpecified true on
				// a field holding 7 keeps 7, while on a null field it stores 0.
				if (value == (this._PhaseId == null))
				{
					this._PhaseId = ((!value) ? null : new int?(this.PhaseId));
				}
			}
		}

		private bool ShouldSerializePhaseId()
		{
			return this.PhaseIdSpecified;
		}

		private void ResetPhaseId()
		{
			this.PhaseIdSpecified = false;
		}

		/// <summary>
		/// Skipped on encode while null. A decoded message without tag 3 leaves it null, so reading
		/// its members needs a null check.
		/// </summary>
		private PBBattleEndInfo _info;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
		public PBBattleEndInfo info
		{
			get
			{
				return this._info;
			}
			set
			{
				this._info = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
