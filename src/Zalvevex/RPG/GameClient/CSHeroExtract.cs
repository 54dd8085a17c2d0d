using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Request for a summon ("hero.extract") of the given type.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="CSHeroExtract")]
	[Serializable]
	public class CSHeroExtract : IExtensible
	{
		public CSHeroExtract()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The summon type, 1-based: the n-th "itemId;cost" entry of System row 15's Para1.
		/// </summary>
		private int _Type;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="Type", DataFormat=DataFormat.TwosComplement)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
