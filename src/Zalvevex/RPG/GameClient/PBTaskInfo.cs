/*
 * Carries one task as a protobuf-net message whose three fields are all required and kept in plain
 * fields, so none has a presence flag or a default fallback.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One task: its id, progress text and status.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBTaskInfo")]
	[Serializable]
	public class PBTaskInfo : IExtensible
	{
		public PBTaskInfo()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _taskId;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="taskId", DataFormat=DataFormat.TwosComplement)]
		public int taskId
		{
			get
			{
				return this._taskId;
			}
			set
			{
				this._taskId = value;
			}
		}

		/// <summary>
		/// Progress is text, not a number, and reads null on a fresh instance because the getter
		/// has no empty-string fallback.
		/// </summary>
		private string _progress;
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="progress", DataFormat=DataFormat.Default)]
		public string progress
		{
			get
			{
				return this._progress;
			}
			set
			{
				this._progress = value;
			}
		}

		/// <summary>
		/// status is a plain int that holds 0 until it is set or decoded.
		/// </summary>
		private int _status;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
