/*
 * Describes the outcome of a purchase as a protobuf-net message with twelve numbered fields, also
 * writable as XML attributes through XmlSerializer. It repeats the identifying fields of the
 * request type under different numbers: game_id is field 1 in the request but field 2 here. Data
 * written as one type therefore means nothing when read as the other. Integer fields at zero and
 * an empty pb_item are left off the wire, and a reader then keeps the initial values, so zero and
 * absent cannot be told apart.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignBuyResponse")]
    [XmlType(TypeName = "PBConsignBuyResponse")]
    public class PBConsignBuyResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ret_code is field 1 and is encoded as a plain varint. A small non-negative code costs
        /// two bytes with its tag, while any negative code costs eleven.
        /// </summary>
        private int _ret_code;
        private uint _game_id;
        private uint _gw_id;
        private uint _user_id;
        private uint _role_id;
        private ulong _consign_id;
        /// <summary>
        /// tax, src_balance, dst_balance and price are signed varints without zigzag encoding, so a
        /// value of -5 costs ten payload bytes while 5 costs one.
        /// </summary>
        private int _tax;
        /// <summary>
        /// Initialised to empty, so pb_item is not null after construction. Because its
        /// DefaultValue is also empty, an empty string is not written and a reader keeps this
        /// initial value.
        /// </summary>
        private string _pb_item = "";
        private int _src_balance;
        private int _dst_balance;
        /// <summary>
        /// dst_role_id is field 11, placed after the two balances. Like the other ids it is
        /// fixed32: tag byte 0x5D followed by four bytes.
        /// </summary>
        private uint _dst_role_id;
        /// <summary>
        /// price closes the message as field 12 (tag byte 0x60) and is a varint, so a price of 100
        /// takes two bytes in total.
        /// </summary>
        private int _price;

        public PBConsignBuyResponse() { }

        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("game_id")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"game_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("gw_id")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gw_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint gw_id
        {
            get { return _gw_id; }
            set { _gw_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("user_id")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("role_id")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("consign_id")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"consign_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong consign_id
        {
            get { return _consign_id; }
            set { _consign_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("tax")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"tax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tax
        {
            get { return _tax; }
            set { _tax = value; }
        }

        /// <summary>
        /// pb_item uses DataFormat.Default, so it is written as length-prefixed UTF-8. A
        /// three-letter ASCII string costs one tag byte, one length byte and three data bytes.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("pb_item")]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"pb_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pb_item
        {
            get { return _pb_item; }
            set { _pb_item = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("src_balance")]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"src_balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int src_balance
        {
            get { return _src_balance; }
            set { _src_balance = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("dst_balance")]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"dst_balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dst_balance
        {
            get { return _dst_balance; }
            set { _dst_balance = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("dst_role_id")]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"dst_role_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint dst_role_id
        {
            get { return _dst_role_id; }
            set { _dst_role_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("price")]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        #region IExtensible

        /// <summary>
        /// Keeps unknown fields from a peer. It stays null until such a field is read or
        /// GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
