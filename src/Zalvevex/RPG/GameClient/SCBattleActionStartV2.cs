/*
 * Protobuf-net message with required SkillId and Source ints, PBDamage lists Resumes and Damages
 * at tags 3 and 4, a required PBBattleInfo at tag 5 and an optional sequence at tag 6. Tags 1 to 4
 * match SCBattleActionStart. Here, though, tags 5 and 6 hold battleInfo and sequence instead of
 * the two hero lists, so the two messages differ from tag 5 on.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"SCBattleActionStartV2")]
    public class SCBattleActionStartV2 : IExtensible
    {
        private int _SkillId;
        private int _Source;
        /// <summary>
        /// Starts null and stays null until it is assigned or read from the wire, so readers cannot
        /// assume it is set.
        /// </summary>
        private PBBattleInfo _battleInfo = null;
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

        /// <summary>
        /// Readonly and created with the object. Deserialization appends to it, so it is never
        /// null.
        /// </summary>
        private readonly List<PBDamage> _Resumes = new List<PBDamage>();

        [ProtoMember(3, Name=@"Resumes", DataFormat = DataFormat.Default)]
        public List<PBDamage> Resumes
        {
            get { return _Resumes; }
        }

        private readonly List<PBDamage> _Damages = new List<PBDamage>();

        [ProtoMember(4, Name=@"Damages", DataFormat = DataFormat.Default)]
        public List<PBDamage> Damages
        {
            get { return _Damages; }
        }

        [ProtoMember(5, IsRequired = true, Name=@"battleInfo", DataFormat = DataFormat.Default)]
        public PBBattleInfo battleInfo
        {
            get { return _battleInfo; }
            set { _battleInfo = value; }
        }

        [ProtoMember(6, IsRequired = false, Name=@"sequence", DataFormat = DataFormat.TwosComplement)]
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
                // Only a change of presence acts. Setting true on a null _sequence stores 0, and
                // setting false on a set one restores null. Setting true when already set keeps
                // the value.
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
