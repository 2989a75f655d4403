using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgBotChangeHpNotice")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgBotChangeHpNotice")]
    public class PBMsgBotChangeHpNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgBotChangeHpNotice() { }

        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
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
        private int _target_hp = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_hp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("target_hp")]
        public int target_hp
        {
            get { return _target_hp; }
            set { _target_hp = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
