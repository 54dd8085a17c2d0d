/*
 * Declares protobuf-net message contracts that are encoded by field number, most of them pairs
 * named with a CS or SC prefix and a shared suffix. Every class implements IExtensible and keeps a
 * lazily created extension object, so fields the contract does not declare can survive a read and
 * write. Optional scalar fields follow one pattern: a nullable backing field, a getter that falls
 * back to the type default, a …Specified flag, and private ShouldSerialize…/Reset… methods that
 * protobuf-net finds by name. Repeated fields are read-only lists that the serializer fills in
 * place, and several request classes have no fields at all.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Has no members, so unless extension data was captured it encodes to zero bytes. The message
    /// type itself has to carry the meaning.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CSTaskList")]
    public class CSTaskList : IExtensible
    {
        /// <summary>
        /// Holds wire fields that match no ProtoMember on this class, so they can be written out
        /// again unchanged. It stays null until protobuf-net calls GetExtensionObject with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the store on first demand and writes it
        /// back through the ref.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCTaskList")]
    public class SCTaskList : IExtensible
    {
        /// <summary>
        /// Readonly and exposed through a getter only, so protobuf-net adds decoded items to this
        /// same instance instead of replacing it. Deserializing into a reused object therefore
        /// appends to whatever the list already holds.
        /// </summary>
        private readonly List<PBTaskInfo> _tasks = new List<PBTaskInfo>();

        /// <summary>
        /// Each PBTaskInfo is written as its own length-delimited entry under tag 1. An empty list
        /// writes nothing, so a receiver cannot tell an empty list from a missing field.
        /// </summary>
        [ProtoMember(1, Name = @"tasks", DataFormat = DataFormat.Default)]
        public List<PBTaskInfo> tasks
        {
            get { return _tasks; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSTakeTaskReward")]
    public class CSTakeTaskReward : IExtensible
    {
        private int _taskId;

        /// <summary>
        /// IsRequired true makes protobuf-net write tag 1 even when taskId is 0. The request
        /// therefore always carries an explicit id.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCTakeTaskReward")]
    public class SCTakeTaskReward : IExtensible
    {
        private int _result;

        /// <summary>
        /// Kept nullable so that "never set" stays distinct from a set value of 0. Only this
        /// backing field records presence.
        /// </summary>
        private int? _taskId;

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            // When nothing was set or decoded, _taskId is null and the getter returns 0. Code
            // reading the value must check taskIdSpecified to tell absence from a real 0.
            get { return _taskId ?? default(int); }
            set { _taskId = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            // Derives presence from the backing field alone, so assigning any value through the
            // taskId setter, 0 included, makes this true.
            get { return _taskId != null; }
            set
            {
                // Acts only when the requested state differs from the current one. Example:
                // _taskId null, set true, then true == true, so _taskId becomes this.taskId, which
                // is 0. With _taskId 5, set true, then true == false, so 5 is kept. Setting false
                // while 5 is stored clears it to null.
                if (value == (_taskId == null))
                    _taskId = value ? this.taskId : (int?) null;
            }
        }

        /// <summary>
        /// protobuf-net finds this by its ShouldSerialize prefix and skips field 2 when it returns
        /// false. That is how an unset taskId is left off the wire entirely.
        /// </summary>
        private bool ShouldSerializetaskId()
        {
            return taskIdSpecified;
        }

        /// <summary>
        /// Called by the serializer through the Reset naming convention to return the member to its
        /// unset state. It goes through the flag's setter, so the backing field ends up null.
        /// </summary>
        private void ResettaskId()
        {
            taskIdSpecified = false;
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSTeachTaskList")]
    public class CSTeachTaskList : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCTeachTaskInfo")]
    public class SCTeachTaskInfo : IExtensible
    {
        /// <summary>
        /// Same append-in-place behaviour as the task list in SCTaskList.
        /// </summary>
        private readonly List<PBTaskInfo> _tasks = new List<PBTaskInfo>();

        [ProtoMember(1, Name = @"tasks", DataFormat = DataFormat.Default)]
        public List<PBTaskInfo> tasks
        {
            get { return _tasks; }
        }

        /// <summary>
        /// Nothing in this class ties the length of this list to the tasks list. Each is encoded
        /// and decoded on its own.
        /// </summary>
        private readonly List<int> _completion = new List<int>();

        /// <summary>
        /// TwosComplement writes each int as a plain varint. A negative entry takes ten bytes.
        /// IsPacked is not set, so every element is written with its own tag.
        /// </summary>
        [ProtoMember(2, Name = @"completion", DataFormat = DataFormat.TwosComplement)]
        public List<int> completion
        {
            get { return _completion; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSTeachTaskAccept")]
    public class CSTeachTaskAccept : IExtensible
    {
        private int _taskId;

        [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCTeachTaskAccept")]
    public class SCTeachTaskAccept : IExtensible
    {
        private int _result;

        /// <summary>
        /// Plain int with IsRequired true, unlike SCTakeTaskReward. Here taskId is always written
        /// and has no presence flag.
        /// </summary>
        private int _taskId;

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSTakeTeachTaskReward")]
    public class CSTakeTeachTaskReward : IExtensible
    {
        private int _taskId;

        [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCTakeTeachTaskReward")]
    public class SCTakeTeachTaskReward : IExtensible
    {
        private int _result;

        /// <summary>
        /// Uses the same nullable-with-flag layout as SCTakeTaskReward. The same rules hold: field
        /// 2 is omitted until taskId is assigned or taskIdSpecified is set to true.
        /// </summary>
        private int? _taskId;

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId ?? default(int); }
            set { _taskId = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            set
            {
                // When set to true on an unset value, this stores 0 and field 2 will then be
                // written. Setting false drops it again.
                if (value == (_taskId == null))
                    _taskId = value ? this.taskId : (int?) null;
            }
        }

        private bool ShouldSerializetaskId()
        {
            return taskIdSpecified;
        }

        private void ResettaskId()
        {
            taskIdSpecified = false;
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSTeachTaskCompletion")]
    public class CSTeachTaskCompletion : IExtensible
    {
        /// <summary>
        /// Required, so rewardId is sent even when it is 0.
        /// </summary>
        private int _rewardId;

        [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCTeachTaskCompletion")]
    public class SCTeachTaskCompletion : IExtensible
    {
        private int _result;

        /// <summary>
        /// Required on the reply as well, so both result and rewardId are always written.
        /// </summary>
        private int _rewardId;

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSGetTutorialInfo")]
    public class CSGetTutorialInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCGetTutorialInfo")]
    public class SCGetTutorialInfo : IExtensible
    {
        /// <summary>
        /// Repeated strings, one tag-1 entry per element. The getter-only list is filled in place
        /// on decode.
        /// </summary>
        private readonly List<string> _Tutorials = new List<string>();

        [ProtoMember(1, Name = @"Tutorials", DataFormat = DataFormat.Default)]
        public List<string> Tutorials
        {
            get { return _Tutorials; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSUpdateTutorialProgress")]
    public class CSUpdateTutorialProgress : IExtensible
    {
        /// <summary>
        /// Marked required, but the backing string starts null. No default is applied here, so the
        /// caller has to assign a value before sending.
        /// </summary>
        private string _TutorialsId;

        [ProtoMember(1, IsRequired = true, Name = @"TutorialsId", DataFormat = DataFormat.Default)]
        public string TutorialsId
        {
            get { return _TutorialsId; }
            set { _TutorialsId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCUpdateTutorialProgress")]
    public class SCUpdateTutorialProgress : IExtensible
    {
        /// <summary>
        /// No fields. Decoding it yields only the extension store, if anything.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSCastle")]
    public class CSCastle : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Combines one required int with three optional ints, three optional longs and a repeated
    /// string list. Each optional member has its own Specified, ShouldSerialize and Reset trio, so
    /// each can be left off the wire independently.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SCCastle")]
    public class SCCastle : IExtensible
    {
        private int _level;
        /// <summary>
        /// The six nullable fields each record presence on their own. An instance with only level
        /// set encodes just fields 1 and 8, and field 8 appears only if tradeFriends has entries.
        /// </summary>
        private int? _base;
        private int? _luxuries;
        private int? _trade;
        private long? _baseTime;
        private long? _luxuriesTime;
        private long? _tradeTime;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"base", DataFormat = DataFormat.TwosComplement)]
        public int @base
        {
            get { return _base ?? default(int); }
            set { _base = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool baseSpecified
        {
            get { return _base != null; }
            set
            {
                // Same state-change rule as the other flags. Turning it on while _base is null
                // stores 0 for field 2, and turning it off discards any stored value.
                if (value == (_base == null))
                    _base = value ? this.@base : (int?) null;
            }
        }

        private bool ShouldSerializebase()
        {
            return baseSpecified;
        }

        private void Resetbase()
        {
            baseSpecified = false;
        }

        [ProtoMember(3, IsRequired = false, Name = @"luxuries", DataFormat = DataFormat.TwosComplement)]
        public int luxuries
        {
            get { return _luxuries ?? default(int); }
            set { _luxuries = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool luxuriesSpecified
        {
            get { return _luxuries != null; }
            set
            {
                if (value == (_luxuries == null))
                    _luxuries = value ? this.luxuries : (int?) null;
            }
        }

        private bool ShouldSerializeluxuries()
        {
            return luxuriesSpecified;
        }

        private void Resetluxuries()
        {
            luxuriesSpecified = false;
        }

        [ProtoMember(4, IsRequired = false, Name = @"trade", DataFormat = DataFormat.TwosComplement)]
        public int trade
        {
            get { return _trade ?? default(int); }
            set { _trade = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tradeSpecified
        {
            get { return _trade != null; }
            set
            {
                if (value == (_trade == null))
                    _trade = value ? this.trade : (int?) null;
            }
        }

        private bool ShouldSerializetrade()
        {
            return tradeSpecified;
        }

        private void Resettrade()
        {
            tradeSpecified = false;
        }

        /// <summary>
        /// Longs are written as varints under TwosComplement. A negative time value costs ten
        /// bytes, while small positive ones stay short.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"baseTime", DataFormat = DataFormat.TwosComplement)]
        public long baseTime
        {
            get { return _baseTime ?? default(long); }
            set { _baseTime = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool baseTimeSpecified
        {
            get { return _baseTime != null; }
            set
            {
                // The cast to long? is needed so both branches of the conditional share one type.
                if (value == (_baseTime == null))
                    _baseTime = value ? this.baseTime : (long?) null;
            }
        }

        private bool ShouldSerializebaseTime()
        {
            return baseTimeSpecified;
        }

        private void ResetbaseTime()
        {
            baseTimeSpecified = false;
        }

        [ProtoMember(6, IsRequired = false, Name = @"luxuriesTime", DataFormat = DataFormat.TwosComplement)]
        public long luxuriesTime
        {
            get { return _luxuriesTime ?? default(long); }
            set { _luxuriesTime = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool luxuriesTimeSpecified
        {
            get { return _luxuriesTime != null; }
            set
            {
                // Turning the flag on while unset records 0L for field 6. Turning it off nulls the
                // stored time.
                if (value == (_luxuriesTime == null))
                    _luxuriesTime = value ? this.luxuriesTime : (long?) null;
            }
        }

        private bool ShouldSerializeluxuriesTime()
        {
            return luxuriesTimeSpecified;
        }

        private void ResetluxuriesTime()
        {
            luxuriesTimeSpecified = false;
        }

        [ProtoMember(7, IsRequired = false, Name = @"tradeTime", DataFormat = DataFormat.TwosComplement)]
        public long tradeTime
        {
            get { return _tradeTime ?? default(long); }
            set { _tradeTime = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tradeTimeSpecified
        {
            get { return _tradeTime != null; }
            set
            {
                // Same pattern for field 7. The getter falls back to 0L whenever _tradeTime is
                // null.
                if (value == (_tradeTime == null))
                    _tradeTime = value ? this.tradeTime : (long?) null;
            }
        }

        private bool ShouldSerializetradeTime()
        {
            return tradeTimeSpecified;
        }

        private void ResettradeTime()
        {
            tradeTimeSpecified = false;
        }

        /// <summary>
        /// Field 8 repeats per element. Because the list is never null, callers can Add to it
        /// directly without a presence check.
        /// </summary>
        private readonly List<string> _tradeFriends = new List<string>();

        [ProtoMember(8, Name = @"tradeFriends", DataFormat = DataFormat.Default)]
        public List<string> tradeFriends
        {
            get { return _tradeFriends; }
        }
    }
    /// <summary>
    /// Empty request body, like CSCastle.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CSAssembly")]
    public class CSAssembly : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCAssembly")]
    public class SCAssembly : IExtensible
    {
        private int _level;
        /// <summary>
        /// Filled in place on decode. Each PBRequest is written as a nested message under tag 2.
        /// </summary>
        private readonly List<PBRequest> _requests = new List<PBRequest>();

        [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(2, Name = @"requests", DataFormat = DataFormat.Default)]
        public List<PBRequest> requests
        {
            get { return _requests; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSBuildingUnlock")]
    public class CSBuildingUnlock : IExtensible
    {
        private int _buildingId;

        [ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The contract name is taken from the ProtoContract attribute as written. The binary format
    /// depends only on field numbers, so the class name does not affect the bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SCBuildngUnlock")]
    public class SCBuildngUnlock : IExtensible
    {
        private int _buildingId;

        [ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSBuildingLevelUp")]
    public class CSBuildingLevelUp : IExtensible
    {
        private int _buildingId;

        [ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCBuildngLevelUp")]
    public class SCBuildngLevelUp : IExtensible
    {
        /// <summary>
        /// Both buildingId and level are required, so a reply always carries both even when either
        /// is 0.
        /// </summary>
        private int _buildingId;
        private int _level;

        [ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSTax")]
    public class CSTax : IExtensible
    {
        /// <summary>
        /// Required discriminator, always written as a varint under tag 1.
        /// </summary>
        private int _type;
        private string _friendId;

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"friendId", DataFormat = DataFormat.Default)]
        public string friendId
        {
            // Returns the empty string when nothing is stored, so reading friendId never yields
            // null. Use friendIdSpecified to tell whether the field was present.
            get { return _friendId ?? ""; }
            set { _friendId = value; }
        }

        [XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool friendIdSpecified
        {
            get { return _friendId != null; }
            set
            {
                // Setting the flag true while _friendId is null stores the getter's empty-string
                // fallback, so field 2 will then be written. Setting false clears the field back
                // to null.
                if (value == (_friendId == null))
                    _friendId = value ? this.friendId : null;
            }
        }

        /// <summary>
        /// Protobuf-net calls this by naming convention. friendId goes out only when a value, empty
        /// or not, is actually held.
        /// </summary>
        private bool ShouldSerializefriendId()
        {
            return friendIdSpecified;
        }

        private void ResetfriendId()
        {
            friendIdSpecified = false;
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SCTax")]
    public class SCTax : IExtensible
    {
        private int _type;
        /// <summary>
        /// Readonly list of nested PBItemInfo messages under tag 2. It is appended to in place when
        /// decoding.
        /// </summary>
        private readonly List<PBItemInfo> _rewardList = new List<PBItemInfo>();

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(2, Name = @"rewardList", DataFormat = DataFormat.Default)]
        public List<PBItemInfo> rewardList
        {
            get { return _rewardList; }
        }


        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"CSQuest")]
    public class CSQuest : IExtensible
    {
        private int _id;
        /// <summary>
        /// Repeated longs under tag 2. IsPacked is not set, so each id is written with its own tag,
        /// and a negative id takes ten bytes as a varint.
        /// </summary>
        private readonly List<long> _heros = new List<long>();

        /// <summary>
        /// Required, so id is always on the wire even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, Name = @"heros", DataFormat = DataFormat.TwosComplement)]
        public List<long> heros
        {
            get { return _heros; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
