#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZentaRix
{
  #region flags

  /// <summary>
  /// Holds a result code followed by a repeated list of cost entries. On the wire a peer identifies
  /// each field only by its tag number (1 and 2 here), not by the property name. Properties can be
  /// renamed freely, but changing a tag number breaks decoding against any peer built from the same
  /// contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemEnduranceCostResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgItemEnduranceCostResponse")]
  public class PBMsgItemEnduranceCostResponse : global::ProtoBuf.IExtensible
  {


    /// <summary>
    /// IsRequired is false and the DefaultValue is 0, so protobuf-net omits the field when ret_code
    /// is 0. A reader then finds no tag 1 and leaves the field at 0. An explicit 0 and a missing
    /// field therefore decode to the same value.
    /// </summary>
    private int _ret_code = default(int);


    /// <summary>
    /// ZigZag maps a signed value to an unsigned one before varint encoding. For example, -3
    /// becomes 5 and is written as the two bytes 08 05: key byte 08 for field 1 with varint type,
    /// then the value. A plain varint of a negative int would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    /// <summary>
    /// The list starts empty rather than null, so protobuf-net can append decoded entries into it
    /// and callers can call Add straight away. Each entry is written as a separate field 2
    /// occurrence: key byte 0x12, then a length, then the nested message bytes. An empty list
    /// writes nothing at all.
    /// </summary>
    private global::System.Collections.Generic.List<PBEnduranceCostInfo> _cost_list = new global::System.Collections.Generic.List<PBEnduranceCostInfo>();

    /// <summary>
    /// Repeated fields merge by appending. Deserializing into an instance whose cost_list already
    /// holds items adds the decoded entries after the existing ones instead of replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"cost_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("cost_list", Order = 2)]
    public global::System.Collections.Generic.List<PBEnduranceCostInfo> cost_list
    {
      get { return _cost_list; }
      set { _cost_list = value; }
    }

    /// <summary>
    /// Stores wire fields that match no member of this class, so they survive a decode and
    /// re-encode round trip. It stays null until protobuf-net requests it with createIfMissing set
    /// to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. The ref argument lets the library create the extension object lazily and store it
    /// back into the field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one cost entry made of seven signed ints, tagged 1 to 7 in declaration order, all
  /// ZigZag-encoded and each omitted when zero. An instance with every field at zero serializes to
  /// an empty payload. Inside cost_list it then still appears as the two bytes 12 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBEnduranceCostInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBEnduranceCostInfo")]
  public class PBEnduranceCostInfo : global::ProtoBuf.IExtensible
  {


    /// <summary>
    /// The slot value is only carried here. Nothing in this class checks its range or relates it to
    /// slot_type at tag 7.
    /// </summary>
    private int _slot = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }

    /// <summary>
    /// The money and xianfu fields are separate signed values with no shared rule. Either one can
    /// hold a negative number, which ZigZag encodes compactly; for example, -1 becomes the single
    /// byte 01.
    /// </summary>
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("money")]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }

    private int _xianfu = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xianfu", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("xianfu")]
    public int xianfu
    {
      get { return _xianfu; }
      set { _xianfu = value; }
    }

    /// <summary>
    /// The cur_endurance, max_endurance and after_endurance fields are independent ints. No code in
    /// this class keeps cur at or below max, or links after_endurance to the other two. Any such
    /// rule must be enforced where these values are produced or read.
    /// </summary>
    private int _cur_endurance = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cur_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cur_endurance")]
    public int cur_endurance
    {
      get { return _cur_endurance; }
      set { _cur_endurance = value; }
    }

    private int _max_endurance = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("max_endurance")]
    public int max_endurance
    {
      get { return _max_endurance; }
      set { _max_endurance = value; }
    }

    private int _after_endurance = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"after_endurance", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("after_endurance")]
    public int after_endurance
    {
      get { return _after_endurance; }
      set { _after_endurance = value; }
    }

    /// <summary>
    /// The key byte for tag 7 with varint type is 0x38, so a slot_type of 2 encodes as 38 04.
    /// </summary>
    private int _slot_type = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"slot_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("slot_type")]
    public int slot_type
    {
      get { return _slot_type; }
      set { _slot_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Groups two nested PBMsgSlot values with an integer part_slot. The two slot fields are
  /// length-delimited messages at tags 1 and 2, and part_slot is a ZigZag varint at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDyeRequire")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDyeRequire")]
  public class PBMsgDyeRequire : global::ProtoBuf.IExtensible
  {


    /// <summary>
    /// The field starts at default(PBMsgSlot). If that is null, nothing is written for tag 1. A
    /// decoded message without tag 1 leaves the field at that default, so readers should test it
    /// before use.
    /// </summary>
    private PBMsgSlot _equip_slot = default(PBMsgSlot);
    /// <summary>
    /// The XmlElement Order values 1 and 2 match the proto tags. The scalar part_slot is mapped as
    /// an XML attribute, so it takes no Order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("equip_slot", Order = 1)]
    public PBMsgSlot equip_slot
    {
      get { return _equip_slot; }
      set { _equip_slot = value; }
    }

    private PBMsgSlot _dye_slot = default(PBMsgSlot);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dye_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("dye_slot", Order = 2)]
    public PBMsgSlot dye_slot
    {
      get { return _dye_slot; }
      set { _dye_slot = value; }
    }

    /// <summary>
    /// The key byte is 0x18 for tag 3, so a part_slot of 1 encodes as 18 02.
    /// </summary>
    private int _part_slot = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"part_slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("part_slot")]
    public int part_slot
    {
      get { return _part_slot; }
      set { _part_slot = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same equip_slot, dye_slot and part_slot names as PBMsgDyeRequire, but each sits one
  /// tag higher because ret_code occupies tag 1. The bytes of a request therefore cannot be decoded
  /// as this response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDyeResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDyeResponse")]
  public class PBMsgDyeResponse : global::ProtoBuf.IExtensible
  {


    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    /// <summary>
    /// The XML Order values are 2 and 3 here, following the proto tags rather than restarting at 1.
    /// </summary>
    private PBMsgSlot _equip_slot = default(PBMsgSlot);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("equip_slot", Order = 2)]
    public PBMsgSlot equip_slot
    {
      get { return _equip_slot; }
      set { _equip_slot = value; }
    }

    private PBMsgSlot _dye_slot = default(PBMsgSlot);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dye_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("dye_slot", Order = 3)]
    public PBMsgSlot dye_slot
    {
      get { return _dye_slot; }
      set { _dye_slot = value; }
    }

    private int _part_slot = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"part_slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("part_slot")]
    public int part_slot
    {
      get { return _part_slot; }
      set { _part_slot = value; }
    }

    /// <summary>
    /// The item_dye_id field is a signed ZigZag int. The dye_id field in PBMsgClearDyeResponse is
    /// an unsigned plain varint, so the same number differs on the wire. For example, 5 is the byte
    /// 0A under ZigZag but 05 as a plain varint.
    /// </summary>
    private int _item_dye_id = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item_dye_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("item_dye_id")]
    public int item_dye_id
    {
      get { return _item_dye_id; }
      set { _item_dye_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same fields as PBMsgDyeRequire minus dye_slot, so part_slot moves down to tag 2. Tag
  /// numbers are local to each contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDyeReplaceRequire")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDyeReplaceRequire")]
  public class PBMsgDyeReplaceRequire : global::ProtoBuf.IExtensible
  {


    private PBMsgSlot _equip_slot = default(PBMsgSlot);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("equip_slot", Order = 1)]
    public PBMsgSlot equip_slot
    {
      get { return _equip_slot; }
      set { _equip_slot = value; }
    }

    private int _part_slot = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"part_slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("part_slot")]
    public int part_slot
    {
      get { return _part_slot; }
      set { _part_slot = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mirrors PBMsgDyeReplaceRequire with ret_code added at tag 1, which pushes equip_slot to tag 2
  /// and part_slot to tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDyeReplaceResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDyeReplaceResponse")]
  public class PBMsgDyeReplaceResponse : global::ProtoBuf.IExtensible
  {


    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private PBMsgSlot _equip_slot = default(PBMsgSlot);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("equip_slot", Order = 2)]
    public PBMsgSlot equip_slot
    {
      get { return _equip_slot; }
      set { _equip_slot = value; }
    }

    private int _part_slot = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"part_slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("part_slot")]
    public int part_slot
    {
      get { return _part_slot; }
      set { _part_slot = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a single nested slot. If equip_slot is null, the instance serializes to zero bytes, and
  /// decoding zero bytes gives back an instance with the field at its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgClearDye")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgClearDye")]
  public class PBMsgClearDye : global::ProtoBuf.IExtensible
  {


    private PBMsgSlot _equip_slot = default(PBMsgSlot);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("equip_slot", Order = 1)]
    public PBMsgSlot equip_slot
    {
      get { return _equip_slot; }
      set { _equip_slot = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Returns a result code, the slot, and an unsigned dye_id. The dye_id is omitted whenever it is
  /// 0, because that matches its DefaultValue.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgClearDyeResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgClearDyeResponse")]
  public class PBMsgClearDyeResponse : global::ProtoBuf.IExtensible
  {


    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private PBMsgSlot _equip_slot = default(PBMsgSlot);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMsgSlot)), global::System.Xml.Serialization.XmlElementAttribute("equip_slot", Order = 2)]
    public PBMsgSlot equip_slot
    {
      get { return _equip_slot; }
      set { _equip_slot = value; }
    }

    /// <summary>
    /// TwosComplement on a uint is a plain varint without ZigZag. For example, a dye_id of 300 is
    /// written as 18 AC 02: key 0x18 for tag 3, then the two varint bytes.
    /// </summary>
    private uint _dye_id = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dye_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint)), global::System.Xml.Serialization.XmlAttributeAttribute("dye_id")]
    public uint dye_id
    {
      get { return _dye_id; }
      set { _dye_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries four scalar ints plus a repeated int list. The single bag_slot at tag 3 and the
  /// bag_slot_list at tag 5 are separate fields, and nothing here requires one to match or exclude
  /// the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGemComposeQuickRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgGemComposeQuickRequest")]
  public class PBMsgGemComposeQuickRequest : global::ProtoBuf.IExtensible
  {


    /// <summary>
    /// The enchase_slot_type/enchase_slot_index pair and gem_slot_type are independent ZigZag ints,
    /// each dropped from the output when zero.
    /// </summary>
    private int _enchase_slot_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enchase_slot_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("enchase_slot_type")]
    public int enchase_slot_type
    {
      get { return _enchase_slot_type; }
      set { _enchase_slot_type = value; }
    }

    private int _enchase_slot_index = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enchase_slot_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("enchase_slot_index")]
    public int enchase_slot_index
    {
      get { return _enchase_slot_index; }
      set { _enchase_slot_index = value; }
    }

    private int _bag_slot = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bag_slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("bag_slot")]
    public int bag_slot
    {
      get { return _bag_slot; }
      set { _bag_slot = value; }
    }

    private int _gem_slot_type = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gem_slot_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("gem_slot_type")]
    public int gem_slot_type
    {
      get { return _gem_slot_type; }
      set { _gem_slot_type = value; }
    }

    /// <summary>
    /// The list is not marked packed, so every element repeats its own key 0x28 followed by a
    /// ZigZag value. For example, [3, -1] encodes as 28 06 28 01, and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<int> _bag_slot_list = new global::System.Collections.Generic.List<int>();

    [global::ProtoBuf.ProtoMember(5, Name=@"bag_slot_list", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlElement("bag_slot_list", Order = 5)]
    public global::System.Collections.Generic.List<int> bag_slot_list
    {
      get { return _bag_slot_list; }
      set { _bag_slot_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reports a result code and eight cost figures, all signed ZigZag ints at tags 1 to 9. Each is
  /// omitted when zero, so a response with only ret_code set is just 08 and its value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGemComposeQuickQueryResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgGemComposeQuickQueryResponse")]
  public class PBMsgGemComposeQuickQueryResponse : global::ProtoBuf.IExtensible
  {


    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private int _cost_money = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_money", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_money")]
    public int cost_money
    {
      get { return _cost_money; }
      set { _cost_money = value; }
    }

    private int _cost_basic_gem = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost_basic_gem", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_basic_gem")]
    public int cost_basic_gem
    {
      get { return _cost_basic_gem; }
      set { _cost_basic_gem = value; }
    }

    /// <summary>
    /// The cost_lingqi_need and cost_lingqi_actual fields are stored separately. No code here
    /// derives one from the other or requires actual to be at most need.
    /// </summary>
    private int _cost_lingqi_need = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost_lingqi_need", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_lingqi_need")]
    public int cost_lingqi_need
    {
      get { return _cost_lingqi_need; }
      set { _cost_lingqi_need = value; }
    }

    private int _cost_lingqi_actual = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cost_lingqi_actual", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_lingqi_actual")]
    public int cost_lingqi_actual
    {
      get { return _cost_lingqi_actual; }
      set { _cost_lingqi_actual = value; }
    }

    /// <summary>
    /// The cost_byb, cost_ubyb, cost_byb_gem and cost_ubyb_gem fields are four unrelated ints at
    /// tags 6 to 9. Any total across them must be computed by the reader.
    /// </summary>
    private int _cost_byb = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost_byb", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_byb")]
    public int cost_byb
    {
      get { return _cost_byb; }
      set { _cost_byb = value; }
    }

    private int _cost_ubyb = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cost_ubyb", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_ubyb")]
    public int cost_ubyb
    {
      get { return _cost_ubyb; }
      set { _cost_ubyb = value; }
    }

    private int _cost_byb_gem = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cost_byb_gem", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_byb_gem")]
    public int cost_byb_gem
    {
      get { return _cost_byb_gem; }
      set { _cost_byb_gem = value; }
    }

    private int _cost_ubyb_gem = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"cost_ubyb_gem", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cost_ubyb_gem")]
    public int cost_ubyb_gem
    {
      get { return _cost_ubyb_gem; }
      set { _cost_ubyb_gem = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Returns a result code and an unsigned com_gem_id. The id uses a plain varint, so a value of 0
  /// is omitted and any value up to uint.MaxValue takes at most five bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGemComposeQuickComposeResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgGemComposeQuickComposeResponse")]
  public class PBMsgGemComposeQuickComposeResponse : global::ProtoBuf.IExtensible
  {


    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    /// <summary>
    /// Because the field is uint, values above int.MaxValue stay positive and encode without sign
    /// handling. For example, 3000000000 is five varint bytes after the key 0x10.
    /// </summary>
    private uint _com_gem_id = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"com_gem_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint)), global::System.Xml.Serialization.XmlAttributeAttribute("com_gem_id")]
    public uint com_gem_id
    {
      get { return _com_gem_id; }
      set { _com_gem_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a repeated list of PBMsgItem messages at tag 1. A notice with no items serializes
  /// to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgOpenGiftNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgOpenGiftNotice")]
  public class PBMsgOpenGiftNotice : global::ProtoBuf.IExtensible
  {


    /// <summary>
    /// Each PBMsgItem becomes its own length-delimited field 1 occurrence (key 0x0A). The list
    /// starts empty so decoding can append straight into it.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgItem> _item_list = new global::System.Collections.Generic.List<PBMsgItem>();

    [global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("item_list", Order = 1)]
    public global::System.Collections.Generic.List<PBMsgItem> item_list
    {
      get { return _item_list; }
      set { _item_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one bool at tag 1. Because false equals the DefaultValue, a false instance encodes to
  /// zero bytes, while true encodes as 08 01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBItemEventInv")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBItemEventInv")]
  public class PBItemEventInv : global::ProtoBuf.IExtensible
  {


    private bool _is_bind = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool)), global::System.Xml.Serialization.XmlAttributeAttribute("is_bind")]
    public bool is_bind
    {
      get { return _is_bind; }
      set { _is_bind = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Lists the ulong ids to send at tag 1. The list may be empty or hold repeats, and nothing in
  /// this class removes duplicates.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMagicWeaponDecomposeRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponDecomposeRequest")]
  public class PBMagicWeaponDecomposeRequest : global::ProtoBuf.IExtensible
  {


    /// <summary>
    /// The list is unpacked and uses plain varints, so [1, 2] encodes as 08 01 08 02. Values above
    /// long.MaxValue still encode correctly as unsigned numbers.
    /// </summary>
    private global::System.Collections.Generic.List<ulong> _magicweapon_id = new global::System.Collections.Generic.List<ulong>();

    [global::ProtoBuf.ProtoMember(1, Name=@"magicweapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("magicweapon_id", Order = 1)]
    public global::System.Collections.Generic.List<ulong> magicweapon_id
    {
      get { return _magicweapon_id; }
      set { _magicweapon_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The item_list field here is a single nested PBMagicWeaponItemList at tag 2, not a repeated
  /// field. If tag 2 appears more than once on the wire, protobuf-net merges the occurrences into
  /// the one object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMagicWeaponDecomposeResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMagicWeaponDecomposeResponse")]
  public class PBMagicWeaponDecomposeResponse : global::ProtoBuf.IExtensible
  {


    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    /// <summary>
    /// The field starts at default(PBMagicWeaponItemList). When that is null, tag 2 is skipped on
    /// write, so a response carrying only a ret_code of 0 encodes to zero bytes.
    /// </summary>
    private PBMagicWeaponItemList _item_list = default(PBMagicWeaponItemList);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(PBMagicWeaponItemList)), global::System.Xml.Serialization.XmlElementAttribute("item_list", Order = 2)]
    public PBMagicWeaponItemList item_list
    {
      get { return _item_list; }
      set { _item_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }



  #endregion

}

#pragma warning restore 1591, 0612
#endregion
