using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One damage entry in the Resumes and Damages lists of the battle replies; no caller reads its fields.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBDamage")]
	[Serializable]
	public class PBDamage : IExtensible
	{
		public PBDamage()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
