/*
 * Defines protobuf-net message contracts for three gem actions, enchase, remove and unlock, each
 * as a request and response pair. It also defines a character info message that bundles base data,
 * properties, items, gem states and pet data. Every class is a plain property bag with no
 * validation or logic, so all rules come from the serializer attributes. The ProtoMember numbers
 * are the wire identity and must stay fixed once peers exchange data; the names only matter for
 * XML and schema output. Each class implements IExtensible so that fields it does not declare
 * survive a read followed by a write.
 */
namespace ZentaRix
{

    /// <summary>
    /// The ProtoContract and XmlType names repeat the class name, so one object can travel either
    /// as protobuf bytes or as XML.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGemEnchaseRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGemEnchaseRequest")]
    public class PBGemEnchaseRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and protobuf-net builds
        /// instances through it when reading.
        /// </summary>
        public PBGemEnchaseRequest() {}
        private uint _gem_type = default(uint);
        /// <summary>
        /// TwosComplement on a uint writes a plain varint, so values below 128 take one byte and
        /// 300 takes two. Because of DefaultValue 0, protobuf-net leaves a zero out of the output,
        /// and a missing field reads back as the initializer's 0. A sent 0 therefore cannot be told
        /// apart from an unset field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_type")]
        public uint gem_type
        {
            get { return _gem_type; }
            set { _gem_type = value; }
        }
        private uint _gem_index = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_index")]
        public uint gem_index
        {
            get { return _gem_index; }
            set { _gem_index = value; }
        }
        /// <summary>
        /// sheetId exists only in the enchase request, at tag 3; neither the remove request nor the
        /// unlock request carries it.
        /// </summary>
        private uint _sheetId = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sheetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="sheetId")]
        public uint sheetId
        {
            get { return _sheetId; }
            set { _sheetId = value; }
        }
        /// <summary>
        /// Holds wire fields whose tags this class does not declare, so a message from a wider
        /// schema keeps them on rewrite. It stays null until protobuf-net asks for it with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The explicit implementation keeps this off the public surface, and the ref lets the
        /// library helper store a newly created extension back into the field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGemEnchaseResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGemEnchaseResponse")]
    public class PBGemEnchaseResponse : global::ProtoBuf.IExtensible
    {
        public PBGemEnchaseResponse() {}
        private int _ret_code = default(int);
        /// <summary>
        /// ZigZag maps a signed value to unsigned before the varint, so small negatives stay short:
        /// 0→0, -1→1, 1→2, -2→3. A TwosComplement int of -1 would take ten bytes instead. Sender
        /// and reader must agree on ZigZag or the values decode wrongly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// This is a nested message, so when the field is absent the property stays null. A
        /// response carrying only ret_code has no state, and readers must check for null before
        /// use. DefaultValue(null) keeps a null from being written.
        /// </summary>
        private ZentaRix.PBGemState _state = default(ZentaRix.PBGemState);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(ElementName="state", Order=2)]
        public ZentaRix.PBGemState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Uses the same tags 1 and 2 as the enchase request for gem_type and gem_index, but has no
    /// sheetId.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGemRemoveRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGemRemoveRequest")]
    public class PBGemRemoveRequest : global::ProtoBuf.IExtensible
    {
        public PBGemRemoveRequest() {}
        private uint _gem_type = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_type")]
        public uint gem_type
        {
            get { return _gem_type; }
            set { _gem_type = value; }
        }
        private uint _gem_index = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_index")]
        public uint gem_index
        {
            get { return _gem_index; }
            set { _gem_index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same layout as the enchase response: ret_code at tag 1 as ZigZag and a nullable state
    /// message at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGemRemoveResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGemRemoveResponse")]
    public class PBGemRemoveResponse : global::ProtoBuf.IExtensible
    {
        public PBGemRemoveResponse() {}
        private int _ret_code = default(int);
        /// <summary>
        /// ZigZag again, so a negative code costs one or two bytes rather than ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private ZentaRix.PBGemState _state = default(ZentaRix.PBGemState);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(ElementName="state", Order=2)]
        public ZentaRix.PBGemState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only gem_type and gem_index at tags 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGemUnlockRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGemUnlockRequest")]
    public class PBGemUnlockRequest : global::ProtoBuf.IExtensible
    {
        public PBGemUnlockRequest() {}
        private uint _gem_type = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_type")]
        public uint gem_type
        {
            get { return _gem_type; }
            set { _gem_type = value; }
        }
        private uint _gem_index = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_index")]
        public uint gem_index
        {
            get { return _gem_index; }
            set { _gem_index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Echoes gem_type and gem_index instead of returning a state object. Those two fields sit at
    /// tags 2 and 3, one higher than in the unlock request, so the two messages cannot be read with
    /// each other's contract.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGemUnlockResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGemUnlockResponse")]
    public class PBGemUnlockResponse : global::ProtoBuf.IExtensible
    {
        public PBGemUnlockResponse() {}
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private uint _gem_type = default(uint);
        /// <summary>
        /// Tag 2 here, while the request uses tag 1 for the same value; keep the numbers as they
        /// are when editing either class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_type")]
        public uint gem_type
        {
            get { return _gem_type; }
            set { _gem_type = value; }
        }
        private uint _gem_index = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gem_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute(AttributeName="gem_index")]
        public uint gem_index
        {
            get { return _gem_index; }
            set { _gem_index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Aggregates one character snapshot: two single nested messages, two repeated lists and a pet
    /// message at tags 1 to 5, in property order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharInfo")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCharInfo")]
    public class PBMsgCharInfo : global::ProtoBuf.IExtensible
    {
        public PBMsgCharInfo() {}
        
        /// <summary>
        /// Null when the sender omits it; DefaultValue(null) stops a null from being written.
        /// </summary>
        private ZentaRix.PBMsgCharBase _char_base = default(ZentaRix.PBMsgCharBase);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(ElementName="char_base", Order=1)]
        public ZentaRix.PBMsgCharBase char_base
        {
            get { return _char_base; }
            set { _char_base = value; }
        }
        
        private ZentaRix.PBMsgCharProperty _prop_info = default(ZentaRix.PBMsgCharProperty);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"prop_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(ElementName="prop_info", Order=2)]
        public ZentaRix.PBMsgCharProperty prop_info
        {
            get { return _prop_info; }
            set { _prop_info = value; }
        }
        /// <summary>
        /// This is a repeated field, so it has no IsRequired and no DefaultValue; each item is
        /// written as its own length-delimited entry, and an empty list writes nothing. The list
        /// starts empty, so reading appends into it and callers can Add without a null check, but
        /// the setter still accepts null. In XML each item becomes its own item_list element, with
        /// no wrapper element.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBMsgItem> _item_list = new global::System.Collections.Generic.List<ZentaRix.PBMsgItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName="item_list", Order=3)]
        public global::System.Collections.Generic.List<ZentaRix.PBMsgItem> item_list
        {
            get { return _item_list; }
            set { _item_list = value; }
        }
        /// <summary>
        /// Reuses the PBGemState message that the enchase and remove responses carry, so a state
        /// from one of those responses has the same shape as an entry here. The order on the wire
        /// follows list order.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBGemState> _gem_info = new global::System.Collections.Generic.List<ZentaRix.PBGemState>();
        [global::ProtoBuf.ProtoMember(4, Name=@"gem_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName="gem_info", Order=4)]
        public global::System.Collections.Generic.List<ZentaRix.PBGemState> gem_info
        {
            get { return _gem_info; }
            set { _gem_info = value; }
        }

        
        /// <summary>
        /// Nullable like the other nested messages; a character sent without pet data reads back
        /// with pet_info null.
        /// </summary>
        private ZentaRix.PBPetInfo _pet_info = default(ZentaRix.PBPetInfo);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pet_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(ElementName="pet_info", Order=5)]
        public ZentaRix.PBPetInfo pet_info
        {
            get { return _pet_info; }
            set { _pet_info = value; }
        }
        /// <summary>
        /// Keeps unknown tags, such as fields beyond 5 from a wider schema, so they survive when
        /// this object is written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
