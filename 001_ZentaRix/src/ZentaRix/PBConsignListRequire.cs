/*
 * Requests a listing for one char_id, its only field, written as fixed64 field 1. An instance with
 * char_id left at 0 serializes to zero bytes, because the DefaultValue attribute suppresses it,
 * and reads back with char_id 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignListRequire")]
    [XmlType(TypeName = "PBConsignListRequire")]
    public class PBConsignListRequire : global::ProtoBuf.IExtensible
    {
        private ulong _char_id;

        public PBConsignListRequire() { }

        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        #region IExtensible
        /// <summary>
        /// Unknown fields from a sender collect here, so their data is kept on a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
