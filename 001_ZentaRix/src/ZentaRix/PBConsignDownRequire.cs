/*
 * Names one consignment entry by pairing char_id with consign_id as protobuf fields 1 and 2. Both
 * are ulong values written as fixed64, so each costs nine bytes on the wire, including its tag,
 * whenever it is non-zero. A zero id is omitted and reads back as zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignDownRequire")]
    [XmlType(TypeName = "PBConsignDownRequire")]
    public class PBConsignDownRequire : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// char_id is field 1 here, whereas in the response types it moves to field 2 behind
        /// ret_code.
        /// </summary>
        private ulong _char_id;
        private ulong _consign_id;

        public PBConsignDownRequire() { }

        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("consign_id")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"consign_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong consign_id
        {
            get { return _consign_id; }
            set { _consign_id = value; }
        }
        #region IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
