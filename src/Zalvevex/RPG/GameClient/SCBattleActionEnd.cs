/*
 * Protobuf-net message with thirteen tagged fields. It has required SkillId and Source ints, two
 * repeated PBBattleHero lists, and nine optional members: two crystal counts, two team id strings,
 * nextActHero, two crystal progress values and two crystal turn values. Each optional member keeps
 * a backing field that is null when absent. Its getter substitutes 0 or "" in that case, its
 * Specified property reports and toggles presence, and its ShouldSerialize hook lets the
 * serializer skip it. Fields come in Self* and Oppo* pairs at adjacent tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"SCBattleActionEnd")]
    public class SCBattleActionEnd : IExtensible
    {
        private int _SkillId;
        private int _Source;
        /// <summary>
        /// Nullable, so an absent crystal count stays distinguishable from a received 0. The same
        /// holds for each int? field below.
        /// </summary>
        private int? _SelfCrystal;
        private int? _OppoCrystal;
        /// <summary>
        /// Readonly list fields are created with the object and filled in place by the serializer,
        /// so SelfHeros and OppoHeros are never null.
        /// </summary>
        private readonly List<PBBattleHero> _SelfHeros = new List<PBBattleHero>();
        private readonly List<PBBattleHero> _OppoHeros = new List<PBBattleHero>();
        /// <summary>
        /// Null marks an absent team id; the public getters return "" instead.
        /// </summary>
        private string _SelfTeamId;
        private string _OppoTeamId;
        private int? _nextActHero;
        private int? _SelfCrystalProgress;
        private int? _OppoCrystalProgress;
        private int? _SelfCrystalTurn;
        private int? _OppoCrystalTurn;

        /// <summary>
        /// Required: written even when 0, unlike the optional members that follow.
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
        /// The getter hides absence by returning 0. Test SelfCrystalSpecified to know whether a
        /// value was sent or set.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"SelfCrystal", DataFormat = DataFormat.TwosComplement)]
        public int SelfCrystal
        {
            get { return _SelfCrystal ?? default(int); }
            set { _SelfCrystal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool SelfCrystalSpecified
        {
            get { return _SelfCrystal != null; }
            set 
            { 
                // Acts only when presence flips. With _SelfCrystal null, setting true evaluates
                // true == true and stores this.SelfCrystal, which is 0. With _SelfCrystal 5,
                // setting true evaluates true == false and keeps 5. Setting false stores null, so
                // the field is left out.
                if (value == (_SelfCrystal == null)) 
                {
                    _SelfCrystal = value ? this.SelfCrystal : default(int?);
                }
            }
        }
        /// <summary>
        /// Serializer hook found by name: the field is written only while SelfCrystalSpecified is
        /// true.
        /// </summary>
        private bool ShouldSerializeSelfCrystal() { return SelfCrystalSpecified; }
        /// <summary>
        /// Follows the Reset naming pattern and clears the value back to absent through the
        /// Specified setter.
        /// </summary>
        private void ResetSelfCrystal() { SelfCrystalSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name=@"OppoCrystal", DataFormat = DataFormat.TwosComplement)]
        public int OppoCrystal
        {
            get { return _OppoCrystal ?? default(int); }
            set { _OppoCrystal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool OppoCrystalSpecified
        {
            get { return _OppoCrystal != null; }
            set 
            { 
                // Same flip rule as SelfCrystal, applied to _OppoCrystal.
                if (value == (_OppoCrystal == null)) 
                {
                    _OppoCrystal = value ? this.OppoCrystal : default(int?);
                }
            }
        }
        private bool ShouldSerializeOppoCrystal() { return OppoCrystalSpecified; }
        private void ResetOppoCrystal() { OppoCrystalSpecified = false; }

        /// <summary>
        /// There is no Specified pair, because a list's presence is its count. Each PBBattleHero is
        /// written as a separate tag-5 entry.
        /// </summary>
        [ProtoMember(5, Name=@"SelfHeros", DataFormat = DataFormat.Default)]
        public List<PBBattleHero> SelfHeros
        {
            get { return _SelfHeros; }
        }
        /// <summary>
        /// Tag 6 carries the Oppo side's heroes, with the same list rules as SelfHeros.
        /// </summary>
        [ProtoMember(6, Name=@"OppoHeros", DataFormat = DataFormat.Default)]
        public List<PBBattleHero> OppoHeros
        {
            get { return _OppoHeros; }
        }

        [ProtoMember(7, IsRequired = false, Name=@"SelfTeamId", DataFormat = DataFormat.Default)]
        public string SelfTeamId
        {
            // Returns "" for an absent id, so an empty string read here does not prove the id was
            // sent.
            get { return _SelfTeamId ?? ""; }
            set { _SelfTeamId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool SelfTeamIdSpecified
        {
            get { return _SelfTeamId != null; }
            set 
            { 
                // For strings, marking an absent id present stores this.SelfTeamId, which is "".
                // Clearing stores null.
                if (value == (_SelfTeamId == null)) 
                {
                    _SelfTeamId = value ? this.SelfTeamId : (string)null;
                }
            }
        }
        private bool ShouldSerializeSelfTeamId() { return SelfTeamIdSpecified; }
        private void ResetSelfTeamId() { SelfTeamIdSpecified = false; }

        [ProtoMember(8, IsRequired = false, Name=@"OppoTeamId", DataFormat = DataFormat.Default)]
        public string OppoTeamId
        {
            get { return _OppoTeamId ?? ""; }
            set { _OppoTeamId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool OppoTeamIdSpecified
        {
            get { return _OppoTeamId != null; }
            set 
            { 
                // Same flip rule as SelfTeamId, applied to _OppoTeamId.
                if (value == (_OppoTeamId == null)) 
                {
                    _OppoTeamId = value ? this.OppoTeamId : (string)null;
                }
            }
        }
        private bool ShouldSerializeOppoTeamId() { return OppoTeamIdSpecified; }
        private void ResetOppoTeamId() { OppoTeamIdSpecified = false; }

        /// <summary>
        /// An absent value reads as 0. nextActHeroSpecified is the only way to tell that apart from
        /// a sent 0.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name=@"nextActHero", DataFormat = DataFormat.TwosComplement)]
        public int nextActHero
        {
            get { return _nextActHero ?? default(int); }
            set { _nextActHero = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextActHeroSpecified
        {
            get { return _nextActHero != null; }
            set 
            { 
                // Marking presence while absent stores 0 here, and clearing restores null.
                if (value == (_nextActHero == null)) 
                {
                    _nextActHero = value ? this.nextActHero : default(int?);
                }
            }
        }
        private bool ShouldSerializenextActHero() { return nextActHeroSpecified; }
        private void ResetnextActHero() { nextActHeroSpecified = false; }

        /// <summary>
        /// The progress and turn values use the same optional pattern as the crystal counts, at
        /// tags 10 to 13.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name=@"SelfCrystalProgress", DataFormat = DataFormat.TwosComplement)]
        public int SelfCrystalProgress
        {
            get { return _SelfCrystalProgress ?? default(int); }
            set { _SelfCrystalProgress = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool SelfCrystalProgressSpecified
        {
            get { return _SelfCrystalProgress != null; }
            set 
            { 
                // Same flip rule: only a change of presence alters _SelfCrystalProgress.
                if (value == (_SelfCrystalProgress == null)) 
                {
                    _SelfCrystalProgress = value ? this.SelfCrystalProgress : default(int?);
                }
            }
        }
        private bool ShouldSerializeSelfCrystalProgress() { return SelfCrystalProgressSpecified; }
        private void ResetSelfCrystalProgress() { SelfCrystalProgressSpecified = false; }

        [ProtoMember(11, IsRequired = false, Name=@"OppoCrystalProgress", DataFormat = DataFormat.TwosComplement)]
        public int OppoCrystalProgress
        {
            get { return _OppoCrystalProgress ?? default(int); }
            set { _OppoCrystalProgress = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool OppoCrystalProgressSpecified
        {
            get { return _OppoCrystalProgress != null; }
            set 
            { 
                // Same flip rule: only a change of presence alters _OppoCrystalProgress.
                if (value == (_OppoCrystalProgress == null)) 
                {
                    _OppoCrystalProgress = value ? this.OppoCrystalProgress : default(int?);
                }
            }
        }
        private bool ShouldSerializeOppoCrystalProgress() { return OppoCrystalProgressSpecified; }
        private void ResetOppoCrystalProgress() { OppoCrystalProgressSpecified = false; }

        [ProtoMember(12, IsRequired = false, Name=@"SelfCrystalTurn", DataFormat = DataFormat.TwosComplement)]
        public int SelfCrystalTurn
        {
            get { return _SelfCrystalTurn ?? default(int); }
            set { _SelfCrystalTurn = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool SelfCrystalTurnSpecified
        {
            get { return _SelfCrystalTurn != null; }
            set 
            { 
                // Same flip rule: only a change of presence alters _SelfCrystalTurn.
                if (value == (_SelfCrystalTurn == null)) 
                {
                    _SelfCrystalTurn = value ? this.SelfCrystalTurn : default(int?);
                }
            }
        }
        private bool ShouldSerializeSelfCrystalTurn() { return SelfCrystalTurnSpecified; }
        private void ResetSelfCrystalTurn() { SelfCrystalTurnSpecified = false; }

        [ProtoMember(13, IsRequired = false, Name=@"OppoCrystalTurn", DataFormat = DataFormat.TwosComplement)]
        public int OppoCrystalTurn
        {
            get { return _OppoCrystalTurn ?? default(int); }
            set { _OppoCrystalTurn = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool OppoCrystalTurnSpecified
        {
            get { return _OppoCrystalTurn != null; }
            set 
            { 
                // Same flip rule: only a change of presence alters _OppoCrystalTurn.
                if (value == (_OppoCrystalTurn == null)) 
                {
                    _OppoCrystalTurn = value ? this.OppoCrystalTurn : default(int?);
                }
            }
        }
        private bool ShouldSerializeOppoCrystalTurn() { return OppoCrystalTurnSpecified; }
        private void ResetOppoCrystalTurn() { OppoCrystalTurnSpecified = false; }

        /// <summary>
        /// Keeps unrecognized fields read from the wire so they are written back out.
        /// GetExtensionObject creates it only when createIfMissing is true.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
