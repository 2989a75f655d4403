/*
 * Answers a listing submission with ret_code, the char_id, an item_id, the cost and a repeated
 * my_list of strings as fields 1 to 5. The two ids are fixed64, and ret_code and cost are plain
 * varints. cost shares its name and encoding with the request's cost field but sits at number 4
 * here instead of 8.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignUpResponse")]
    [XmlType(TypeName = "PBConsignUpResponse")]
    public class PBConsignUpResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        private ulong _char_id;
        /// <summary>
        /// item_id is fixed64 at field 3: tag 0x19 and then eight bytes, even when the id is 1.
        /// </summary>
        private ulong _item_id;
        private int _cost;
        /// <summary>
        /// Initialised empty. Incoming my_list entries are appended to it during reading, one per
        /// field-5 record.
        /// </summary>
        private global::System.Collections.Generic.List<string> _my_list = new global::System.Collections.Generic.List<string>();

        public PBConsignUpResponse() { }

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

        [global::System.Xml.Serialization.XmlAttribute("item_id")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("cost")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// Field 5 is the highest number here, and each string is written separately. XmlSerializer
        /// emits the entries as my_list child elements, while the scalar fields stay attributes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"my_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 5, ElementName = "my_list")]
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
