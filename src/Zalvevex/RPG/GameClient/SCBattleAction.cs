/*
 * Protobuf-net message carrying a list of PBBattleActInfo entries plus two optional ints, sequence
 * and crystalCost. Both optional ints keep a nullable backing field, so absence and a real zero
 * differ on the wire even though both getters read 0. The Specified properties and ShouldSerialize
 * hooks expose that presence to the serializer.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"SCBattleAction")]
    public class SCBattleAction : IExtensible
    {
        /// <summary>
        /// Created once and never replaced. Deserialization adds entries to it, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<PBBattleActInfo> _infos = new List<PBBattleActInfo>();

        [ProtoMember(1, Name=@"infos", DataFormat = DataFormat.Default)]
        public List<PBBattleActInfo> infos
        {
            get { return _infos; }
        }
        private int? _sequence;

        [ProtoMember(2, IsRequired = false, Name=@"sequence", DataFormat = DataFormat.TwosComplement)]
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
                // Example: with _sequence null, sequenceSpecified = true stores this.sequence,
                // which is 0. With _sequence 7, setting true does nothing, and setting false
                // resets it to null.
                if (value == (_sequence == null)) 
                {
                    _sequence = value ? this.sequence : default(int?);
                }
            }
        }
        private bool ShouldSerializesequence() { return sequenceSpecified; }
        private void Resetsequence() { sequenceSpecified = false; }

        private int? _crystalCost;

        [ProtoMember(3, IsRequired = false, Name=@"crystalCost", DataFormat = DataFormat.TwosComplement)]
        public int crystalCost
        {
            get { return _crystalCost ?? default(int); }
            set { _crystalCost = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool crystalCostSpecified
        {
            get { return _crystalCost != null; }
            set 
            { 
                // Same presence rule as sequence: only a flip of presence changes _crystalCost.
                if (value == (_crystalCost == null)) 
                {
                    _crystalCost = value ? this.crystalCost : default(int?);
                }
            }
        }
        private bool ShouldSerializecrystalCost() { return crystalCostSpecified; }
        private void ResetcrystalCost() { crystalCostSpecified = false; }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
