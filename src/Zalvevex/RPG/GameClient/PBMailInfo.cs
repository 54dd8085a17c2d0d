/*
 * Maps the mail message for protobuf-net. Only mailId is required; every other scalar is optional
 * and pairs its backing field with a Specified flag, so a sender can tell a missing field from an
 * empty string or zero. String getters turn null into "", int getters turn null into 0, and the
 * paramers list is never null. Unknown tags stay in the extension store, so a decoded mail can be
 * re-encoded intact.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One mail: id, sender, texts, rewards, type, priority, status, parameters and times as text.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBMailInfo")]
	[Serializable]
	public class PBMailInfo : IExtensible
	{
		public PBMailInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _mailId;
		/// <summary>
		/// Required and read without a null guard, so on a new instance this returns null, unlike
		/// the other text fields.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="mailId", DataFormat=DataFormat.Default)]
		public string mailId
		{
			get
			{
				return this._mailId;
			}
			set
			{
				this._mailId = value;
			}
		}

		private string _senderId;
		[ProtoBuf.ProtoMember(2, IsRequired=false, Name="senderId", DataFormat=DataFormat.Default)]
		public string senderId
		{
			get
			{
				// The coalescing getter hides absence: a missing sender id and an empty one that
				// was sent both read as "". senderIdSpecified is the only way to tell them apart.
				return this._senderId ?? "";
			}
			set
			{
				this._senderId = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool senderIdSpecified
		{
			get
			{
				return this._senderId != null;
			}
			set
			{
				// Only a change of state acts. Turning the flag on for a null field stores
				// this.senderId, which is "" at that point, so the field is then written as an
				// empty string. Turning it off sets null, so the tag is dropped. Repeating the
				// current state changes nothing.
				if (value == (this._senderId == null))
				{
					this._senderId = value ? this.senderId : null;
				}
			}
		}

		private string _sender;
		[ProtoBuf.ProtoMember(3, IsRequired=false, Name="sender", DataFormat=DataFormat.Default)]
		public string sender
		{
			get
			{
				return this._sender ?? "";
			}
			set
			{
				// Assigning null here has the same effect as setting senderSpecified to false.
				this._sender = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool senderSpecified
		{
			get
			{
				return this._sender != null;
			}
			set
			{
				if (value == (this._sender == null))
				{
					this._sender = value ? this.sender : null;
				}
			}
		}

		private string _title;
		[ProtoBuf.ProtoMember(4, IsRequired=false, Name="title", DataFormat=DataFormat.Default)]
		public string title
		{
			get
			{
				return this._title ?? "";
			}
			set
			{
				this._title = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool titleSpecified
		{
			get
			{
				return this._title != null;
			}
			set
			{
				if (value == (this._title == null))
				{
					this._title = value ? this.title : null;
				}
			}
		}

		private string _content;
		[ProtoBuf.ProtoMember(5, IsRequired=false, Name="content", DataFormat=DataFormat.Default)]
		public string content
		{
			get
			{
				return this._content ?? "";
			}
			set
			{
				this._content = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool contentSpecified
		{
			get
			{
				return this._content != null;
			}
			set
			{
				if (value == (this._content == null))
				{
					this._content = value ? this.content : null;
				}
			}
		}

		private string _rewards;
		[ProtoBuf.ProtoMember(6, IsRequired=false, Name="rewards", DataFormat=DataFormat.Default)]
		public string rewards
		{
			get
			{
				return this._rewards ?? "";
			}
			set
			{
				this._rewards = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool rewardsSpecified
		{
			get
			{
				return this._rewards != null;
			}
			set
			{
				if (value == (this._rewards == null))
				{
					this._rewards = value ? this.rewards : null;
				}
			}
		}

		private int? _type;
		/// <summary>
		/// An absent type reads as 0; typeSpecified tells it apart from a type of 0 that was sent.
		/// </summary>
		[ProtoBuf.ProtoMember(7, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type ?? default(int);
			}
			set
			{
				this._type = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool typeSpecified
		{
			get
			{
				return this._type != null;
			}
			set
			{
				if (value == (this._type == null))
				{
					this._type = value ? new int?(this.type) : null;
				}
			}
		}

		private int? _priority;
		[ProtoBuf.ProtoMember(8, IsRequired=false, Name="priority", DataFormat=DataFormat.TwosComplement)]
		public int priority
		{
			get
			{
				return this._priority ?? default(int);
			}
			set
			{
				this._priority = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool prioritySpecified
		{
			get
			{
				return this._priority != null;
			}
			set
			{
				if (value == (this._priority == null))
				{
					// The same toggle as the string flags, except that turning it on stores 0
					// instead of "".
					this._priority = value ? new int?(this.priority) : null;
				}
			}
		}

		private int? _status;
		/// <summary>
		/// When a status of 0 is sent explicitly, the setter fills the nullable on decode, so
		/// statusSpecified stays true after the round trip.
		/// </summary>
		[ProtoBuf.ProtoMember(9, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
		public int status
		{
			get
			{
				return this._status ?? default(int);
			}
			set
			{
				this._status = new int?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool statusSpecified
		{
			get
			{
				return this._status != null;
			}
			set
			{
				if (value == (this._status == null))
				{
					this._status = value ? new int?(this.status) : null;
				}
			}
		}

		private readonly List<string> _paramers = new List<string>();
		/// <summary>
		/// Repeated strings, appended to this existing list on decode. An empty list writes
		/// nothing.
		/// </summary>
		[ProtoBuf.ProtoMember(10, Name="paramers", DataFormat=DataFormat.Default)]
		public List<string> paramers
		{
			get
			{
				return this._paramers;
			}
		}

		private string _recvTime;
		/// <summary>
		/// recvTime and expiredTime are carried as text, not numbers, and no parsing happens in
		/// this class. A missing value reads as "", which any parser must handle.
		/// </summary>
		[ProtoBuf.ProtoMember(11, IsRequired=false, Name="recvTime", DataFormat=DataFormat.Default)]
		public string recvTime
		{
			get
			{
				return this._recvTime ?? "";
			}
			set
			{
				this._recvTime = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool recvTimeSpecified
		{
			get
			{
				return this._recvTime != null;
			}
			set
			{
				if (value == (this._recvTime == null))
				{
					this._recvTime = value ? this.recvTime : null;
				}
			}
		}

		private string _expiredTime;
		[ProtoBuf.ProtoMember(12, IsRequired=false, Name="expiredTime", DataFormat=DataFormat.Default)]
		public string expiredTime
		{
			get
			{
				return this._expiredTime ?? "";
			}
			set
			{
				this._expiredTime = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool expiredTimeSpecified
		{
			get
			{
				return this._expiredTime != null;
			}
			set
			{
				if (value == (this._expiredTime == null))
				{
					this._expiredTime = value ? this.expiredTime : null;
				}
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
