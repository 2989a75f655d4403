using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgEntityExeSkillReport")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgEntityExeSkillReport")]
    public class PBMsgEntityExeSkillReport : global::ProtoBuf.IExtensible
    {
        public PBMsgEntityExeSkillReport() { }

        private uint _actor_index = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actor_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("actor_index")]
        public uint actor_index
        {
            get { return _actor_index; }
            set { _actor_index = value; }
        }
        private uint _target_index = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("target_index")]
        public uint target_index
        {
            get { return _target_index; }
            set { _target_index = value; }
        }
        private int _skill_id = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("skill_id")]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
