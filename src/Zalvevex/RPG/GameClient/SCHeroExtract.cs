using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to a summon: the hero it gave and the changes to the player's data (the items spent).
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCHeroExtract")]
	[Serializable]
	public class SCHeroExtract : IExtensible
	{
		public SCHeroExtract()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The summoned hero, added to the player's heroes.
		/// </summary>
		private PBHeroInfo _hero;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="hero", DataFormat=DataFormat.Default)]
		public PBHeroInfo hero
		{
			get
			{
				return this._hero;
			}
			set
			{
				this._hero = value;
			}
		}

		/// <summary>
		/// The player's data that changed, with Op set on each entry (1 added or updated, 2
		/// removed), as a push carries it; UserId must be set, as a push always sets it.
		/// </summary>
		private PBPlayerInfo _playerInfo;
		[DefaultValue(null)]
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="playerInfo", DataFormat=DataFormat.Default)]
		public PBPlayerInfo playerInfo
		{
			get
			{
				return this._playerInfo;
			}
			set
			{
				this._playerInfo = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
