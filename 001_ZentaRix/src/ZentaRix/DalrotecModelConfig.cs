/*
 * Defines a tree of protobuf-net contracts for pet settings, which XmlSerializer can also write as
 * XML. PBConfigPet is the root. It holds one optional sub-message per area plus a repeated
 * container list, and the leaf classes hold only ints, uints, strings and lists. Each class keeps
 * wire fields with undeclared tags in a private extension object, so reading and re-writing a
 * message carries them through. The numbers in ProtoMember are the wire identity: a member may be
 * renamed, but its number must stay fixed for existing data to keep decoding.
 */
namespace ZentaRix {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigPet")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBConfigPet")]
  public partial class PBConfigPet : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Stays null when tag 1 is absent from the input. Readers of a loaded config must therefore
    /// check each sub-message for null rather than expect an instance filled with defaults.
    /// </summary>
    private ZentaRix.PBPetBaseConfig _base_config = null;
    /// <summary>
    /// protobuf-net writes nothing for a null reference, so an unset sub-message costs no bytes.
    /// Once any member of a class has an XmlElement Order, XmlSerializer requires an Order on every
    /// element member of that class, which is why all eight carry one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("base_config", Order=1)]
    public ZentaRix.PBPetBaseConfig base_config {
      get { return _base_config; }
      set { _base_config = value; }
    }
    /// <summary>
    /// An instance is created only when tag 2 appears on the wire. A present but empty message
    /// still yields an object whose fields hold their initializer values, so a null here means not
    /// sent at all.
    /// </summary>
    private ZentaRix.PBPetActiveConfig _active_config = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"active_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("active_config", Order=2)]
    public ZentaRix.PBPetActiveConfig active_config {
      get { return _active_config; }
      set { _active_config = value; }
    }
    /// <summary>
    /// Assigning a different PBPetSkillConfig here replaces the whole subtree, including its three
    /// lists. It does not merge into the instance held before.
    /// </summary>
    private ZentaRix.PBPetSkillConfig _skill_config = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skill_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("skill_config", Order=3)]
    public ZentaRix.PBPetSkillConfig skill_config {
      get { return _skill_config; }
      set { _skill_config = value; }
    }
    /// <summary>
    /// Optional sub-message at tag 4, following the same null-when-absent rule as the other
    /// sub-messages of the root.
    /// </summary>
    private ZentaRix.PBPetItemConfig _item_config = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("item_config", Order=4)]
    public ZentaRix.PBPetItemConfig item_config {
      get { return _item_config; }
      set { _item_config = value; }
    }
    /// <summary>
    /// Tag 5. PBPetBillingConfig uses uint members, so this subtree cannot carry negative numbers.
    /// </summary>
    private ZentaRix.PBPetBillingConfig _billing_config = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"billing_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("billing_config", Order=5)]
    public ZentaRix.PBPetBillingConfig billing_config {
      get { return _billing_config; }
      set { _billing_config = value; }
    }
    /// <summary>
    /// Tag 6. It is null until set or decoded, like every other sub-message reference in this
    /// class.
    /// </summary>
    private ZentaRix.PBPetSavvyConfig _savvy_config = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"savvy_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("savvy_config", Order=6)]
    public ZentaRix.PBPetSavvyConfig savvy_config {
      get { return _savvy_config; }
      set { _savvy_config = value; }
    }
    /// <summary>
    /// Starts as an empty list, so a freshly built or decoded root never exposes null here. The
    /// setter does accept null, and callers that enumerate the list would then throw.
    /// </summary>
    private System.Collections.Generic.List<ZentaRix.PBPetContainerConfig> _container_config = new System.Collections.Generic.List<ZentaRix.PBPetContainerConfig>();
    /// <summary>
    /// A repeated member with no DefaultValue. Each element is written as its own tag-7 record in
    /// list order, and an empty list writes nothing, so empty and absent decode to the same empty
    /// list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"container_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("container_config", Order=7)]
    public System.Collections.Generic.List<ZentaRix.PBPetContainerConfig> container_config {
      get { return _container_config; }
      set { _container_config = value; }
    }
    /// <summary>
    /// Tag 8. A bind config whose bind_pet list is empty still writes a zero-length record as long
    /// as this reference is non-null.
    /// </summary>
    private ZentaRix.PBPetBindConfig _bind_config = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bind_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("bind_config", Order=8)]
    public ZentaRix.PBPetBindConfig bind_config {
      get { return _bind_config; }
      set { _bind_config = value; }
    }
    /// <summary>
    /// Holds wire fields whose tags this class does not declare. protobuf-net fills it lazily
    /// during deserialization, and each instance has its own.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Reached only through the IExtensible interface, not through the class's public surface. With
    /// createIfMissing false it returns the current object, which may be null. With true it creates
    /// one and stores it back through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetBaseConfig")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBPetBaseConfig")]
  public partial class PBPetBaseConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The field initializer and the DefaultValue attribute must hold the same number. protobuf-net
    /// omits a value equal to the attribute on write, and a reader that sees no tag keeps the
    /// initializer. If the initializer became 6 while the attribute stayed 5, a sender setting 5
    /// would write nothing and the receiver would read 6.
    /// </summary>
    private int _max_slot = (int)5;
    /// <summary>
    /// TwosComplement writes a plain varint. Small non-negative values take one or two bytes, while
    /// any negative int is sign-extended to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)5)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("max_slot")]
    public int max_slot {
      get { return _max_slot; }
      set { _max_slot = value; }
    }
    /// <summary>
    /// XmlSerializer also leaves out an attribute whose value equals DefaultValue. A document
    /// without max_namelen therefore reads back as 12, just as a protobuf message without tag 2
    /// does.
    /// </summary>
    private int _max_namelen = (int)12;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_namelen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)12)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("max_namelen")]
    public int max_namelen {
      get { return _max_namelen; }
      set { _max_namelen = value; }
    }
    /// <summary>
    /// Zero is both the initializer and the default, so a zero never reaches the wire and cannot be
    /// told apart from a value that was never set.
    /// </summary>
    private int _ctrl_evolve = (int)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ctrl_evolve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("ctrl_evolve")]
    public int ctrl_evolve {
      get { return _ctrl_evolve; }
      set { _ctrl_evolve = value; }
    }
    /// <summary>
    /// Because the default is 4500, explicitly setting 4500 and leaving the member alone encode
    /// identically. An instance with every member at its default serializes to an empty message.
    /// </summary>
    private int _default_speed = (int)4500;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"default_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)4500)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("default_speed")]
    public int default_speed {
      get { return _default_speed; }
      set { _default_speed = value; }
    }
    /// <summary>
    /// String members default to the empty string rather than null, so a decoded instance never
    /// holds null here. A null assigned in code is skipped on write and reads back as the empty
    /// string.
    /// </summary>
    private string _basepro_table = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"basepro_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("basepro_table")]
    public string basepro_table {
      get { return _basepro_table; }
      set { _basepro_table = value; }
    }
    /// <summary>
    /// Tag 6, with the same empty-string default and skip-on-write behaviour as basepro_table.
    /// </summary>
    private string _batpro_table = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"batpro_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("batpro_table")]
    public string batpro_table {
      get { return _batpro_table; }
      set { _batpro_table = value; }
    }
    /// <summary>
    /// Tag 7, also empty by default and written as an XML attribute.
    /// </summary>
    private string _levelup_table = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"levelup_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("levelup_table")]
    public string levelup_table {
      get { return _levelup_table; }
      set { _levelup_table = value; }
    }
    /// <summary>
    /// Scalar tags in this class run 1 through 9 without gaps. A new member needs a number not used
    /// before here, because a reused tag would make old data decode into the wrong member.
    /// </summary>
    private int _base_factor = (int)10000;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"base_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)10000)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("base_factor")]
    public int base_factor {
      get { return _base_factor; }
      set { _base_factor = value; }
    }
    /// <summary>
    /// Default 100. Like the other scalars here, it is written as an XML attribute rather than an
    /// element, so it needs no Order.
    /// </summary>
    private int _max_grow = (int)100;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_grow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)100)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("max_grow")]
    public int max_grow {
      get { return _max_grow; }
      set { _max_grow = value; }
    }
    /// <summary>
    /// Extension store for this class, separate from the one on the root, so unknown tags inside
    /// base_config stay with this sub-message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetActiveConfig")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBPetActiveConfig")]
  public partial class PBPetActiveConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// All eight settings in this class have non-zero defaults. A message in which nothing was
    /// changed serializes to zero bytes and still decodes to these numbers.
    /// </summary>
    private int _max_distance = (int)7000;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max_distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)7000)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("max_distance")]
    public int max_distance {
      get { return _max_distance; }
      set { _max_distance = value; }
    }
    /// <summary>
    /// Default 2000 at tag 2. Any other value is written as a varint after a one-byte tag.
    /// </summary>
    private int _relive_hp = (int)2000;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"relive_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)2000)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("relive_hp")]
    public int relive_hp {
      get { return _relive_hp; }
      set { _relive_hp = value; }
    }
    /// <summary>
    /// Tag 3 with default 300. The member name is used unchanged as the wire and XML name.
    /// </summary>
    private int _pos_radiu = (int)300;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos_radiu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)300)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("pos_radiu")]
    public int pos_radiu {
      get { return _pos_radiu; }
      set { _pos_radiu = value; }
    }
    /// <summary>
    /// costlife_tick and repairhp_tick share the default 1200 but are separate tags 4 and 5, so
    /// changing one leaves the other untouched.
    /// </summary>
    private int _costlife_tick = (int)1200;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"costlife_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)1200)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("costlife_tick")]
    public int costlife_tick {
      get { return _costlife_tick; }
      set { _costlife_tick = value; }
    }
    private int _repairhp_tick = (int)1200;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"repairhp_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)1200)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("repairhp_tick")]
    public int repairhp_tick {
      get { return _repairhp_tick; }
      set { _repairhp_tick = value; }
    }
    /// <summary>
    /// Default 100, the same value as activepro_factor below. The two are independent members with
    /// their own tags.
    /// </summary>
    private int _repairhp_factor = (int)100;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"repairhp_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)100)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("repairhp_factor")]
    public int repairhp_factor {
      get { return _repairhp_factor; }
      set { _repairhp_factor = value; }
    }
    /// <summary>
    /// Default 1, so an explicit 0 is written. It costs two bytes: the tag byte 0x38, which is (7
    /// &lt;&lt; 3) | 0, followed by a varint 0x00. A value of 1 is omitted.
    /// </summary>
    private int _costlife_die = (int)1;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"costlife_die", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)1)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("costlife_die")]
    public int costlife_die {
      get { return _costlife_die; }
      set { _costlife_die = value; }
    }
    /// <summary>
    /// Tag 8 with default 100. It is the last declared member, so tags 9 and up in this message
    /// land in the extension object.
    /// </summary>
    private int _activepro_factor = (int)100;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"activepro_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)100)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("activepro_factor")]
    public int activepro_factor {
      get { return _activepro_factor; }
      set { _activepro_factor = value; }
    }
    /// <summary>
    /// Extension store for this class, so unknown tags inside active_config are kept with this
    /// sub-message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillForgetBookConfig")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBPetSkillForgetBookConfig")]
  public partial class PBPetSkillForgetBookConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An item name kept as a string. Its empty default means an entry in forget_config may carry
    /// no item at all.
    /// </summary>
    private string _skill_item = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("skill_item")]
    public string skill_item {
      get { return _skill_item; }
      set { _skill_item = value; }
    }
    /// <summary>
    /// Shares its name with skill_level in PBPetSkillRand, but the two sit in separate classes,
    /// each with its own tag 2. The serializer does not link them.
    /// </summary>
    private int _skill_level = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("skill_level")]
    public int skill_level {
      get { return _skill_level; }
      set { _skill_level = value; }
    }
    /// <summary>
    /// Zero default, so a zero factor is never written and decodes to zero from the initializer.
    /// </summary>
    private int _forget_factor = (int)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"forget_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("forget_factor")]
    public int forget_factor {
      get { return _forget_factor; }
      set { _forget_factor = value; }
    }
    /// <summary>
    /// A signed int, so negative amounts can be represented and encode as ten bytes. Every member
    /// of this class defaults to zero or empty, so an all-default entry is written as a zero-length
    /// record inside the forget_config list.
    /// </summary>
    private int _cost_money = (int)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("cost_money")]
    public int cost_money {
      get { return _cost_money; }
      set { _cost_money = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillRand")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBPetSkillRand")]
  public partial class PBPetSkillRand : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both members default to zero. A list entry whose id and level are zero is written as an
    /// empty sub-message and still counts as an element.
    /// </summary>
    private int _skill_id = (int)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("skill_id")]
    public int skill_id {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    private int _skill_level = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("skill_level")]
    public int skill_level {
      get { return _skill_level; }
      set { _skill_level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillConfig")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBPetSkillConfig")]
  public partial class PBPetSkillConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Default 8000 at tag 1. It follows the same omit-when-equal rule as the other scalar
    /// defaults.
    /// </summary>
    private int _replace_factor = (int)8000;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"replace_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)8000)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("replace_factor")]
    public int replace_factor {
      get { return _replace_factor; }
      set { _replace_factor = value; }
    }
    /// <summary>
    /// Repeated ints are written one tag per element, not packed, because IsPacked is not set. Each
    /// entry costs a tag byte plus its varint, and a zero element is still written because
    /// DefaultValue does not apply inside lists.
    /// </summary>
    private System.Collections.Generic.List<int> _add_factor = new System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"add_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("add_factor", Order = 2)]
    public System.Collections.Generic.List<int> add_factor {
      get { return _add_factor; }
      set { _add_factor = value; }
    }

    /// <summary>
    /// Each entry is a length-prefixed sub-message. Order is kept across a round trip, and
    /// duplicate entries stay as separate elements.
    /// </summary>
    private System.Collections.Generic.List<ZentaRix.PBPetSkillForgetBookConfig> _forget_config = new System.Collections.Generic.List<ZentaRix.PBPetSkillForgetBookConfig>();
    [global::ProtoBuf.ProtoMember(3, Name=@"forget_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("forget_config", Order = 3)]
    public System.Collections.Generic.List<ZentaRix.PBPetSkillForgetBookConfig> forget_config {
      get { return _forget_config; }
      set { _forget_config = value; }
    }

    /// <summary>
    /// Tag 4, holding a list of skill id and level pairs. Decoding builds a new element for each
    /// record it reads.
    /// </summary>
    private System.Collections.Generic.List<ZentaRix.PBPetSkillRand> _rand_skill = new System.Collections.Generic.List<ZentaRix.PBPetSkillRand>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rand_skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("rand_skill", Order = 4)]
    public System.Collections.Generic.List<ZentaRix.PBPetSkillRand> rand_skill {
      get { return _rand_skill; }
      set { _rand_skill = value; }
    }

    /// <summary>
    /// In XML this becomes an attribute, while the three lists above become child elements. That
    /// mixed layout is why only the lists carry an Order.
    /// </summary>
    private string _rand_skill_book = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rand_skill_book", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("rand_skill_book")]
    public string rand_skill_book {
      get { return _rand_skill_book; }
      set { _rand_skill_book = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetItemConfig")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBPetItemConfig")]
  public partial class PBPetItemConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Tags 1 to 3 are single strings, written as XML attributes. Tags 4 to 6 below are string
    /// lists, written as repeated child elements.
    /// </summary>
    private string _grow_item = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grow_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("grow_item")]
    public string grow_item {
      get { return _grow_item; }
      set { _grow_item = value; }
    }
    private string _evolve_item = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"evolve_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("evolve_item")]
    public string evolve_item {
      get { return _evolve_item; }
      set { _evolve_item = value; }
    }
    private string _life_item = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"life_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("life_item")]
    public string life_item {
      get { return _life_item; }
      set { _life_item = value; }
    }
    /// <summary>
    /// Each element goes out as its own tag-4 record. An empty string inside the list is still
    /// written as a zero-length record, unlike the scalar strings, whose empty default is skipped.
    /// </summary>
    private System.Collections.Generic.List<string> _exp_item = new System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"exp_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("exp_item", Order = 4)]
    public System.Collections.Generic.List<string> exp_item {
      get { return _exp_item; }
      set { _exp_item = value; }
    }

    private System.Collections.Generic.List<string> _break_item = new System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"break_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("break_item", Order = 5)]
    public System.Collections.Generic.List<string> break_item {
      get { return _break_item; }
      set { _break_item = value; }
    }

    /// <summary>
    /// Shares its name with skill_item in PBPetSkillForgetBookConfig, but there it is a single
    /// string and here it is a list. Code touching either must go by the declaring class.
    /// </summary>
    private System.Collections.Generic.List<string> _skill_item = new System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(6, Name=@"skill_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("skill_item", Order = 6)]
    public System.Collections.Generic.List<string> skill_item {
      get { return _skill_item; }
      set { _skill_item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetBillingConfig")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBPetBillingConfig")]
  public partial class PBPetBillingConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Declared uint with TwosComplement, so values are unsigned varints. Nothing in this class
    /// ties buy_slot_count to the number of entries in buy_slot_money, so whoever builds the data
    /// must keep them in step.
    /// </summary>
    private uint _buy_slot_count = (uint)9;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_slot_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)9)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("buy_slot_count")]
    public uint buy_slot_count {
      get { return _buy_slot_count; }
      set { _buy_slot_count = value; }
    }
    /// <summary>
    /// An unpacked repeated uint. Each price is its own tag-2 record, and list order is the order
    /// on the wire.
    /// </summary>
    private System.Collections.Generic.List<uint> _buy_slot_money = new System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buy_slot_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("buy_slot_money", Order = 2)]
    public System.Collections.Generic.List<uint> buy_slot_money {
      get { return _buy_slot_money; }
      set { _buy_slot_money = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSavvyConfig")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBPetSavvyConfig")]
  public partial class PBPetSavvyConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A uint default of 10, written only when changed. XML stores it as the attribute level_max.
    /// </summary>
    private uint _level_max = (uint)10;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)10)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("level_max")]
    public uint level_max {
      get { return _level_max; }
      set { _level_max = value; }
    }
    /// <summary>
    /// Empty by default, like every string member in these classes.
    /// </summary>
    private string _savvy_table = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"savvy_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("savvy_table")]
    public string savvy_table {
      get { return _savvy_table; }
      set { _savvy_table = value; }
    }
    /// <summary>
    /// Tag 3, the last declared member of this class.
    /// </summary>
    private string _sp_item = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sp_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("sp_item")]
    public string sp_item {
      get { return _sp_item; }
      set { _sp_item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetContainerConfig")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBPetContainerConfig")]
  public partial class PBPetContainerConfig : global::ProtoBuf.IExtensible {
    private uint _class = (uint)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"class", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)0)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("class")]
    public uint @class {
      get { return _class; }
      set { _class = value; }
    }
    /// <summary>
    /// Empty when not set. An all-default container entry therefore still occupies a place in the
    /// root's container_config list.
    /// </summary>
    private string _cost_item = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttributeAttribute("cost_item")]
    public string cost_item {
      get { return _cost_item; }
      set { _cost_item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetBindConfig")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBPetBindConfig")]
  public partial class PBPetBindConfig : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The only data member in this class. Its strings are written one tag-1 record each, in list
    /// order.
    /// </summary>
    private System.Collections.Generic.List<string> _bind_pet = new System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"bind_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("bind_pet", Order = 1)]
    public System.Collections.Generic.List<string> bind_pet {
      get { return _bind_pet; }
      set { _bind_pet = value; }
    }
    /// <summary>
    /// Extension store for bind_config, kept apart from the root's store.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
