/*
 * Carries one battle side as a protobuf-net message: required id, crystal and crystalProgress
 * under tags 1 to 3, and a repeated heroes list under tag 4. The required fields are written even
 * at their default, so a crystal of 0 is still sent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One side in battle: team id, crystal pool, crystal progress and heroes.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBBattleTeam")]
	[Serializable]
	public class PBBattleTeam : IExtensible
	{
		public PBBattleTeam()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _id;
		/// <summary>
		/// Reads null until set or decoded, with no "" fallback.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.Default)]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		private int _crystal;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="crystal", DataFormat=DataFormat.TwosComplement)]
		public int crystal
		{
			get
			{
				return this._crystal;
			}
			set
			{
				this._crystal = value;
			}
		}

		private int _crystalProgress;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="crystalProgress", DataFormat=DataFormat.TwosComplement)]
		public int crystalProgress
		{
			get
			{
				return this._crystalProgress;
			}
			set
			{
				this._crystalProgress = value;
			}
		}

		/// <summary>
		/// Read-only and never null; decoding appends to this same list, so the heroes keep the
		/// order they have in the message.
		/// </summary>
		private readonly List<PBBattleHero> _heroes = new List<PBBattleHero>();
		[ProtoBuf.ProtoMember(4, Name="heroes", DataFormat=DataFormat.Default)]
		public List<PBBattleHero> heroes
		{
			get
			{
				return this._heroes;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
