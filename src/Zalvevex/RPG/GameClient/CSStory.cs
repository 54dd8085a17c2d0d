/*
 * A protobuf-net contract with one required int, the watched story's id, as field 1.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// A story the player has watched ("chapter.add.story"): its id.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSStory")]
	[Serializable]
	public class CSStory : IExtensible
	{
		public CSStory()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// This starts at 0. Because field 1 is required, it is written even when it still holds 0,
		/// so the sender sets the id first.
		/// </summary>
		private int _story;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="story", DataFormat=DataFormat.TwosComplement)]
		public int story
		{
			get
			{
				return this._story;
			}
			set
			{
				this._story = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
