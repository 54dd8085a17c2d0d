/*
 * Protobuf-net message with required SkillId and Source ints plus four repeated lists. Two lists
 * hold PBDamage (Resumes, Damages) and two hold PBBattleHero (SelfHeros, OppoHeros). It has no
 * optional scalar fields, so it carries no Specified properties or ShouldSerialize hooks.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"SCBattleActionStart")]
    public class SCBattleActionStart : IExtensible
    {
        private int _SkillId;
        private int _Source;
        /// <summary>
        /// All four lists are readonly and created with the object. The serializer appends into
        /// them, so they are never null, and an empty one writes nothing.
        /// </summary>
        private readonly List<PBDamage> _Resumes = new List<PBDamage>();
        private readonly List<PBDamage> _Damages = new List<PBDamage>();
        private readonly List<PBBattleHero> _SelfHeros = new List<PBBattleHero>();
        private readonly List<PBBattleHero> _OppoHeros = new List<PBBattleHero>();

        /// <summary>
        /// Required: written even when 0.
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

        /// <summary>
        /// Resumes and Damages share the PBDamage type but use separate tags, 3 and 4, so their
        /// entries are never mixed on the wire.
        /// </summary>
        [ProtoMember(3, Name=@"Resumes", DataFormat = DataFormat.Default)]
        public List<PBDamage> Resumes
        {
            get { return _Resumes; }
        }
        [ProtoMember(4, Name=@"Damages", DataFormat = DataFormat.Default)]
        public List<PBDamage> Damages
        {
            get { return _Damages; }
        }
        [ProtoMember(5, Name=@"SelfHeros", DataFormat = DataFormat.Default)]
        public List<PBBattleHero> SelfHeros
        {
            get { return _SelfHeros; }
        }
        [ProtoMember(6, Name=@"OppoHeros", DataFormat = DataFormat.Default)]
        public List<PBBattleHero> OppoHeros
        {
            get { return _OppoHeros; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
