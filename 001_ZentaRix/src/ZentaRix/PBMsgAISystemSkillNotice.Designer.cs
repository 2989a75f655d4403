using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgAISystemSkillNotice")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgAISystemSkillNotice")]
    public class PBMsgAISystemSkillNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgAISystemSkillNotice() { }

        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
        }
        private int _skill_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("skill_id")]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        private int _skill_lv = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skill_lv", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("skill_lv")]
        public int skill_lv
        {
            get { return _skill_lv; }
            set { _skill_lv = value; }
        }
        private int _is_target = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_target", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("is_target")]
        public int is_target
        {
            get { return _is_target; }
            set { _is_target = value; }
        }
        private int _is_player = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_player", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("is_player")]
        public int is_player
        {
            get { return _is_player; }
            set { _is_player = value; }
        }
        private PBSpawnBot _grp_bot = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"grp_bot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("grp_bot", Order = 6)]
        public PBSpawnBot grp_bot
        {
            get { return _grp_bot; }
            set { _grp_bot = value; }
        }
        private PBAIVector _begin_pos = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"begin_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("begin_pos", Order = 7)]
        public PBAIVector begin_pos
        {
            get { return _begin_pos; }
            set { _begin_pos = value; }
        }
        private PBAIVector _target_pos = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"target_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("target_pos", Order = 8)]
        public PBAIVector target_pos
        {
            get { return _target_pos; }
            set { _target_pos = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
