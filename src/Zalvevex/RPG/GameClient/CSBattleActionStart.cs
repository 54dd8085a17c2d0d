/*
 * Protobuf-net message with the same three fields and tags as CSBattleActionEnd: required SkillId
 * at tag 1, required Source at tag 2 and optional sequence at tag 3. Only the contract name and
 * class differ.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"CSBattleActionStart")]
    public class CSBattleActionStart : IExtensible
    {
        private int _SkillId;
        private int _Source;
        private int? _sequence;

        /// <summary>
        /// IsRequired makes the serializer write SkillId even when it is 0.
        /// </summary>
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
            // Reading an absent sequence returns 0. Check sequenceSpecified to tell that apart
            // from a received 0.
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
                if (value == (_sequence == null)) 
                {
                    _sequence = value ? this.sequence : default(int?);
                }
            }
        }
        /// <summary>
        /// Serializer hook: sequence is written only while its backing field is non-null.
        /// </summary>
        private bool ShouldSerializesequence() { return sequenceSpecified; }
        private void Resetsequence() { sequenceSpecified = false; }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
