/*
 * Describes a level range with an associated zig-zag integer value. protobuf-net serializes it
 * under field numbers 1 to 3, and XmlSerializer writes it as attributes. The bounds are stored as
 * given, with no ordering or range checks.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBOffExpMonster")]
    [XmlType(TypeName = "PBOffExpMonster")]
    public class PBOffExpMonster : global::ProtoBuf.IExtensible
    {
        public PBOffExpMonster() {}
        
        private int _min_level = default(int);
        /// <summary>
        /// Both bounds default to 0 and zero values are not written. A 0-to-0 range therefore adds
        /// no bytes for these fields, and a message without them deserializes to that same range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"min_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("min_level")]
        public int min_level
        {
            get { return _min_level; }
            set { _min_level = value; }
        }
        private int _max_level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("max_level")]
        public int max_level
        {
            get { return _max_level; }
            set { _max_level = value; }
        }
        private int _exp = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("exp")]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps the fields this contract does not declare, so a message passing through this type
        /// retains them when it is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
