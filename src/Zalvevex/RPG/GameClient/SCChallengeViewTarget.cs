using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to viewing a challenge rival; passed on as the ChallengeTarget event payload and
	/// not stored. No caller reads its fields yet.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCChallengeViewTarget")]
	[Serializable]
	public class SCChallengeViewTarget : IExtensible
	{
		public SCChallengeViewTarget()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
