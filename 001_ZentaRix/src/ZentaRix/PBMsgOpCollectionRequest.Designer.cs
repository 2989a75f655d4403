using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgOpCollectionRequest")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgOpCollectionRequest")]
    public class PBMsgOpCollectionRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgOpCollectionRequest() { }

        private int _op_type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("op_type")]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }
        private int _target_index = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("target_index")]
        public int target_index
        {
            get { return _target_index; }
            set { _target_index = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
