using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgSceneFailNotice")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgSceneFailNotice")]
    public class PBMsgSceneFailNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgSceneFailNotice() { }

        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
