/*
 * Submits one item for consignment with the caller's identities, the item as a string and a set of
 * pricing fields, numbered 1 to 9. Unlike the buy request, it carries both a 64-bit char_id and
 * the 32-bit user, role and game ids, with game_id at field 4 rather than 1. The item field is
 * spelled pbItem in C#, protobuf and XML, while the responses use pb_item. XML readers need the
 * exact name, whereas protobuf matches only field numbers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignUpRequire")]
    [XmlType(TypeName = "PBConsignUpRequire")]
    public class PBConsignUpRequire : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// char_id is fixed64 field 1: tag byte 0x09 and then eight bytes.
        /// </summary>
        private ulong _char_id;
        /// <summary>
        /// user_id, role_id and game_id are fixed32 with tags 0x15, 0x1D and 0x25, each followed by
        /// four bytes.
        /// </summary>
        private uint _user_id;
        private uint _role_id;
        private uint _game_id;
        private string _pbItem = "";
        /// <summary>
        /// price is a signed varint, while price_type next to it is an unsigned fixed32. A price of
        /// 300 needs two varint bytes, 0xAC 0x02.
        /// </summary>
        private int _price;
        private uint _price_type;
        /// <summary>
        /// cost and account_type are varints like price. A zero for either is dropped from the
        /// output and read back as zero, so zero and absent are indistinguishable.
        /// </summary>
        private int _cost;
        private int _account_type;

        public PBConsignUpRequire() { }

        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("user_id")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("role_id")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("game_id")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"game_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }

        /// <summary>
        /// A length-prefixed string under field 5. The empty initial value is not written, and a
        /// string longer than 127 UTF-8 bytes needs a two-byte length prefix.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("pbItem")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pbItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pbItem
        {
            get { return _pbItem; }
            set { _pbItem = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("price")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        
        [global::System.Xml.Serialization.XmlAttribute("price_type")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"price_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint price_type
        {
            get { return _price_type; }
            set { _price_type = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("cost")]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("account_type")]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"account_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int account_type
        {
            get { return _account_type; }
            set { _account_type = value; }
        }

        #region IExtensible

        /// <summary>
        /// Collects fields this contract does not number, so they survive being read and written
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
