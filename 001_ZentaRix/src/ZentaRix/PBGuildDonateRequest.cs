/*
 * Requests a guild donation as a protobuf-net message that holds a donation enum and a count under
 * wire tags 3 and 4; those numbers are the contract with the peer and must not be changed.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
    [global::System.Serializable, XmlType(TypeName = "PBGuildDonateRequest"), global::ProtoBuf.ProtoContract(Name=@"PBGuildDonateRequest")]
    public class PBGuildDonateRequest : global::ProtoBuf.IExtensible
    {
    
        private PBEGuildDonateType _type = PBEGuildDonateType.eGuildDonate_Blue;
        /// <summary>
        /// The default here is eGuildDonate_Blue, so that value is never written and a reader falls
        /// back to the same initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [XmlAttribute("type")]
        [DefaultValue(PBEGuildDonateType.eGuildDonate_Blue)]
        public PBEGuildDonateType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _count = default(int);
        /// <summary>
        /// TwosComplement writes a negative count as a ten-byte varint; a count of 0 equals the
        /// DefaultValue and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [XmlAttribute("count")]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
    
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
}
