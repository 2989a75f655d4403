/*
 * Pairs a string key with a zig-zag integer amount in a protobuf-net contract that can also be
 * written as XML attributes. Field numbers 1 and 2 must stay fixed for existing data to decode.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBOffExpItem")]
    [XmlType(TypeName = "PBOffExpItem")]
    public class PBOffExpItem : global::ProtoBuf.IExtensible
    {
        public PBOffExpItem() {}
        
        private string _exp_item = string.Empty;
        /// <summary>
        /// Starting at string.Empty rather than null keeps the getter non-null on new instances. An
        /// empty string equals the declared default, so it is left out of both protobuf and XML
        /// output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("exp_item")]
        public string exp_item
        {
            get { return _exp_item; }
            set { _exp_item = value; }
        }
        private int _exp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("exp")]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
