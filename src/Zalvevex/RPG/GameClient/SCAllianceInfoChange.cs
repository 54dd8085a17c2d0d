/*
 * Wire message with two optional parts for protobuf-net: a name whose presence is tracked by a
 * null backing field, and a repeated members list that protobuf-net fills in place. Fields it does
 * not know are kept in extensionObject and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Push with the parts of the player's alliance that changed: a name, when specified, and
	/// the members, when the list is not empty.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCAllianceInfoChange")]
	[Serializable]
	public class SCAllianceInfoChange : IExtensible
	{
		public SCAllianceInfoChange()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _name;
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				// An absent name reads as an empty string, so use nameSpecified to tell an absent
				// name from an empty one.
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
				// Acts only when asked to flip the state. If the name is unset, setting true
				// stores "" through the getter. If it is "A", setting false clears it to null.
				// Otherwise nothing changes.
				if (value == (this._name == null))
				{
					this._name = value ? this.name : null;
				}
			}
		}

		private readonly List<PBAllianceMember> _members = new List<PBAllianceMember>();
		[ProtoBuf.ProtoMember(2, Name="members", DataFormat=DataFormat.Default)]
		public List<PBAllianceMember> members
		{
			get
			{
				return this._members;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
