/*
 * Holds three required fields: a status code, a session string and an expiry held as a long. All
 * of them are written on serialization, and fields the contract does not name are kept in
 * extensionObject.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// Reply to chat.create.session: code 1 with the chat service's session and its expiry, or
	/// another code when none was issued.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="SCCreateChatSession")]
	[Serializable]
	public class SCCreateChatSession : IExtensible
	{
		public SCCreateChatSession()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _code;
		/// <summary>
		/// Only 1 means a session was issued. Read session and expire only in that case.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="code", DataFormat=DataFormat.TwosComplement)]
		public int code
		{
			get
			{
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}

		private string _session;
		/// <summary>
		/// The getter returns the stored value as is, so a message built in code without a session
		/// gives null here.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="session", DataFormat=DataFormat.Default)]
		public string session
		{
			get
			{
				return this._session;
			}
			set
			{
				this._session = value;
			}
		}

		private long _expire;
		/// <summary>
		/// Held as a long, so values past the int range, such as millisecond timestamps, fit
		/// without overflow.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="expire", DataFormat=DataFormat.TwosComplement)]
		public long expire
		{
			get
			{
				return this._expire;
			}
			set
			{
				this._expire = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
