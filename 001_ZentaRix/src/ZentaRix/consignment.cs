/*
 * Defines data-only message types for consignment actions, an exchange shop, rewards and goals,
 * each of which can be read and written as protobuf through protobuf-net and as XML through
 * XmlSerializer. Request types carry a single identifier such as consign_id, or shop_id with
 * goods_id, while response types carry an int ret_code and, for some actions, a list of
 * PBMsgMyConsign or one nested item. PBMsgExchangeShopInfoResponse nests a PBMsgExchangeShop,
 * which holds a list of PBMsgExchangeItem, so one response carries the whole shop. No type holds
 * logic or shared state; each keeps its own slot for protobuf fields it does not declare.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;


using ProtoBuf;

using System.Xml;

using System.Xml.Serialization;

namespace ZentaRix

{
    /// <summary>
    /// The ProtoContract and XmlType names fix the message name for both formats, so renaming the
    /// C# class alone does not change them; IExtensible lets protobuf-net keep unknown fields when
    /// it reads this type.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignUpResponse"), ProtoContract(Name = "PBMsgConsignUpResponse")]
    public class PBMsgConsignUpResponse : IExtensible
    {

        private int _ret_code;
        /// <summary>
        /// ZigZag maps signed values to small unsigned ones before varint encoding: 0 becomes 0, -1
        /// becomes 1, 1 becomes 2 and -2 becomes 3, so a negative code takes one byte instead of
        /// ten. With IsRequired false and DefaultValue(0), protobuf-net skips writing a zero, and a
        /// reader then sees 0 from the field's own default.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set
            {
                _ret_code = value;
            }
        }
        /// <summary>
        /// The initializer means a new instance has an empty list rather than null; protobuf-net
        /// adds decoded elements to whatever list the getter returns, and an empty list writes no
        /// bytes.
        /// </summary>
        private List<PBMsgMyConsign> _my_list = new List<PBMsgMyConsign>();
        /// <summary>
        /// This is a repeated field, so each element is written as its own entry under tag 2 and
        /// element order is kept.
        /// </summary>
        [ProtoMember(2, Name = "my_list", DataFormat = DataFormat.Default)]
        [XmlElement("my_list", Order = 2)]
        public List<PBMsgMyConsign> my_list
        {
            get { return _my_list; }
            set
            {
                _my_list = value;
            }
        }
        /// <summary>
        /// Holds fields from the wire that this class does not declare, so they can be written back
        /// out unchanged; it stays null until protobuf-net asks for it.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true
        /// and otherwise returns the current one, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only a consign_id, so an instance with the id left at 0 serializes to zero bytes.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignDownRequire"), ProtoContract(Name = "PBMsgConsignDownRequire")]
    public class PBMsgConsignDownRequire : IExtensible
    {

        private ulong _consign_id;
        /// <summary>
        /// TwosComplement on an unsigned field is plain varint: an id below 128 takes one byte,
        /// while ulong.MaxValue takes ten. With DefaultValue(default(ulong)) an id of 0 is not
        /// written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "consign_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
        [XmlAttribute("consign_id")]
        public ulong consign_id
        {
            get { return _consign_id; }
            set
            {
                _consign_id = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same tags and formats as PBMsgConsignUpResponse, so the bytes of one parse as the
    /// other; only tag numbers and wire types reach the wire, not the class names.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignDownResponse"), ProtoContract(Name = "PBMsgConsignDownResponse")]
    public class PBMsgConsignDownResponse : IExtensible
    {

        private int _ret_code;
        [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set
            {
                _ret_code = value;
            }
        }
        /// <summary>
        /// Same list rules as the other my_list fields: never null after construction, and empty
        /// means nothing is written under tag 2.
        /// </summary>
        private List<PBMsgMyConsign> _my_list = new List<PBMsgMyConsign>();
        [ProtoMember(2, Name = "my_list", DataFormat = DataFormat.Default)]
        [XmlElement("my_list", Order = 2)]
        public List<PBMsgMyConsign> my_list
        {
            get { return _my_list; }
            set
            {
                _my_list = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Identical in layout to PBMsgConsignDownRequire; only the message name differs.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignBuyRequire"), ProtoContract(Name = "PBMsgConsignBuyRequire")]
    public class PBMsgConsignBuyRequire : IExtensible
    {

        private ulong _consign_id;
        [ProtoMember(1, IsRequired = false, Name = "consign_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
        [XmlAttribute("consign_id")]
        public ulong consign_id
        {
            get { return _consign_id; }
            set
            {
                _consign_id = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only a ret_code, so a response with code 0 serializes to zero bytes.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignBuyResponse"), ProtoContract(Name = "PBMsgConsignBuyResponse")]
    public class PBMsgConsignBuyResponse : IExtensible
    {

        private int _ret_code;
        [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set
            {
                _ret_code = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single consign_id layout as the other consign requests.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignToolTipRequire"), ProtoContract(Name = "PBMsgConsignToolTipRequire")]
    public class PBMsgConsignToolTipRequire : IExtensible
    {

        private ulong _consign_id;
        [ProtoMember(1, IsRequired = false, Name = "consign_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
        [XmlAttribute("consign_id")]
        public ulong consign_id
        {
            get { return _consign_id; }
            set
            {
                _consign_id = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Returns a ret_code and one nested PBMsgItem instead of a list.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignToolTipResponse"), ProtoContract(Name = "PBMsgConsignToolTipResponse")]
    public class PBMsgConsignToolTipResponse : IExtensible
    {

        private int _ret_code;
        [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set
            {
                _ret_code = value;
            }
        }
        private PBMsgItem _item;
        /// <summary>
        /// DefaultValue(null) means a null item is left out of the output; a reader then finds item
        /// null, so callers must check it before use.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "item", DataFormat = DataFormat.Default), DefaultValue(null)]
        [XmlElement("item", Order = 2)]
        public PBMsgItem item
        {
            get { return _item; }
            set
            {
                _item = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single consign_id layout as the other consign requests.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignGetRewardRequire"), ProtoContract(Name = "PBMsgConsignGetRewardRequire")]
    public class PBMsgConsignGetRewardRequire : IExtensible
    {

        private ulong _consign_id;
        [ProtoMember(1, IsRequired = false, Name = "consign_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
        [XmlAttribute("consign_id")]
        public ulong consign_id
        {
            get { return _consign_id; }
            set
            {
                _consign_id = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as the Up and Down responses: a ret_code under tag 1 and a repeated
    /// PBMsgMyConsign under tag 2.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgConsignGetRewardResponse"), ProtoContract(Name = "PBMsgConsignGetRewardResponse")]
    public class PBMsgConsignGetRewardResponse : IExtensible
    {

        private int _ret_code;
        [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set
            {
                _ret_code = value;
            }
        }
        private List<PBMsgMyConsign> _my_list = new List<PBMsgMyConsign>();
        [ProtoMember(2, Name = "my_list", DataFormat = DataFormat.Default)]
        [XmlElement("my_list", Order = 2)]
        public List<PBMsgMyConsign> my_list
        {
            get { return _my_list; }
            set
            {
                _my_list = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups a shop_id, a start_time and end_time pair, and the list of exchangeable entries into
    /// one message.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgExchangeShop"), ProtoContract(Name = "PBMsgExchangeShop")]
    public class PBMsgExchangeShop : IExtensible
    {

        private int _start_time;
        /// <summary>
        /// Both times are signed ints with ZigZag, so a time of 0 is omitted and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "start_time", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("start_time")]
        public int start_time
        {
            get { return _start_time; }
            set
            {
                _start_time = value;
            }
        }
        private int _end_time;
        [ProtoMember(2, IsRequired = false, Name = "end_time", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("end_time")]
        public int end_time
        {
            get { return _end_time; }
            set
            {
                _end_time = value;
            }
        }
        /// <summary>
        /// Each PBMsgExchangeItem is written as a nested message under tag 3, in list order.
        /// </summary>
        private List<PBMsgExchangeItem> _exchange_items = new List<PBMsgExchangeItem>();
        [ProtoMember(3, Name = "exchange_items", DataFormat = DataFormat.Default)]
        [XmlElement("exchange_items", Order = 3)]
        public List<PBMsgExchangeItem> exchange_items
        {
            get { return _exchange_items; }
            set
            {
                _exchange_items = value;
            }
        }
        private int _shop_id;
        /// <summary>
        /// Uses tag 4 even though it is declared after the list; protobuf-net identifies fields by
        /// tag, not position, and in XML it is an attribute, so element Order does not apply to it.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "shop_id", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("shop_id")]
        public int shop_id
        {
            get { return _shop_id; }
            set
            {
                _shop_id = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a template entry with two counters; nothing here relates ex_count to total_count, so
    /// any limit between them is enforced elsewhere.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgExchangeItem"), ProtoContract(Name = "PBMsgExchangeItem")]
    public class PBMsgExchangeItem : IExtensible
    {

        private PBTmplExchangeItem _tmpl_item;
        /// <summary>
        /// A nested message that is omitted when null and read back as null when absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "tmpl_item", DataFormat = DataFormat.Default), DefaultValue(null)]
        [XmlElement("tmpl_item", Order = 1)]
        public PBTmplExchangeItem tmpl_item
        {
            get { return _tmpl_item; }
            set
            {
                _tmpl_item = value;
            }
        }
        private int _ex_count;
        /// <summary>
        /// ZigZag-encoded and omitted at 0, like total_count below.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "ex_count", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ex_count")]
        public int ex_count
        {
            get { return _ex_count; }
            set
            {
                _ex_count = value;
            }
        }
        private int _total_count;
        [ProtoMember(3, IsRequired = false, Name = "total_count", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("total_count")]
        public int total_count
        {
            get { return _total_count; }
            set
            {
                _total_count = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so an instance serializes to zero bytes and any fields it receives end
    /// up only in its extension store.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgExchangeShopInfoRequest"), ProtoContract(Name = "PBMsgExchangeShopInfoRequest")]
    public class PBMsgExchangeShopInfoRequest : IExtensible
    {

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A response that returns a ret_code together with the full shop.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgExchangeShopInfoResponse"), ProtoContract(Name = "PBMsgExchangeShopInfoResponse")]
    public class PBMsgExchangeShopInfoResponse : IExtensible
    {

        private int _ret_code;
        [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set
            {
                _ret_code = value;
            }
        }
        private PBMsgExchangeShop _exchange_shop;
        /// <summary>
        /// Left out of the output when null, so a reader gets a null exchange_shop unless the
        /// sender set one.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "exchange_shop", DataFormat = DataFormat.Default), DefaultValue(null)]
        [XmlElement("exchange_shop", Order = 2)]
        public PBMsgExchangeShop exchange_shop
        {
            get { return _exchange_shop; }
            set
            {
                _exchange_shop = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Names one entry in one shop: shop_id under tag 1 and goods_id under tag 2, both ZigZag ints
    /// omitted at 0.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgExchangeShopExRequest"), ProtoContract(Name = "PBMsgExchangeShopExRequest")]
    public class PBMsgExchangeShopExRequest : IExtensible
    {

        private int _shop_id;
        [ProtoMember(1, IsRequired = false, Name = "shop_id", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("shop_id")]
        public int shop_id
        {
            get { return _shop_id; }
            set
            {
                _shop_id = value;
            }
        }
        private int _goods_id;
        [ProtoMember(2, IsRequired = false, Name = "goods_id", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("goods_id")]
        public int goods_id
        {
            get { return _goods_id; }
            set
            {
                _goods_id = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Returns a ret_code and a single PBMsgExchangeItem, not the whole shop.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgExchangeShopExResponse"), ProtoContract(Name = "PBMsgExchangeShopExResponse")]
    public class PBMsgExchangeShopExResponse : IExtensible
    {

        private int _ret_code;
        [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set
            {
                _ret_code = value;
            }
        }
        private PBMsgExchangeItem _exchange_item;
        /// <summary>
        /// Omitted when null; a reader gets null if the sender did not include it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "exchange_item", DataFormat = DataFormat.Default), DefaultValue(null)]
        [XmlElement("exchange_item", Order = 2)]
        public PBMsgExchangeItem exchange_item
        {
            get { return _exchange_item; }
            set
            {
                _exchange_item = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A pair of a sheet_id and a quantity; unlike the message types above, its name has no Msg
    /// part.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBReward"), ProtoContract(Name = "PBReward")]
    public class PBReward : IExtensible
    {

        private uint _sheet_id;
        /// <summary>
        /// Unsigned and plain varint, so 0 is omitted and values below 128 take one byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "sheet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set
            {
                _sheet_id = value;
            }
        }
        private int _quantity;
        /// <summary>
        /// Signed with ZigZag, so a negative quantity still encodes compactly: -3 is written as 5.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "quantity", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        [XmlAttribute("quantity")]
        public int quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a nested PBDynStr with a process_str string.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBGoal"), ProtoContract(Name = "PBGoal")]
    public class PBGoal : IExtensible
    {

        private PBDynStr _dyn_str;
        /// <summary>
        /// Omitted when null, and read back as null if absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "dyn_str", DataFormat = DataFormat.Default), DefaultValue(null)]
        [XmlElement("dyn_str", Order = 1)]
        public PBDynStr dyn_str
        {
            get { return _dyn_str; }
            set
            {
                _dyn_str = value;
            }
        }
        private string _process_str = "";
        /// <summary>
        /// The initializer matches the declared default, so a new instance has a non-null string
        /// and writes nothing for this field until it is changed.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "process_str", DataFormat = DataFormat.Default), DefaultValue("")]
        [XmlAttribute("process_str")]
        public string process_str
        {
            get { return _process_str; }
            set
            {
                _process_str = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
