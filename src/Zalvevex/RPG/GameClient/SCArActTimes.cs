/*
 * Holds one required count plus extensionObject for fields the contract does not name.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// The player's AR activity count.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCArActTimes")]
	[Serializable]
	public class SCArActTimes : IExtensible
	{
		public SCArActTimes()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _times;
		/// <summary>
		/// Required, so a count of 0 is still written and read back as 0 rather than treated as
		/// absent.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="times", DataFormat=DataFormat.TwosComplement)]
		public int times
		{
			get
			{
				return this._times;
			}
			set
			{
				this._times = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
