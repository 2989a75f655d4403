/*
 * Returns ret_code, the char_id and a repeated info_list in the same numbering as the general list
 * response, 1 to 3. A reader can decode either payload with either type. Zero values are omitted,
 * and entries are appended in the order they appear on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignMyListResponse")]
    [XmlType(TypeName = "PBConsignMyListResponse")]
    public class PBConsignMyListResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        private ulong _char_id;
        /// <summary>
        /// Initialised empty so that reading has a list to append to and callers can iterate
        /// without a null check.
        /// </summary>
        private global::System.Collections.Generic.List<string> _info_list = new global::System.Collections.Generic.List<string>();

        public PBConsignMyListResponse() { }

        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        /// <summary>
        /// Each string becomes its own field-3 record. Three entries of five ASCII characters cost
        /// 3 × (1 + 1 + 5) = 21 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 3, ElementName = "info_list")]
        public List<string> info_list
        {
            get { return _info_list; }
            set { _info_list = value; }
        }
        #region IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
