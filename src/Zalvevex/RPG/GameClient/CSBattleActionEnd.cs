/*
 * Protobuf-net message naming a skill and its source as required ints, plus an optional sequence.
 * Its tag order differs from CSBattleAction: here SkillId is tag 1 and Source is tag 2, the
 * reverse of that message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"CSBattleActionEnd")]
    public class CSBattleActionEnd : IExtensible
    {
        private int _SkillId;
        private int _Source;
        private int? _sequence;

        [ProtoMember(1, IsRequired = true, Name=@"SkillId", DataFormat = DataFormat.TwosComplement)]
        public int SkillId
        {
            get { return _SkillId; }
            set { _SkillId = value; }
        }

        [ProtoMember(2, IsRequired = true, Name=@"Source", DataFormat = DataFormat.TwosComplement)]
        public int Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        [ProtoMember(3, IsRequired = false, Name=@"sequence", DataFormat = DataFormat.TwosComplement)]
        public int sequence
        {
            get { return _sequence ?? default(int); }
            set { _sequence = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sequenceSpecified
        {
            get { return _sequence != null; }
            set 
            { 
                // Fires only when presence changes. Setting true while absent stores 0, so the
                // field is written as zero. Setting false clears it, so ShouldSerializesequence
                // returns false.
                if (value == (_sequence == null)) 
                {
                    _sequence = value ? this.sequence : default(int?);
                }
            }
        }
        private bool ShouldSerializesequence() { return sequenceSpecified; }
        private void Resetsequence() { sequenceSpecified = false; }

        /// <summary>
        /// Holds fields read from the wire that match no member here, so they survive a re-send. It
        /// is created lazily through GetExtensionObject.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
