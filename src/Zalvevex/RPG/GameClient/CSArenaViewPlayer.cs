/*
 * Protobuf-net message holding one optional string id. A null backing field marks the id as
 * absent, and the getter turns that into an empty string, so callers never see null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Zalvevex.RPG.GameClient
{
    [Serializable, ProtoContract(Name=@"CSArenaViewPlayer")]
    public class CSArenaViewPlayer : IExtensible
    {
        private string _id;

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
                // Acts only when the request changes presence. Setting true on an absent id stores
                // "" so the id is written. Setting false on a present id clears it to null.
                if (value == (_id == null)) 
                {
                    _id = value ? this.id : (string)null;
                }
            }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
