#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
namespace ZentaRix
{

    /// <summary>
    /// Carries one signed sheet_id as protobuf field 1. A value of 0 is not written, so an instance
    /// left at default serializes to zero bytes unless extension data was captured on read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponExchangeRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponExchangeRequest")]
    public class PBMagicWeaponExchangeRequest : global::ProtoBuf.IExtensible
    {
        private int _sheet_id;
        /// <summary>
        /// ZigZag maps signed to unsigned before varint encoding: 0 becomes 0, -1 becomes 1, 1
        /// becomes 2, -2 becomes 3, so small negatives stay one byte where a plain varint would
        /// spend ten. The DefaultValue of 0 makes protobuf-net skip the field when it holds 0, and
        /// a reader that finds it absent leaves 0, so 0 and "not sent" look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        public int sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        /// <summary>
        /// Holds field data whose numbers this class does not declare. It stays null until
        /// protobuf-net asks for it with createIfMissing set, so a message carrying extra field
        /// numbers can be written back without losing them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference. Extensible.GetExtensionObject allocates storage into the ref
        /// field on first demand and returns the stored object after that.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Response with a status code and an optional nested item list.
    /// PBMagicWeaponDebrisInfoResponse and PBResolveInfoResponse use the same two field numbers and
    /// types, so bytes of any one of the three parse as the others.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponExchangeResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponExchangeResponse")]
    public class PBMagicWeaponExchangeResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        /// <summary>
        /// Because 0 is the default and is not written, a response whose only content is ret_code 0
        /// and a null item_list is an empty byte sequence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private ZentaRix.PBMagicWeaponItemList _item_list;
        /// <summary>
        /// DataFormat.Default on a message type writes field 2 as a length-prefixed embedded
        /// message. A null item_list is skipped and reads back as null. A non-null list object with
        /// no entries is written as field 2 with length 0 and reads back non-null, so callers must
        /// null-check before touching item.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::System.Xml.Serialization.XmlElement(@"item_list", Order = 2)]
        public ZentaRix.PBMagicWeaponItemList item_list
        {
            get { return _item_list; }
            set { _item_list = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no fields of its own. A fresh instance serializes to zero bytes, and its only possible
    /// content is extension data captured from a received message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponDebrisInfoRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponDebrisInfoRequest")]
    public class PBMagicWeaponDebrisInfoRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same field numbers and types as PBMagicWeaponExchangeResponse, so the two are
    /// interchangeable on the wire. Only the contract and XML type names differ, and those do not
    /// appear in the binary bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponDebrisInfoResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponDebrisInfoResponse")]
    public class PBMagicWeaponDebrisInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private ZentaRix.PBMagicWeaponItemList _item_list;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::System.Xml.Serialization.XmlElement(@"item_list", Order = 2)]
        public ZentaRix.PBMagicWeaponItemList item_list
        {
            get { return _item_list; }
            set { _item_list = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A third copy of the ret_code plus item_list layout. Changing a field number here changes
    /// only this message's bytes and breaks its byte-level match with the other two.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBResolveInfoResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBResolveInfoResponse")]
    public class PBResolveInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private ZentaRix.PBMagicWeaponItemList _item_list;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::System.Xml.Serialization.XmlElement(@"item_list", Order = 2)]
        public ZentaRix.PBMagicWeaponItemList item_list
        {
            get { return _item_list; }
            set { _item_list = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// One entry of an item collection, made of an unsigned sheet_id and a signed count. It is
    /// shared by PBMagicWeaponItemList and PBCallMagicWeaponListResponse, so a change here alters
    /// both collections' wire format.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponItem")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponItem")]
    public class PBMagicWeaponItem : global::ProtoBuf.IExtensible
    {
        private uint _sheet_id;
        /// <summary>
        /// TwosComplement on a uint is a plain varint, so 200 is written as the two bytes 0xC8
        /// 0x01. The signed ZigZag sheet_id of PBMagicWeaponExchangeRequest encodes the same 200 as
        /// 400, bytes 0x90 0x03, so each side must read each field with its own type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private int _count;
        /// <summary>
        /// count is signed and ZigZag encoded, so a negative count round-trips. Because 0 is not
        /// written, an item with count 0 and an item without a count are indistinguishable after
        /// reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("count")]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapping the repeated field in its own message lets the three responses above hold the whole
    /// collection as one nested field that may be null. PBCallMagicWeaponListResponse instead
    /// repeats items directly in its own field 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponItemList")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponItemList")]
    public class PBMagicWeaponItemList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared before the list here, but member order in the class has no effect on either
        /// format. protobuf-net goes by field number and XmlSerializer by Order.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts as an empty list, so Add works on a fresh instance without a null check.
        /// protobuf-net adds decoded entries to whatever list the property returns, so
        /// deserializing into an instance that already holds items appends rather than replaces.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBMagicWeaponItem> _item = new global::System.Collections.Generic.List<ZentaRix.PBMagicWeaponItem>();
        /// <summary>
        /// There is no IsRequired or DefaultValue on this list. Each PBMagicWeaponItem is written
        /// as its own field 1 entry in list order. An empty list writes nothing, so an empty list
        /// and a missing one read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("item", Order = 1)]
        public global::System.Collections.Generic.List<ZentaRix.PBMagicWeaponItem> item
        {
            get { return _item; }
            set { _item = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a status code and a single 64-bit magicweapon_id instead of an item list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBExchangeMagicWeaponResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBExchangeMagicWeaponResponse")]
    public class PBExchangeMagicWeaponResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private ulong _magicweapon_id;
        /// <summary>
        /// An unsigned 64-bit varint: ids up to 127 take one byte, and ids at or above 2^63 take
        /// ten. An id of 0 is never written, so it cannot be told apart from an absent id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"magicweapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("magicweapon_id")]
        public ulong magicweapon_id
        {
            get { return _magicweapon_id; }
            set { _magicweapon_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Another field-less message, whose instances carry nothing but captured extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponCallInfoRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponCallInfoRequest")]
    public class PBMagicWeaponCallInfoRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only call_type as ZigZag field 1. Its layout is identical to PBExpensiveCallRequest,
    /// so nothing in the bytes themselves tells which of the two was sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBFreeCallRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBFreeCallRequest")]
    public class PBFreeCallRequest : global::ProtoBuf.IExtensible
    {
        private int _call_type;
        /// <summary>
        /// A call_type of 0 is omitted, which makes an instance holding the default an empty
        /// message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"call_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("call_type")]
        public int call_type
        {
            get { return _call_type; }
            set { _call_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBExpensiveCallRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBExpensiveCallRequest")]
    public class PBExpensiveCallRequest : global::ProtoBuf.IExtensible
    {
        private int _call_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"call_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("call_type")]
        public int call_type
        {
            get { return _call_type; }
            set { _call_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds ret_code in field 1 and call_type in field 2. Field 1 of PBFreeCallRequest and
    /// PBExpensiveCallRequest holds call_type, so reading either request's bytes as this type would
    /// place call_type into ret_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBExpensiveTipResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBExpensiveTipResponse")]
    public class PBExpensiveTipResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private int _call_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"call_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("call_type")]
        public int call_type
        {
            get { return _call_type; }
            set { _call_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This response repeats PBMagicWeaponItem entries straight in field 2, while the three
    /// responses that nest PBMagicWeaponItemList hold one wrapper message there. The two shapes are
    /// therefore not interchangeable on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBCallMagicWeaponListResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBCallMagicWeaponListResponse")]
    public class PBCallMagicWeaponListResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Initialized empty so Add works on a new instance. On read, entries are appended to this
        /// list in wire order, and an empty list sends no field 2 at all.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBMagicWeaponItem> _magicweapon_item = new global::System.Collections.Generic.List<ZentaRix.PBMagicWeaponItem>();
        [global::ProtoBuf.ProtoMember(2, Name = @"magicweapon_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("magicweapon_item", Order = 2)]
        public global::System.Collections.Generic.List<ZentaRix.PBMagicWeaponItem> magicweapon_item
        {
            get { return _magicweapon_item; }
            set { _magicweapon_item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only the 64-bit magicweapon_id as field 1. PBMagicWeaponFosterAffirmRequest has the
    /// same layout, and PBMagicWeaponFosterRequest adds foster_type as field 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponFosterInfoRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponFosterInfoRequest")]
    public class PBMagicWeaponFosterInfoRequest : global::ProtoBuf.IExtensible
    {
        private ulong _magicweapon_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"magicweapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("magicweapon_id")]
        public ulong magicweapon_id
        {
            get { return _magicweapon_id; }
            set { _magicweapon_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponFosterRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponFosterRequest")]
    public class PBMagicWeaponFosterRequest : global::ProtoBuf.IExtensible
    {
        private ulong _magicweapon_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"magicweapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("magicweapon_id")]
        public ulong magicweapon_id
        {
            get { return _magicweapon_id; }
            set { _magicweapon_id = value; }
        }
        /// <summary>
        /// foster_type sits in field 2 after the id. Because field 1 matches the info and affirm
        /// requests, a reader expecting either of those accepts these bytes and keeps foster_type
        /// as an unknown field in its extension object.
        /// </summary>
        private int _foster_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"foster_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("foster_type")]
        public int foster_type
        {
            get { return _foster_type; }
            set { _foster_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Layout matches PBMagicWeaponFosterInfoRequest field for field, so only the contract names
    /// separate them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponFosterAffirmRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponFosterAffirmRequest")]
    public class PBMagicWeaponFosterAffirmRequest : global::ProtoBuf.IExtensible
    {
        private ulong _magicweapon_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"magicweapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("magicweapon_id")]
        public ulong magicweapon_id
        {
            get { return _magicweapon_id; }
            set { _magicweapon_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Holds ret_code, magicweapon_id, two signed ints and four optional PBMagicWeaponProperty
    /// blocks in fields 5 to 8. Each block is a separate reference that may be null and is encoded
    /// independently. The same instance assigned to two members is written twice and reads back as
    /// two distinct objects.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponFosterInfoResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponFosterInfoResponse")]
    public class PBMagicWeaponFosterInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private ulong _magicweapon_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"magicweapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("magicweapon_id")]
        public ulong magicweapon_id
        {
            get { return _magicweapon_id; }
            set { _magicweapon_id = value; }
        }
        /// <summary>
        /// delta_score is ZigZag encoded, so a drop such as -5 costs one byte (ZigZag value 9). A
        /// delta of 0 is omitted.
        /// </summary>
        private int _delta_score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"delta_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("delta_score")]
        public int delta_score
        {
            get { return _delta_score; }
            set { _delta_score = value; }
        }
        /// <summary>
        /// extra_property is a plain int in field 4, separate from the extra_property_detail block
        /// in field 8. The two are encoded and defaulted independently, and nothing in this class
        /// keeps them consistent.
        /// </summary>
        private int _extra_property;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"extra_property", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("extra_property")]
        public int extra_property
        {
            get { return _extra_property; }
            set { _extra_property = value; }
        }
        /// <summary>
        /// The capital P belongs to both the protobuf Name and the XML element name. Renaming the
        /// C# property alone changes neither, but changing the member number 5 changes the bytes.
        /// </summary>
        private ZentaRix.PBMagicWeaponProperty _delta_Property;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"delta_Property", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::System.Xml.Serialization.XmlElement(@"delta_Property", Order = 5)]
        public ZentaRix.PBMagicWeaponProperty delta_Property
        {
            get { return _delta_Property; }
            set { _delta_Property = value; }
        }
        /// <summary>
        /// A non-null block whose five values are all 0 is still written, as field 6 with length 0,
        /// and reads back as a non-null instance of zeros. Only null removes the field.
        /// </summary>
        private ZentaRix.PBMagicWeaponProperty _property_max_value;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"property_max_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::System.Xml.Serialization.XmlElement(@"property_max_value", Order = 6)]
        public ZentaRix.PBMagicWeaponProperty property_max_value
        {
            get { return _property_max_value; }
            set { _property_max_value = value; }
        }
        /// <summary>
        /// The min and max blocks are independent objects, and this type enforces no ordering
        /// between their values.
        /// </summary>
        private ZentaRix.PBMagicWeaponProperty _property_min_value;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"property_min_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::System.Xml.Serialization.XmlElement(@"property_min_value", Order = 7)]
        public ZentaRix.PBMagicWeaponProperty property_min_value
        {
            get { return _property_min_value; }
            set { _property_min_value = value; }
        }
        private ZentaRix.PBMagicWeaponProperty _extra_property_detail;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"extra_property_detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::System.Xml.Serialization.XmlElement(@"extra_property_detail", Order = 8)]
        public ZentaRix.PBMagicWeaponProperty extra_property_detail
        {
            get { return _extra_property_detail; }
            set { _extra_property_detail = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds five signed stat values in fields 1 to 5, all ZigZag with default 0, and
    /// PBMagicWeaponFosterInfoResponse uses it four times. Fields left at 0 are skipped, so an
    /// all-zero instance has no bytes of its own. A value of -1 costs one byte (ZigZag value 1).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponProperty")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponProperty")]
    public class PBMagicWeaponProperty : global::ProtoBuf.IExtensible
    {
        private int _constitution;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"constitution", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("constitution")]
        public int constitution
        {
            get { return _constitution; }
            set { _constitution = value; }
        }
        private int _energy;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"energy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("energy")]
        public int energy
        {
            get { return _energy; }
            set { _energy = value; }
        }
        private int _strength;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"strength", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("strength")]
        public int strength
        {
            get { return _strength; }
            set { _strength = value; }
        }
        private int _intelligence;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"intelligence", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("intelligence")]
        public int intelligence
        {
            get { return _intelligence; }
            set { _intelligence = value; }
        }
        private int _dexterity;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"dexterity", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("dexterity")]
        public int dexterity
        {
            get { return _dexterity; }
            set { _dexterity = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Pairs a target magicweapon_id in field 1 with a repeated list of PBSwallowItem entries in
    /// field 2. Each entry is written as its own length-prefixed field 2, in list order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMagicWeaponSwallowRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponSwallowRequest")]
    public class PBMagicWeaponSwallowRequest : global::ProtoBuf.IExtensible
    {
        private ulong _magicweapon_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"magicweapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("magicweapon_id")]
        public ulong magicweapon_id
        {
            get { return _magicweapon_id; }
            set { _magicweapon_id = value; }
        }
        /// <summary>
        /// Starts empty so entries can be added at once. An empty list sends no field 2, and
        /// reading appends decoded entries to whatever list the property returns.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBSwallowItem> _swallow_list = new global::System.Collections.Generic.List<ZentaRix.PBSwallowItem>();
        [global::ProtoBuf.ProtoMember(2, Name = @"swallow_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("swallow_list", Order = 2)]
        public global::System.Collections.Generic.List<ZentaRix.PBSwallowItem> swallow_list
        {
            get { return _swallow_list; }
            set { _swallow_list = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
