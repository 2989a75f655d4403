/*
 * Declares a six-field request message for protobuf-net and XmlSerializer: a ulong char_id, a
 * string key, a repeated uint key_list, and three signed ints start_index, number and account_type
 * at tags 4 to 6. The scalar fields map to XML attributes and key_list maps to repeated key_list
 * elements. None of the fields are checked, so any combination can be sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBConsignListExRequire")]
    [XmlType(TypeName = @"PBConsignListExRequire")]
    public class PBConsignListExRequire : IExtensible
    {

        public PBConsignListExRequire()
        {
        }

        private ulong _char_id;
        [ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so a message read without tag 2 still gives
        /// callers ""; a value equal to the DefaultValue of "" is left out when writing.
        /// </summary>
        private string _key = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("key")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Repeated tag 3 with no IsPacked, so each uint carries its own tag header. The list
        /// exists from construction, so a missing field reads back as an empty list, and
        /// protobuf-net adds incoming values to it in wire order.
        /// </summary>
        private List<uint> _key_list = new List<uint>();
        [ProtoMember(3, Name = @"key_list", DataFormat = DataFormat.TwosComplement)]
        [XmlElement("key_list", Order = 3)]
        public List<uint> key_list
        {
            get { return _key_list; }
            set { _key_list = value; }
        }

        private int _start_index;
        /// <summary>
        /// ZigZag maps signed values to unsigned before the varint, so -1 becomes 1 and 1 becomes
        /// 2, keeping small negatives to one byte instead of the ten a plain negative int varint
        /// needs.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"start_index", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("start_index")]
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

        private int _account_type;
        [XmlAttribute("account_type")]
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"account_type", DataFormat = DataFormat.ZigZag)]
        public int account_type
        {
            get { return _account_type; }
            set { _account_type = value; }
        }

        /// <summary>
        /// Backs IExtensible: protobuf-net parks here any tags other than 1 to 6, so they are kept
        /// through a read and a rewrite; the store is created lazily.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
