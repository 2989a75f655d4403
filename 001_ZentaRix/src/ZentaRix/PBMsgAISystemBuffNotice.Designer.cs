using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgAISystemBuffNotice")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgAISystemBuffNotice")]
    public class PBMsgAISystemBuffNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgAISystemBuffNotice() { }

        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
        }
        private int _buff_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("buff_id")]
        public int buff_id
        {
            get { return _buff_id; }
            set { _buff_id = value; }
        }
        private int _buff_time = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buff_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("buff_time")]
        public int buff_time
        {
            get { return _buff_time; }
            set { _buff_time = value; }
        }
        private PBSpawnBot _grp_bot = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grp_bot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("grp_bot", Order = 4)]
        public PBSpawnBot grp_bot
        {
            get { return _grp_bot; }
            set { _grp_bot = value; }
        }
        private int _is_add = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_add", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("is_add")]
        public int is_add
        {
            get { return _is_add; }
            set { _is_add = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
