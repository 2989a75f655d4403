/*
 * Defines protobuf-net wire contracts for requests, responses and notices about skill study, guild
 * skills, blessing, a drunkery with wine and banquets, being kicked out, and guild invites. Each
 * class is also marked Serializable and carries XmlSerializer attributes, so the same shape can be
 * written as XML. Each class is a plain property bag. The number in each ProtoMember attribute is
 * the wire tag, so the bytes depend on that number and its data format, not on the property name
 * or its place in the class. Most responses carry a ret_code, and every class holds an extension
 * slot that is created only on demand. No state is shared between messages, and nothing needs to
 * be called in order beyond setting properties before serializing.
 */
namespace ZentaRix
{
  

  


  /// <summary>
  /// Reply with a result code and a repeated list of PBSkillStudy under tag 2.
  /// PBSkillCDTimeResponse uses the same member name and tag for a single entry, so a payload
  /// written by one class is not read as the same shape by the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillStudyInfoResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBSkillStudyInfoResponse")]
  public class PBSkillStudyInfoResponse : global::ProtoBuf.IExtensible
  {
    public PBSkillStudyInfoResponse() {}
    
    /// <summary>
    /// Encoded with ZigZag so negative codes stay short: 0 maps to 0, -1 to 1, 1 to 2 and -2 to 3.
    /// A code of -2 therefore takes one byte instead of the ten a plain varint needs for a negative
    /// int. Because the member is optional and 0 equals its DefaultValue, 0 is not written, and a
    /// reader that finds no tag 1 keeps 0.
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
    /// Starts as an empty list so callers can Add without a null check. Each element is written as
    /// its own tag-2 entry, and an empty list writes nothing. The setter replaces the list
    /// outright, so assigning null gives up the non-null start.
    /// </summary>
    private global::System.Collections.Generic.List<PBSkillStudy> _skill_tower_level = new global::System.Collections.Generic.List<PBSkillStudy>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skill_tower_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("skill_tower_level", Order = 2)]
    public global::System.Collections.Generic.List<PBSkillStudy> skill_tower_level
    {
      get { return _skill_tower_level; }
      set { _skill_tower_level = value; }
    }
      /// <summary>
      /// Holds fields read from the wire whose tags this class does not declare. It stays null
      /// until protobuf-net asks for it with createIfMissing set to true, so a message without
      /// unknown data allocates nothing for it.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation. The field is passed by ref so
    /// Extensible.GetExtensionObject can create and store the extension on first demand and return
    /// that same instance on later calls.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with a single ZigZag int under tag 1, used as the name secial_id states. It carries no
  /// list and no nested message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillCDTimeRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBSkillCDTimeRequest")]
  public class PBSkillCDTimeRequest : global::ProtoBuf.IExtensible
  {
    public PBSkillCDTimeRequest() {}
    
    /// <summary>
    /// When left at 0 it is omitted from the payload, so the receiver sees the same result for an
    /// explicit 0 as for no value at all.
    /// </summary>
    private int _secial_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"secial_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("secial_id")]
    public int secial_id
    {
      get { return _secial_id; }
      set { _secial_id = value; }
    }
      /// <summary>
      /// Same lazily filled extension slot as in the other messages, so unknown tags survive a read
      /// followed by a write of this request.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response pairing a result code with at most one PBSkillStudy at tag 2. The nested message is
  /// written length-prefixed when set and skipped when null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillCDTimeResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBSkillCDTimeResponse")]
  public class PBSkillCDTimeResponse : global::ProtoBuf.IExtensible
  {
    public PBSkillCDTimeResponse() {}
    
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Starts null, which matches DefaultValue(null). A decoded reply that lacks tag 2 leaves it
    /// null, so readers must check before using it.
    /// </summary>
    private PBSkillStudy _skill_tower_level = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill_tower_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("skill_tower_level", Order = 2)]
    public PBSkillStudy skill_tower_level
    {
      get { return _skill_tower_level; }
      set { _skill_tower_level = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same layout as PBSkillCDTimeRequest, with secial_id as a ZigZag int at tag 1. Equal
  /// values give identical bytes for both classes, so only the message type chosen by the code
  /// around them tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillLearnRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBSkillLearnRequest")]
  public class PBSkillLearnRequest : global::ProtoBuf.IExtensible
  {
    public PBSkillLearnRequest() {}
    
    /// <summary>
    /// Omitted on the wire when 0, like every optional int here that keeps its default.
    /// </summary>
    private int _secial_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"secial_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("secial_id")]
    public int secial_id
    {
      get { return _secial_id; }
      set { _secial_id = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with up to four optional members at tags 1 to 4: result code, one PBSkillInfo, a
  /// fight power number and a PBProperties block.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillLearnResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBSkillLearnResponse")]
  public class PBSkillLearnResponse : global::ProtoBuf.IExtensible
  {
    public PBSkillLearnResponse() {}
    
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Null until assigned and written only when non-null. A reply carrying just ret_code decodes
    /// with this still null.
    /// </summary>
    private PBSkillInfo _skill_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("skill_info", Order = 2)]
    public PBSkillInfo skill_info
    {
      get { return _skill_info; }
      set { _skill_info = value; }
    }
    /// <summary>
    /// Tag 3 here, as in PBGuildSkillInfoResponse, but properties is tag 4 here and tag 2 there.
    /// Code that copies members between the two classes must keep each class's own numbers, not
    /// assume they line up.
    /// </summary>
    private int _fight_power;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"fight_power", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("fight_power")]
    public int fight_power
    {
      get { return _fight_power; }
      set { _fight_power = value; }
    }
    /// <summary>
    /// Optional nested block at tag 4. Like skill_info it defaults to null and is left out of the
    /// payload when null.
    /// </summary>
    private PBProperties _properties = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("properties", Order = 4)]
    public PBProperties properties
    {
      get { return _properties; }
      set { _properties = value; }
    }
      /// <summary>
      /// Receives any tags outside 1 to 4 that appear in a decoded reply.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members. Its serialized form is empty apart from any extension data, so the
  /// request is conveyed by its message type alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildSkillInfoRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildSkillInfoRequest")]
  public class PBGuildSkillInfoRequest : global::ProtoBuf.IExtensible
  {
    public PBGuildSkillInfoRequest() {}
    
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One of the responses here without a ret_code. It carries a list of PBSkillInfo at tag 1, then
  /// PBProperties at tag 2 and fight power at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildSkillInfoResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildSkillInfoResponse")]
  public class PBGuildSkillInfoResponse : global::ProtoBuf.IExtensible
  {
    public PBGuildSkillInfoResponse() {}
    
    /// <summary>
    /// Starts empty. A reply with no tag-1 entries leaves it empty rather than null, and each entry
    /// read is one PBSkillInfo message.
    /// </summary>
    private global::System.Collections.Generic.List<PBSkillInfo> _skills_info = new global::System.Collections.Generic.List<PBSkillInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skills_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("skills_info", Order = 1)]
    public global::System.Collections.Generic.List<PBSkillInfo> skills_info
    {
      get { return _skills_info; }
      set { _skills_info = value; }
    }
  
    /// <summary>
    /// Null by default and written only when set. Its tag (2) differs from the same member in
    /// PBSkillLearnResponse (4).
    /// </summary>
    private PBProperties _properties = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("properties", Order = 2)]
    public PBProperties properties
    {
      get { return _properties; }
      set { _properties = value; }
    }
    /// <summary>
    /// ZigZag int. For example, 1000 maps to 2000, which as a varint needs two bytes, and 0 is not
    /// written at all.
    /// </summary>
    private int _fight_power;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"fight_power", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("fight_power")]
    public int fight_power
    {
      get { return _fight_power; }
      set { _fight_power = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Small nested message used as the award in PBGuildBlessResponse. It holds a string at tag 1 and
  /// a ZigZag count at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBlessAward")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGBlessAward")]
  public class PBGBlessAward : global::ProtoBuf.IExtensible
  {
    public PBGBlessAward() {}
    
    /// <summary>
    /// Starts as an empty string rather than null, and that value matches the DefaultValue, so an
    /// unset value produces no tag-1 bytes. A non-empty value is written as a length-prefixed UTF-8
    /// string.
    /// </summary>
    private string _sheetName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::System.Xml.Serialization.XmlAttribute("sheetName")]
    public string sheetName
    {
      get { return _sheetName; }
      set { _sheetName = value; }
    }
    /// <summary>
    /// Optional count, written with ZigZag when non-zero.
    /// </summary>
    private int _number;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("number")]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no members, like PBGuildSkillInfoRequest, so only its type carries meaning.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBlessRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildBlessRequest")]
  public class PBGuildBlessRequest : global::ProtoBuf.IExtensible
  {
    public PBGuildBlessRequest() {}
    
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with a result code, a ZigZag int do_bless and an optional award message at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBlessResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildBlessResponse")]
  public class PBGuildBlessResponse : global::ProtoBuf.IExtensible
  {
    public PBGuildBlessResponse() {}
    
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Declared as an int rather than a bool and encoded like the other counters. Any non-zero
    /// value is written, and 0 is omitted.
    /// </summary>
    private int _do_bless;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"do_bless", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("do_bless")]
    public int do_bless
    {
      get { return _do_bless; }
      set { _do_bless = value; }
    }
    /// <summary>
    /// Null unless the sender includes tag 3. When present, the sheetName and number inside it are
    /// decoded by PBGBlessAward's own rules.
    /// </summary>
    private PBGBlessAward _award = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("award", Order = 3)]
    public PBGBlessAward award
    {
      get { return _award; }
      set { _award = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Notice sent with a drunkery status enum at tag 1 and a repeated list of PBWine at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBEnterDrunkeryNotice")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBEnterDrunkeryNotice")]
  public class PBEnterDrunkeryNotice : global::ProtoBuf.IExtensible
  {
    public PBEnterDrunkeryNotice() {}
    
    /// <summary>
    /// The enum is written with TwosComplement, meaning its numeric value as a plain varint without
    /// ZigZag. Its start value EDrunkery_None equals the DefaultValue, so that status is not
    /// written, and a reader missing tag 1 ends up with EDrunkery_None.
    /// </summary>
    private PBEDrunkeryStatus _status = PBEDrunkeryStatus.EDrunkery_None;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(PBEDrunkeryStatus.EDrunkery_None)]
    [global::System.Xml.Serialization.XmlAttribute("status")]
    public PBEDrunkeryStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Starts empty and receives one PBWine for each tag-2 entry. An empty list produces no bytes.
    /// </summary>
    private global::System.Collections.Generic.List<PBWine> _wine = new global::System.Collections.Generic.List<PBWine>();
    [global::ProtoBuf.ProtoMember(2, Name=@"wine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("wine", Order = 2)]
    public global::System.Collections.Generic.List<PBWine> wine
    {
      get { return _wine; }
      set { _wine = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no members, so the notice is conveyed by its type alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBLeaveDrunkeryNotice")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBLeaveDrunkeryNotice")]
  public class PBLeaveDrunkeryNotice : global::ProtoBuf.IExtensible
  {
    public PBLeaveDrunkeryNotice() {}
    
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with a ZigZag int wine_type at tag 1 and a bool is_auto at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDrinkRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBDrinkRequest")]
  public class PBDrinkRequest : global::ProtoBuf.IExtensible
  {
    public PBDrinkRequest() {}
    
    private int _wine_type;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"wine_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("wine_type")]
    public int wine_type
    {
      get { return _wine_type; }
      set { _wine_type = value; }
    }
    /// <summary>
    /// The bool is written as a varint 0 or 1 under DataFormat.Default. False equals the default,
    /// so only true puts tag 2 on the wire.
    /// </summary>
    private bool _is_auto;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"is_auto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_auto")]
    public bool is_auto
    {
      get { return _is_auto; }
      set { _is_auto = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with five optional members, where ret_code comes last at tag 5 instead of first as in
  /// the other responses.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDrinkeResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBDrinkeResponse")]
  public class PBDrinkeResponse : global::ProtoBuf.IExtensible
  {
    public PBDrinkeResponse() {}
    
    /// <summary>
    /// Uses the same enum encoding and EDrunkery_None default as PBEnterDrunkeryNotice.status.
    /// </summary>
    private PBEDrunkeryStatus _status = PBEDrunkeryStatus.EDrunkery_None;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(PBEDrunkeryStatus.EDrunkery_None)]
    [global::System.Xml.Serialization.XmlAttribute("status")]
    public PBEDrunkeryStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// ZigZag int at tag 2, omitted when 0.
    /// </summary>
    private int _banquet_number;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"banquet_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("banquet_number")]
    public int banquet_number
    {
      get { return _banquet_number; }
      set { _banquet_number = value; }
    }
    /// <summary>
    /// Single optional PBWine at tag 3. It stays null when the sender leaves it out.
    /// </summary>
    private PBWine _wine = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("wine", Order = 3)]
    public PBWine wine
    {
      get { return _wine; }
      set { _wine = value; }
    }
    /// <summary>
    /// ZigZag, so a negative amount would still encode compactly. For example, -5 maps to 9 and
    /// fits in one byte.
    /// </summary>
    private int _increase_exp;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"increase_exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("increase_exp")]
    public int increase_exp
    {
      get { return _increase_exp; }
      set { _increase_exp = value; }
    }
    /// <summary>
    /// Readers find members by tag, so placing it at tag 5 does not change how it is decoded. Code
    /// that reads the payload must still use tag 5 for this class.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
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
  /// Empty request with no members.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOpenBanquetRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBOpenBanquetRequest")]
  public class PBOpenBanquetRequest : global::ProtoBuf.IExtensible
  {
    public PBOpenBanquetRequest() {}
    
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response carrying a result code, a left_time value and an open_count, at tags 1 to 3, all
  /// ZigZag ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOpenBanquetResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBOpenBanquetResponse")]
  public class PBOpenBanquetResponse : global::ProtoBuf.IExtensible
  {
    public PBOpenBanquetResponse() {}
    
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Omitted when 0, so a reader cannot tell a zero remaining time from an absent one.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("left_time")]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _open_count;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"open_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("open_count")]
    public int open_count
    {
      get { return _open_count; }
      set { _open_count = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with one ZigZag int member named type at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMakeWineRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMakeWineRequest")]
  public class PBMakeWineRequest : global::ProtoBuf.IExtensible
  {
    public PBMakeWineRequest() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("type")]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares tags 1, 5, 6 and 7 and leaves 2 to 4 unused. If a sender includes those tags,
  /// protobuf-net keeps them in the extension object instead of mapping them to a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMakeWineResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMakeWineResponse")]
  public class PBMakeWineResponse : global::ProtoBuf.IExtensible
  {
    public PBMakeWineResponse() {}
    
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Single optional PBWine at tag 5, left null when absent.
    /// </summary>
    private PBWine _wine = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"wine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("wine", Order = 5)]
    public PBWine wine
    {
      get { return _wine; }
      set { _wine = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("left_time")]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// ZigZag counter at tag 7, omitted when 0.
    /// </summary>
    private int _make_wine_count;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"make_wine_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("make_wine_count")]
    public int make_wine_count
    {
      get { return _make_wine_count; }
      set { _make_wine_count = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Empty request, conveyed by its type alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMakeWineResetCDRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMakeWineResetCDRequest")]
  public class PBMakeWineResetCDRequest : global::ProtoBuf.IExtensible
  {
    public PBMakeWineResetCDRequest() {}
    
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses tags 1 and 3 with 2 unused. The left_time tag differs from PBOpenBanquetResponse (2) and
  /// PBMakeWineResponse (6), so each class must keep its own number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMakeWineResetCDResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMakeWineResetCDResponse")]
  public class PBMakeWineResetCDResponse : global::ProtoBuf.IExtensible
  {
    public PBMakeWineResetCDResponse() {}
    
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("left_time")]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Notice with no members. It carries meaning only through its type and any extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBeKickoutedNotice")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBBeKickoutedNotice")]
  public class PBBeKickoutedNotice : global::ProtoBuf.IExtensible
  {
    public PBBeKickoutedNotice() {}
    
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming one character by a 64-bit unsigned id at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildInviteRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildInviteRequest")]
  public class PBGuildInviteRequest : global::ProtoBuf.IExtensible
  {
    public PBGuildInviteRequest() {}
    
    /// <summary>
    /// Written with TwosComplement, meaning the unsigned value as a plain varint. Small ids take
    /// few bytes, and values near 2^64-1 take ten. An id of 0 equals the default and is not
    /// written.
    /// </summary>
    private ulong _char_id;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("char_id")]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying only a result code at tag 1. A zero code produces an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildInviteResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildInviteResponse")]
  public class PBGuildInviteResponse : global::ProtoBuf.IExtensible
  {
    public PBGuildInviteResponse() {}
    
    /// <summary>
    /// ZigZag int, decoded to 0 when tag 1 is absent.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      /// <summary>
      /// Keeps any extra tags from the sender, so this reply can be read and written again without
      /// losing them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
