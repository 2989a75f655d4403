/*
 * Declares a seven-field response message. It holds the char_id, key, start_index and number
 * fields of PBConsignListExRequire under shifted tag numbers, and adds a signed ret_code at tag 1,
 * a repeated string info_list at tag 6 and a total_count at tag 7. Because the tags differ
 * (char_id is tag 1 in the request and tag 2 here), bytes of one type cannot be decoded as the
 * other. Scalars become XML attributes and info_list becomes repeated elements.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBConsignListExResponse")]
    [XmlType(TypeName = @"PBConsignListExResponse")]
    public class PBConsignListExResponse : IExtensible
    {

        public PBConsignListExResponse() {    }

        /// <summary>
        /// ZigZag keeps a negative result code short: -3 is sent as 5, one varint byte, and 0 is
        /// omitted as the DefaultValue.
        /// </summary>
        private int _ret_code;
        [DefaultValue(default(int))]
        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private ulong _char_id;
        [ProtoMember(2, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        /// <summary>
        /// Initialized to "" so readers never see null when tag 3 is absent; an empty key and a
        /// missing key look the same after a round trip.
        /// </summary>
        private string _key = string.Empty;
        [DefaultValue("")]
        [XmlAttribute("key")]
        [ProtoMember(3, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        private int _start_index;
        [DefaultValue(default(int))]
        [XmlAttribute("start_index")]
        [ProtoMember(4, IsRequired = false, Name = @"start_index", DataFormat = DataFormat.ZigZag)]
        public int start_index
        {
            get { return _start_index; }
            set { _start_index = value; }
        }

        private int _number;
        [ProtoMember(5, IsRequired = false, Name = @"number", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("number")]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// Each string is sent as its own length-delimited tag 6 record in list order. An empty
        /// list writes nothing, and reading adds to this list, which exists from construction.
        /// </summary>
        private List<string> _info_list = new List<string>();
        [XmlElement("info_list", Order = 6)]
        [ProtoMember(6, Name = @"info_list", DataFormat = DataFormat.Default)]
        public List<string> info_list
        {
            get { return _info_list; }
            set { _info_list = value; }
        }

        /// <summary>
        /// ZigZag int at tag 7. A zero matches the DefaultValue and is left out, so a reader gets 0
        /// both for an explicit zero and for a missing field.
        /// </summary>
        private int _total_count;
        [DefaultValue(default(int))]
        [XmlAttribute("total_count")]
        [ProtoMember(7, IsRequired = false, Name = @"total_count", DataFormat = DataFormat.ZigZag)]
        public int total_count
        {
            get { return _total_count; }
            set { _total_count = value; }
        }
        /// <summary>
        /// Holds fields with tags outside 1 to 7 so they are written back after a read; allocated
        /// only when asked for with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
