using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgSpawnBotResponse")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgSpawnBotResponse")]
    public class PBMsgSpawnBotResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgSpawnBotResponse() { }

        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
        }
        private PBSpawnBot _grp_bot = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"grp_bot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("grp_bot", Order = 3)]
        public PBSpawnBot grp_bot
        {
            get { return _grp_bot; }
            set { _grp_bot = value; }
        }
        private uint _line_id = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"line_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("line_id")]
        public uint line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }
        private uint _sheet_id = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private int _is_despawn = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"is_despawn", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("is_despawn")]
        public int is_despawn
        {
            get { return _is_despawn; }
            set { _is_despawn = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
