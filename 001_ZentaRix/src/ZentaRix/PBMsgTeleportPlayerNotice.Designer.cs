using System;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgTeleportPlayerNotice")]
    [System.Xml.Serialization.XmlType(TypeName = "PBMsgTeleportPlayerNotice")]
    public class PBMsgTeleportPlayerNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgTeleportPlayerNotice() { }

        private int _ins_number = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ins_number")]
        public int ins_number
        {
            get { return _ins_number; }
            set { _ins_number = value; }
        }
        private ulong _player_id = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(0f)]
        [global::System.Xml.Serialization.XmlAttribute("player_id")]
        public ulong player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private float _teleport_x = default(float);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teleport_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        [global::System.Xml.Serialization.XmlAttribute("teleport_x")]
        public float teleport_x
        {
            get { return _teleport_x; }
            set { _teleport_x = value; }
        }
        private float _teleport_y = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"teleport_y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        [global::System.Xml.Serialization.XmlAttribute("teleport_y")]
        public float teleport_y
        {
            get { return _teleport_y; }
            set { _teleport_y = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
