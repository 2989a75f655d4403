using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgGroupSpawnNotice")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgGroupSpawnNotice")]
    public class PBMsgGroupSpawnNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgGroupSpawnNotice() { }

        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
        }
        private string _group_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"group_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("group_name")]
        public string group_name
        {
            get { return _group_name; }
            set { _group_name = value; }
        }
        private uint _group_index = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"group_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("group_index")]
        public uint group_index
        {
            get { return _group_index; }
            set { _group_index = value; }
        }
        private uint _total_index = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("total_index")]
        public uint total_index
        {
            get { return _total_index; }
            set { _total_index = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
