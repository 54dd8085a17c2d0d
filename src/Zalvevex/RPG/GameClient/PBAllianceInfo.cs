/*
 * Carries one alliance as a protobuf-net message: optional id and name under tags 1 and 2, and
 * repeated members and applies under tags 3 and 4. Absent strings read as "", and the Specified
 * flags tell a missing value from an empty one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One alliance: the player's own (AllianceData) or a search result (AllianceSearchData).
	/// An empty id means no alliance.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBAllianceInfo")]
	[Serializable]
	public class PBAllianceInfo : IExtensible
	{
		public PBAllianceInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _id;
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.Default)]
		public string id
		{
			get
			{
				return this._id ?? "";
			}
			set
			{
				this._id = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id != null;
			}
			set
			{
				// Acts only when the wanted state differs from the current one: true on an unset
				// id stores "", so an empty id gets written; false clears it to null.
				if (value == (this._id == null))
				{
					this._id = value ? this.id : null;
				}
			}
		}

		private string _name;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name ?? "";
			}
			set
			{
				this._name = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool nameSpecified
		{
			get
			{
				return this._name != null;
			}
			set
			{
				if (value == (this._name == null))
				{
					this._name = value ? this.name : null;
				}
			}
		}

		/// <summary>
		/// Read-only and never null: the serializer fills this same list, so an alliance with no
		/// members has an empty list.
		/// </summary>
		private readonly List<PBAllianceMember> _members = new List<PBAllianceMember>();
		[ProtoBuf.ProtoMember(3, Name="members", DataFormat=DataFormat.Default)]
		public List<PBAllianceMember> members
		{
			get
			{
				return this._members;
			}
		}

		/// <summary>
		/// Applications to join that wait for an answer.
		/// </summary>
		private readonly List<PBAllianceMessage> _applies = new List<PBAllianceMessage>();
		[ProtoBuf.ProtoMember(4, Name="applies", DataFormat=DataFormat.Default)]
		public List<PBAllianceMessage> applies
		{
			get
			{
				return this._applies;
			}
		}

		/// <summary>
		/// Holds fields whose tags this class does not declare, made on first need by
		/// GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
	}
}
