/*
 * Asks for the entries belonging to one char_id. Its single field and encoding (fixed64, field 1)
 * mirror the general list request, so the bytes of the two requests are identical, and only the
 * type chosen on the receiving side tells them apart.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignMyListRequire")]
    [XmlType(TypeName = "PBConsignMyListRequire")]
    public class PBConsignMyListRequire : global::ProtoBuf.IExtensible
    {
        private ulong _char_id;

        public PBConsignMyListRequire() { }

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
        /// Stays null until an unknown field arrives or createIfMissing is passed as true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
