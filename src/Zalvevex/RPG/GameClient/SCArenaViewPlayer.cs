/*
 * Protobuf-net message pairing an optional string id with an optional PBLeaderHeroes object. The
 * id uses a nullable backing field with a Specified flag. Presence of leaderHeroes is simply
 * whether its reference is null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"SCArenaViewPlayer")]
    public class SCArenaViewPlayer : IExtensible
    {
        private string _id;
        private PBLeaderHeroes _leaderHeroes;

        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id ?? ""; }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set 
            { 
                // Changes state only when presence flips. Setting true on a null id stores "", and
                // setting false on a set id restores null.
                if (value == (_id == null)) 
                {
                    _id = value ? this.id : (string)null;
                }
            }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        /// <summary>
        /// There is no Specified pair for this member. A null reference means the hero data is
        /// absent and is left out of the output.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"leaderHeroes", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBLeaderHeroes leaderHeroes
        {
            get { return _leaderHeroes; }
            set { _leaderHeroes = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
