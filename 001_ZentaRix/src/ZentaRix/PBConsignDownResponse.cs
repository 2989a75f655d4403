/*
 * Reports a result made of ret_code, the char_id it concerns, one pb_item string and a repeated
 * my_list of strings. The C# members are declared in a different order from their field numbers
 * (pb_item is 3 and my_list is 4), and only those numbers matter on the wire. In XML the scalar
 * fields become attributes, and each list entry becomes its own my_list element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignDownResponse")]
    [XmlType(TypeName = "PBConsignDownResponse")]
    public class PBConsignDownResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        private ulong _char_id;
        /// <summary>
        /// Starts as an empty list so callers can Add without a null check. While reading,
        /// protobuf-net appends each incoming entry to this list.
        /// </summary>
        private global::System.Collections.Generic.List<string> _my_list = new global::System.Collections.Generic.List<string>();
        private string _pb_item = "";

        public PBConsignDownResponse() { }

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

        [global::System.Xml.Serialization.XmlAttribute("pb_item")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pb_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string pb_item
        {
            get { return _pb_item; }
            set { _pb_item = value; }
        }
        /// <summary>
        /// There is no DefaultValue here because repeated fields are written once per element under
        /// field 4. An empty list produces no bytes, and three strings produce three separate
        /// length-prefixed records.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"my_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 4, ElementName = "my_list")]
        public List<string> my_list
        {
            get { return _my_list; }
            set { _my_list = value; }
        }
        #region IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
