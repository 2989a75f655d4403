/*
 * Returns a listing as ret_code, the requesting char_id, and info_list, a repeated string field
 * numbered 3. Its layout matches the my-list response field for field, so the two produce
 * identical bytes. Only the type chosen by the reader decides which one a payload becomes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignListResponse")]
    [XmlType(TypeName = "PBConsignListResponse")]
    public class PBConsignListResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        private ulong _char_id;
        /// <summary>
        /// Starts empty, so a message carrying no entries still gives callers an empty list rather
        /// than null.
        /// </summary>
        private global::System.Collections.Generic.List<string> _info_list = new global::System.Collections.Generic.List<string>();

        public PBConsignListResponse() { }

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
        /// XmlElement with Order 3 writes each entry as a separate info_list element, and protobuf
        /// writes each as its own field-3 record. An empty list adds nothing to either output.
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
