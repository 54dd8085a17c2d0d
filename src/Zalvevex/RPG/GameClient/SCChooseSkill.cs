/*
 * Holds two required ints, skillId at tag 1 and source at tag 2. Both are written even when 0, and
 * fields the contract does not name are kept in extensionObject.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to "battle.choose.skill": the skill the server accepted for the fighter source.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChooseSkill")]
	[Serializable]
	public class SCChooseSkill : IExtensible
	{
		public SCChooseSkill()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _skillId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="skillId", DataFormat=DataFormat.TwosComplement)]
		public int skillId
		{
			get
			{
				return this._skillId;
			}
			set
			{
				this._skillId = value;
			}
		}

		private int _source;
		/// <summary>
		/// The tag number, not the property name, identifies this field on the wire. Renaming the
		/// property is harmless, but changing tag 2 breaks reading of existing data.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="source", DataFormat=DataFormat.TwosComplement)]
		public int source
		{
			get
			{
				return this._source;
			}
			set
			{
				this._source = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
