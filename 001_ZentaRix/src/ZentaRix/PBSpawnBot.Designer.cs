using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSpawnBot")]
    [System.Xml.Serialization.XmlType(TypeName = "PBSpawnBot")]
    public class PBSpawnBot : global::ProtoBuf.IExtensible
    {
        public PBSpawnBot() { }

        private string _grp_name = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grp_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("grp_name")]
        public string grp_name
        {
            get { return _grp_name; }
            set { _grp_name = value; }
        }
        private List<ulong> _bot_id = new List<ulong>();
        [global::ProtoBuf.ProtoMember(2, Name=@"bot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement("bot_id", Order = 2)]
        public List<ulong> bot_id
        {
            get { return _bot_id; }
            set { _bot_id = value; }
        }

        #region IExtensible
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
