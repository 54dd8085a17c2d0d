/*
 * Models a protobuf-net message with a required bool win and an optional PBHeroInfo Leader. It
 * also holds optional ChapterId and PhaseId integers and repeated lists of heroes, items and
 * first-pass items. The optional integers are written only after being set, while Leader is
 * skipped whenever it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	[ProtoBuf.ProtoContract(Name="SCEndChapterBattle")]
	[Serializable]
	public class SCEndChapterBattle : IExtensible
	{
		public SCEndChapterBattle()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required, so win is encoded even when false.
		/// </summary>
		private bool _win;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="win", DataFormat=DataFormat.Default)]
		public bool win
		{
			get
			{
				return this._win;
			}
			set
			{
				this._win = value;
			}
		}

		/// <summary>
		/// Declared before Leader but carries tag 3. protobuf-net orders fields by tag, so
		/// declaration order has no effect on the wire; only the tag numbers must stay fixed.
		/// </summary>
		private readonly List<PBHeroInfo> _Heros = new List<PBHeroInfo>();
		[ProtoBuf.ProtoMember(3, Name="Heros", DataFormat=DataFormat.Default)]
		public List<PBHeroInfo> Heros
		{
			get
			{
				return this._Heros;
			}
		}

		private PBHeroInfo _Leader;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="Leader", DataFormat=DataFormat.Default)]
		public PBHeroInfo Leader
		{
			get
			{
				return this._Leader;
			}
			set
			{
				this._Leader = value;
			}
		}

		private int? _ChapterId;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="ChapterId", DataFormat=DataFormat.TwosComplement)]
		public int ChapterId
		{
			get
			{
				// Unset reads as 0, so a ChapterId of 0 can be told apart from absence only
				// through ChapterIdSpecified.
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
				// Example: with _ChapterId null, setting ChapterIdSpecified to true stores 0 and
				// tag 4 is then written. Setting it to false while 5 is held drops the 5.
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
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="PhaseId", DataFormat=DataFormat.TwosComplement)]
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

		private readonly List<PBItemInfo> _Items = new List<PBItemInfo>();
		[ProtoBuf.ProtoMember(6, Name="Items", DataFormat=DataFormat.Default)]
		public List<PBItemInfo> Items
		{
			get
			{
				return this._Items;
			}
		}

		/// <summary>
		/// A separate list from Items, under tag 7; the two lists share no entries.
		/// </summary>
		private readonly List<PBItemInfo> _FirstPassItems = new List<PBItemInfo>();
		[ProtoBuf.ProtoMember(7, Name="FirstPassItems", DataFormat=DataFormat.Default)]
		public List<PBItemInfo> FirstPassItems
		{
			get
			{
				return this._FirstPassItems;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
