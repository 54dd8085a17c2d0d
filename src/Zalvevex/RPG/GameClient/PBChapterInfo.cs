/*
 * Holds a phase number and its star count as two required integers for protobuf-net, under tags 1
 * and 2, and keeps any tags it doesn't map in an extension store so they survive re-encoding.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Stars earned on one phase.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBChapterInfo")]
	[Serializable]
	public class PBChapterInfo : IExtensible
	{
		public PBChapterInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _phase;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="phase", DataFormat=DataFormat.TwosComplement)]
		public int phase
		{
			get
			{
				return this._phase;
			}
			set
			{
				this._phase = value;
			}
		}

		private int _star;
		/// <summary>
		/// Required, so a star count of 0 is still written rather than left out.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="star", DataFormat=DataFormat.TwosComplement)]
		public int star
		{
			get
			{
				return this._star;
			}
			set
			{
				this._star = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
