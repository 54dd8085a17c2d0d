using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's progress through the chapters ("chapter.get.all"): the stars earned on each
	/// phase played, which ChapterGetAllHandler stores in UserData.UserPhases.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChapter")]
	[Serializable]
	public class SCChapter : IExtensible
	{
		public SCChapter()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<PBChapterInfo> _chapters = new List<PBChapterInfo>();
		[ProtoBuf.ProtoMember(1, Name="chapters", DataFormat=DataFormat.Default)]
		public List<PBChapterInfo> chapters
		{
			get
			{
				return this._chapters;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
