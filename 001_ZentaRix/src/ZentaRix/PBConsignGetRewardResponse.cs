/*
 * Carries a ret_code, the char_id and consign_id it applies to, and a repeated info_list of
 * strings as field 4. The two ulong ids are fixed64, and ret_code is a plain varint. The request
 * and response types with the shorter Rwd spelling declare no fields, so this type is the only one
 * in the set that carries data for this exchange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignGetRewardResponse")]
    [XmlType(TypeName = "PBConsignGetRewardResponse")]
    public class PBConsignGetRewardResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        private ulong _char_id;
        private ulong _consign_id;
        /// <summary>
        /// Created empty, so the list is not null unless a setter replaces it. Reading appends
        /// entries to whatever the list already holds.
        /// </summary>
        private global::System.Collections.Generic.List<string> _info_list = new global::System.Collections.Generic.List<string>();

        public PBConsignGetRewardResponse() { }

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

        [global::System.Xml.Serialization.XmlAttribute("consign_id")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"consign_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong consign_id
        {
            get { return _consign_id; }
            set { _consign_id = value; }
        }
        /// <summary>
        /// Each string is written as its own field-4 record. Two strings of ten ASCII characters
        /// take 2 × (1 tag + 1 length + 10) = 24 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 4, ElementName = "info_list")]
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
