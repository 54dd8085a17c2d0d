/*
 * Push holding one PBAllianceMessage, the application, as optional protobuf field 1.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Push: someone applied to join the player's alliance.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCNoticeApply")]
	[Serializable]
	public class SCNoticeApply : IExtensible
	{
		public SCNoticeApply()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Optional with a null default: a push without field 1 leaves apply null, so readers must
		/// check it before use.
		/// </summary>
		private PBAllianceMessage _apply;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="apply", DataFormat=DataFormat.Default)]
		public PBAllianceMessage apply
		{
			get
			{
				return this._apply;
			}
			set
			{
				this._apply = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
