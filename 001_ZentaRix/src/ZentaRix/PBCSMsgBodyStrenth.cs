/*
 * Defines protobuf-net message contracts that carry request and response data between two peers,
 * each class being a plain property bag with no logic of its own. Request and response types pair
 * up by name, and the ProtoMember tag numbers, not the property names, fix the binary wire layout,
 * so both ends must share the same numbers and data formats. Every class also maps to XML through
 * XmlSerializer attributes. Each class keeps protobuf fields it does not declare in a private
 * extension slot, so those fields survive a read-then-write round trip. Integers go on the wire as
 * either plain two's-complement or ZigZag varints, chosen per field.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request with two optional nested slot messages at tags 1 and 2. Both start null, and
  /// protobuf-net writes nothing for a null member, so a receiver that gets no such field leaves
  /// its own property null.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgCombineInfoRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgCombineInfoRequest")]
  [global::System.Serializable]
  public class PBMsgCombineInfoRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Public parameterless constructor that both protobuf-net and XmlSerializer use to create an
    /// empty instance before filling its members from the stream.
    /// </summary>
    public PBMsgCombineInfoRequest() {}
    
    /// <summary>
    /// Null here equals the DefaultValue on the property below, so an instance whose slot was never
    /// set serializes with tag 1 left out entirely.
    /// </summary>
    private ZentaRix.PBMsgSlot _designer_slot = null;
    /// <summary>
    /// DataFormat.Default makes the nested message length-delimited, so its field key is (1
    /// &lt;&lt; 3) | 2 = 0x0A. Renaming the property is harmless on the binary wire, but changing
    /// the number 1 breaks compatibility with any peer built against the old tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"designer_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"designer_slot", Order=1)]
    public ZentaRix.PBMsgSlot designer_slot
    {
      get { return _designer_slot; }
      set { _designer_slot = value; }
    }
    /// <summary>
    /// Tag 2, also length-delimited, so its key is (2 &lt;&lt; 3) | 2 = 0x12. XmlElement Order=2
    /// places this element after designer_slot in XML output.
    /// </summary>
    private ZentaRix.PBMsgSlot _legacy_slot = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"legacy_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"legacy_slot", Order=2)]
    public ZentaRix.PBMsgSlot legacy_slot
    {
      get { return _legacy_slot; }
      set { _legacy_slot = value; }
    }
    /// <summary>
    /// Storage for fields whose tags this class does not declare. protobuf-net fills it on read and
    /// writes it back on serialize. It carries no ProtoMember, so it is never written as a field of
    /// its own.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it can only be reached through an IExtensible
    /// reference. Passing the field by ref lets the helper create the extension object on first
    /// need and store it in this instance. createIfMissing tells the helper whether it may allocate
    /// one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with six scalar fields, all written as XML attributes and as plain varints on the
  /// binary wire. Any int equal to 0 or bool equal to false matches its DefaultValue and is
  /// omitted, so a receiver cannot tell a sent zero from an absent field.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgCombineInfoResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgCombineInfoResponse")]
  [global::System.Serializable]
  public class PBMsgCombineInfoResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgCombineInfoResponse() {}
    
    /// <summary>
    /// Backing field left at 0, which is the declared default, so a zero code costs no bytes on the
    /// wire.
    /// </summary>
    private int _ret_code;
    /// <summary>
    /// TwosComplement writes the int as a standard varint. Values 0 to 127 take one byte and 300
    /// takes two, but a negative value such as -1 is sign-extended to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// A bool goes on the wire as varint 0 or 1. Since false is the default, only true is ever
    /// written.
    /// </summary>
    private bool _canLegacy;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"canLegacy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("canLegacy")]
    public bool canLegacy
    {
      get { return _canLegacy; }
      set { _canLegacy = value; }
    }
    /// <summary>
    /// Tag 3. As an XML attribute it has no Order, because attribute order carries no meaning in
    /// XML.
    /// </summary>
    private int _noLegacyMoney;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"noLegacyMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("noLegacyMoney")]
    public int noLegacyMoney
    {
      get { return _noLegacyMoney; }
      set { _noLegacyMoney = value; }
    }
    /// <summary>
    /// Tag 4, encoded the same way as tag 3. Both ends must agree that this is a TwosComplement int
    /// for the decoded value to match.
    /// </summary>
    private int _noLegacyYuanbao;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"noLegacyYuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("noLegacyYuanbao")]
    public int noLegacyYuanbao
    {
      get { return _noLegacyYuanbao; }
      set { _noLegacyYuanbao = value; }
    }
    /// <summary>
    /// Tag 5. A zero amount is omitted and reads back as 0 on the receiving side.
    /// </summary>
    private int _legacyMoney;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"legacyMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("legacyMoney")]
    public int legacyMoney
    {
      get { return _legacyMoney; }
      set { _legacyMoney = value; }
    }
    /// <summary>
    /// Tag 6, the last declared field. Fields with higher tag numbers sent by a peer end up in
    /// extensionObject rather than being dropped.
    /// </summary>
    private int _legacyYuanbao;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"legacyYuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("legacyYuanbao")]
    public int legacyYuanbao
    {
      get { return _legacyYuanbao; }
      set { _legacyYuanbao = value; }
    }
    /// <summary>
    /// Unknown-field store for this response, handled the same way as in the request above.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same binary shape as PBMsgFashionAdvanceCostRequest tag 1 plus a second slot at tag 2. The
  /// protobuf wire carries no type name, so the type chosen at deserialization alone decides which
  /// class the bytes become.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgFashionTransRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgFashionTransRequest")]
  [global::System.Serializable]
  public class PBMsgFashionTransRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFashionTransRequest() {}
    
    /// <summary>
    /// First slot at tag 1, null until set and omitted from the output while null.
    /// </summary>
    private ZentaRix.PBMsgSlot _mainSlot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mainSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"mainSlot", Order=1)]
    public ZentaRix.PBMsgSlot mainSlot
    {
      get { return _mainSlot; }
      set { _mainSlot = value; }
    }
    /// <summary>
    /// Second slot at tag 2. A receiver sees it as null when the sender left it unset.
    /// </summary>
    private ZentaRix.PBMsgSlot _viceSlot = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"viceSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"viceSlot", Order=2)]
    public ZentaRix.PBMsgSlot viceSlot
    {
      get { return _viceSlot; }
      set { _viceSlot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with a code and a returned slot. In XML the code becomes an attribute of the root
  /// element and the slot becomes a child element.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgFashionTransResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgFashionTransResponse")]
  [global::System.Serializable]
  public class PBMsgFashionTransResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFashionTransResponse() {}
    
    /// <summary>
    /// Code at tag 1 with the TwosComplement format, matching the other responses that use tag 1.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Null default means a response carrying only a code serializes as just the tag-1 varint, or
    /// as no bytes at all when the code is 0.
    /// </summary>
    private ZentaRix.PBMsgSlot _itemSlot = null;
    /// <summary>
    /// Tag 2 with key 0x12. XmlElement Order=2 governs this element's position among child elements
    /// only, since ret_code is an attribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"itemSlot", Order=2)]
    public ZentaRix.PBMsgSlot itemSlot
    {
      get { return _itemSlot; }
      set { _itemSlot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same two slots as the trans request, plus a bool at tag 3. Only a true value adds bytes to the
  /// message: key 0x18 followed by 0x01.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgFashionAdvanceRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgFashionAdvanceRequest")]
  [global::System.Serializable]
  public class PBMsgFashionAdvanceRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFashionAdvanceRequest() {}
    
    /// <summary>
    /// Tag 1 slot, omitted while null.
    /// </summary>
    private ZentaRix.PBMsgSlot _mainSlot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mainSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"mainSlot", Order=1)]
    public ZentaRix.PBMsgSlot mainSlot
    {
      get { return _mainSlot; }
      set { _mainSlot = value; }
    }
    /// <summary>
    /// Tag 2 slot, omitted while null.
    /// </summary>
    private ZentaRix.PBMsgSlot _viceSlot = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"viceSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"viceSlot", Order=2)]
    public ZentaRix.PBMsgSlot viceSlot
    {
      get { return _viceSlot; }
      set { _viceSlot = value; }
    }
    /// <summary>
    /// Explicitly initialized to default(bool), which is false and equals the DefaultValue, so the
    /// field is written only when set to true.
    /// </summary>
    private bool _legacy_prop = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"legacy_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("legacy_prop")]
    public bool legacy_prop
    {
      get { return _legacy_prop; }
      set { _legacy_prop = value; }
    }
    /// <summary>
    /// Unknown-field store, as in the other messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mirrors PBMsgFashionTransResponse field for field: a code at tag 1 and a slot at tag 2.
  /// Swapping the two classes on the wire would decode without error.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgFashionAdvanceResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgFashionAdvanceResponse")]
  [global::System.Serializable]
  public class PBMsgFashionAdvanceResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFashionAdvanceResponse() {}
    
    /// <summary>
    /// Tag 1 code as a TwosComplement varint. A negative code costs ten bytes.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Returned slot at tag 2, null and omitted when not set.
    /// </summary>
    private ZentaRix.PBMsgSlot _itemSlot = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"itemSlot", Order=2)]
    public ZentaRix.PBMsgSlot itemSlot
    {
      get { return _itemSlot; }
      set { _itemSlot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request holding a single slot at tag 1. An instance with no slot set serializes to zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgFashionAdvanceCostRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgFashionAdvanceCostRequest")]
  [global::System.Serializable]
  public class PBMsgFashionAdvanceCostRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFashionAdvanceCostRequest() {}
    
    /// <summary>
    /// Only member. Leaving it null sends an empty message, and the receiver reads a null slot.
    /// </summary>
    private ZentaRix.PBMsgSlot _mainSlot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mainSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"mainSlot", Order=1)]
    public ZentaRix.PBMsgSlot mainSlot
    {
      get { return _mainSlot; }
      set { _mainSlot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with three cost ints and a code. Unlike the other responses, ret_code sits at tag 4
  /// here, so readers must match on tag 4 for this type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgFashionAdvanceCostResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgFashionAdvanceCostResponse")]
  [global::System.Serializable]
  public class PBMsgFashionAdvanceCostResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFashionAdvanceCostResponse() {}
    
    /// <summary>
    /// Tag 1 cost as a TwosComplement varint. A cost of 0 is omitted and reads back as 0.
    /// </summary>
    private int _fa_cost;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fa_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("fa_cost")]
    public int fa_cost
    {
      get { return _fa_cost; }
      set { _fa_cost = value; }
    }
    /// <summary>
    /// Tag 2. The property name is kept exactly as the wire contract states it in the Name
    /// argument, which XmlSerializer also uses for the attribute.
    /// </summary>
    private int _lagacy_ubyb_cost;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lagacy_ubyb_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("lagacy_ubyb_cost")]
    public int lagacy_ubyb_cost
    {
      get { return _lagacy_ubyb_cost; }
      set { _lagacy_ubyb_cost = value; }
    }
    /// <summary>
    /// Tag 3, encoded like tag 2. Changing this tag number or its DataFormat breaks decoding on a
    /// peer that keeps the old contract.
    /// </summary>
    private int _lagacy_ubm_cost;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lagacy_ubm_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("lagacy_ubm_cost")]
    public int lagacy_ubm_cost
    {
      get { return _lagacy_ubm_cost; }
      set { _lagacy_ubm_cost = value; }
    }
    /// <summary>
    /// Code at tag 4 rather than tag 1. With all four fields at 0, the serialized message is empty.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming one slot and an int count at tag 2.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemReNewRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemReNewRequest")]
  [global::System.Serializable]
  public class PBMsgItemReNewRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgItemReNewRequest() {}
    
    /// <summary>
    /// Slot at tag 1, key 0x0A, omitted while null.
    /// </summary>
    private ZentaRix.PBMsgSlot _itemSlot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ZentaRix.PBMsgSlot))]
    [global::System.Xml.Serialization.XmlElement(@"itemSlot", Order=1)]
    public ZentaRix.PBMsgSlot itemSlot
    {
      get { return _itemSlot; }
      set { _itemSlot = value; }
    }
    /// <summary>
    /// TwosComplement int at tag 2. For example, 7 is written as key 0x10 followed by 0x07, and 0
    /// is not written at all.
    /// </summary>
    private int _days;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("days")]
    public int days
    {
      get { return _days; }
      set { _days = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response carrying only a code. When the code is 0 and no extension data is stored, the whole
  /// message serializes to zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemReNewResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemReNewResponse")]
  [global::System.Serializable]
  public class PBMsgItemReNewResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgItemReNewResponse() {}
    
    /// <summary>
    /// Sole field, a tag-1 varint.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// From here on, every int field uses ZigZag, and items are named by two ints instead of a nested
  /// slot message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemEnduranceRequest")]
  [global::System.Serializable]
  public class PBMsgItemEnduranceRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgItemEnduranceRequest() {}
    
    /// <summary>
    /// Tag 1 with ZigZag, which maps n to (n &lt;&lt; 1) ^ (n &gt;&gt; 31): 0 becomes 0, -1 becomes
    /// 1, 1 becomes 2 and -2 becomes 3. A value of -1 therefore takes one byte instead of ten.
    /// </summary>
    private int _bag_type;
    /// <summary>
    /// The peer must decode this field as ZigZag too. A plain varint 2 read as ZigZag comes out as
    /// 1, so the format and the tag form one contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("bag_type")]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    /// <summary>
    /// Tag 2 int, ZigZag-encoded and omitted when 0.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response echoing a slot and an endurance value. Its ret_code is ZigZag, while the ret_code
  /// fields of the earlier responses are TwosComplement, so same-named fields differ in encoding
  /// from type to type.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemEnduranceResponse")]
  [global::System.Serializable]
  public class PBMsgItemEnduranceResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgItemEnduranceResponse() {}
    
    /// <summary>
    /// Code at tag 1 in ZigZag: -1 is sent as varint 1 and 1 as varint 2.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Slot number at tag 2, ZigZag, omitted when 0.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    /// <summary>
    /// Tag 3 value, ZigZag. A value of 0 is omitted and reads back as 0.
    /// </summary>
    private int _endurance;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("endurance")]
    public int endurance
    {
      get { return _endurance; }
      set { _endurance = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with four ZigZag ints at tags 1 to 4. Each one equal to 0 is left off the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceMaxRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemEnduranceMaxRequest")]
  [global::System.Serializable]
  public class PBMsgItemEnduranceMaxRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgItemEnduranceMaxRequest() {}
    
    /// <summary>
    /// Tag 1, ZigZag.
    /// </summary>
    private int _bag_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("bag_type")]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    /// <summary>
    /// Tag 2, ZigZag. Its XML attribute name equals the protobuf Name.
    /// </summary>
    private int _equip_slot;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("equip_slot")]
    public int equip_slot
    {
      get { return _equip_slot; }
      set { _equip_slot = value; }
    }
    /// <summary>
    /// Tag 3, ZigZag. For example, 64 encodes to 128, which needs two varint bytes, while 63
    /// encodes to 126 and fits in one.
    /// </summary>
    private int _sheet_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public int sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    /// <summary>
    /// Tag 4, ZigZag. A negative count is still compact, since -5 is sent as varint 9.
    /// </summary>
    private int _consume_num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"consume_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("consume_num")]
    public int consume_num
    {
      get { return _consume_num; }
      set { _consume_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with a code, a slot and three endurance ints, all ZigZag at tags 1 to 5.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceMaxResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemEnduranceMaxResponse")]
  [global::System.Serializable]
  public class PBMsgItemEnduranceMaxResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgItemEnduranceMaxResponse() {}
    
    /// <summary>
    /// Code at tag 1, ZigZag, like the other endurance responses.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Tag 2 slot number.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    /// <summary>
    /// Tag 3 value. Because zero is omitted, a zero here is indistinguishable from an absent field.
    /// </summary>
    private int _cur_endurance;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cur_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cur_endurance")]
    public int cur_endurance
    {
      get { return _cur_endurance; }
      set { _cur_endurance = value; }
    }
    /// <summary>
    /// Tag 4 value, ZigZag.
    /// </summary>
    private int _max_endurance;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("max_endurance")]
    public int max_endurance
    {
      get { return _max_endurance; }
      set { _max_endurance = value; }
    }
    /// <summary>
    /// Tag 5 value, the highest tag in this message.
    /// </summary>
    private int _after_endurance;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"after_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("after_endurance")]
    public int after_endurance
    {
      get { return _after_endurance; }
      set { _after_endurance = value; }
    }
    /// <summary>
    /// Unknown-field store, as in the other messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a slot and two endurance values on its own, with no code field, at tags 1 to 3, all
  /// ZigZag.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemEnduranceNotice")]
  [global::System.Serializable]
  public class PBMsgItemEnduranceNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgItemEnduranceNotice() {}
    
    /// <summary>
    /// Tag 1 slot number.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    /// <summary>
    /// Tag 2 value, ZigZag.
    /// </summary>
    private int _cur_endurance;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cur_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cur_endurance")]
    public int cur_endurance
    {
      get { return _cur_endurance; }
      set { _cur_endurance = value; }
    }
    /// <summary>
    /// Tag 3 value, ZigZag.
    /// </summary>
    private int _max_endurance;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("max_endurance")]
    public int max_endurance
    {
      get { return _max_endurance; }
      set { _max_endurance = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request whose only content is a repeated list of PBMsgItemEnduranceCost entries at tag 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceCostRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemEnduranceCostRequest")]
  [global::System.Serializable]
  public class PBMsgItemEnduranceCostRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgItemEnduranceCostRequest() {}
    
    /// <summary>
    /// Initialized to an empty list so callers can Add entries right away. The public setter can
    /// still replace it with another list or with null.
    /// </summary>
    private System.Collections.Generic.List<ZentaRix.PBMsgItemEnduranceCost> _slot_list = new System.Collections.Generic.List<ZentaRix.PBMsgItemEnduranceCost>();
    /// <summary>
    /// A repeated field with no DefaultValue or IsRequired. Each entry is written as its own
    /// length-delimited record keyed 0x0A, so three entries produce three tag-1 records, and an
    /// empty list writes nothing. On read, protobuf-net adds the decoded entries to the list
    /// already held here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"slot_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"slot_list", Order=1)]
    public System.Collections.Generic.List<ZentaRix.PBMsgItemEnduranceCost> slot_list
    {
      get { return _slot_list; }
      set { _slot_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Element type of the list above, holding two ZigZag ints at tags 1 and 2. It is also a full
  /// contract that can be serialized on its own.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceCost")]
  [global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgItemEnduranceCost")]
  [global::System.Serializable]
  public class PBMsgItemEnduranceCost : global::ProtoBuf.IExtensible
  {
    public PBMsgItemEnduranceCost() {}
    
    /// <summary>
    /// Tag 1, ZigZag, omitted when 0.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    /// <summary>
    /// Tag 2, ZigZag. Both ends must use the same meaning for each value.
    /// </summary>
    private int _slot_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot_type")]
    public int slot_type
    {
      get { return _slot_type; }
      set { _slot_type = value; }
    }
    /// <summary>
    /// Unknown-field store for each list entry, so fields a newer peer adds to an entry survive a
    /// round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
