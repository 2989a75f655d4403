/*
 * Names the character who is to become the new guild leader, as a single unsigned 64-bit id under
 * wire tag 1, plus the usual extension store for unrecognised tags.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
    [global::System.Serializable, XmlType(TypeName = "PBGuildLeaderChangeRequest"), global::ProtoBuf.ProtoContract(Name=@"PBGuildLeaderChangeRequest")]
    public class PBGuildLeaderChangeRequest : global::ProtoBuf.IExtensible
    {
    
        private ulong _new_leader_id = default(ulong);
        /// <summary>
        /// An id of 0 equals the DefaultValue and so is not serialized, which means the reader
        /// cannot tell 0 apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [XmlAttribute("new_leader_id")]
        [DefaultValue(default(ulong))]
        public ulong new_leader_id
        {
            get { return _new_leader_id; }
            set { _new_leader_id = value; }
        }
    
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
}
