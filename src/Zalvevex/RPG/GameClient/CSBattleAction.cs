/*
 * Protobuf-net message with two required ints (source and skillId), a repeated int list of
 * targets, and an optional sequence number. The required fields are always written, even as zero.
 * Sequence is written only while its nullable backing field holds a value, so a sent zero and an
 * absent sequence stay distinct.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"CSBattleAction")]
    public class CSBattleAction : IExtensible
    {
        private int _source;
        private int _skillId;
        private int? _sequence;

        [ProtoMember(1, IsRequired = true, Name=@"source", DataFormat = DataFormat.TwosComplement)]
        public int source
        {
            get { return _source; }
            set { _source = value; }
        }

        [ProtoMember(2, IsRequired = true, Name=@"skillId", DataFormat = DataFormat.TwosComplement)]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        /// <summary>
        /// Readonly and created up front, so targets is never null. The serializer appends into
        /// this list, and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _targets = new List<int>();

        /// <summary>
        /// No IsPacked is set, so each target is written with its own tag.
        /// </summary>
        [ProtoMember(3, Name=@"targets", DataFormat = DataFormat.TwosComplement)]
        public List<int> targets
        {
            get { return _targets; }
        }

        [ProtoMember(4, IsRequired = false, Name=@"sequence", DataFormat = DataFormat.TwosComplement)]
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
                // Only a change of presence acts. Setting true on an absent sequence stores 0, and
                // setting false clears it to null.
                if (value == (_sequence == null)) 
                {
                    _sequence = value ? this.sequence : default(int?);
                }
            }
        }
        private bool ShouldSerializesequence() { return sequenceSpecified; }
        private void Resetsequence() { sequenceSpecified = false; }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
