using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgSpawnBotRequest")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgSpawnBotRequest")]
    public class PBMsgSpawnBotRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgSpawnBotRequest() { }

        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
        }
        private string _grp_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"grp_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("grp_name")]
        public string grp_name
        {
            get { return _grp_name; }
            set { _grp_name = value; }
        }
        private uint _line_id = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"line_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("line_id")]
        public uint line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }
        private uint _sheet_id = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private int _is_set_bornpos = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_set_bornpos", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("is_set_bornpos")]
        public int is_set_bornpos
        {
            get { return _is_set_bornpos; }
            set { _is_set_bornpos = value; }
        }
        private PBAIVector _born_pos = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"born_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("born_pos", Order = 6)]
        public PBAIVector born_pos
        {
            get { return _born_pos; }
            set { _born_pos = value; }
        }
        private int _is_despawn = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_despawn", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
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
