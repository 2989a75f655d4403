/*
 * Defines message contracts that protobuf-net turns into binary protocol buffers and that
 * XmlSerializer can also write as XML. Each class is a plain property bag: a private backing
 * field, a public property tagged with a ProtoMember number, and an extension slot. Binary peers
 * match fields only by those tag numbers and wire formats. The Name strings and XML attribute
 * names matter only for schema naming and XML output. Request and response classes are paired by
 * name, and the code holds no logic and no shared state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix 
{
 [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPlayerKickSelfRequest")]
 [System.Xml.Serialization.XmlType(TypeName="PBPlayerKickSelfRequest")]
  public partial class PBPlayerKickSelfRequest : global::ProtoBuf.IExtensible
  {


    /// <summary>
    /// Both numeric fields start at zero, which is also their DefaultValue, so a fresh request
    /// writes no bytes for them. The extension slot stays null until protobuf-net asks for it.
    /// </summary>
    private uint _user_id = default(uint);
    private uint _ip_addr = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// The list is created up front so that deserialization can append into it. Tag 1 is repeated
    /// and not packed, so two ids are written as two separate tag-1 varints, and an empty list
    /// writes nothing. Assigning null through the setter replaces the list itself.
    /// </summary>
    private global::System.Collections.Generic.List<ulong> _role_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("role_id", Order = 1)]
    public global::System.Collections.Generic.List<ulong> role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// With IsRequired false and DefaultValue 0, a user_id of 0 is skipped on write and reads back
    /// as 0 when absent. The receiver therefore cannot tell an explicit 0 from a field that was
    /// never set.
    /// </summary>
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("user_id")]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// TwosComplement on a uint gives a plain varint of 7 bits per byte. Values below 2^28 fit in
    /// at most four bytes, and anything from 2^28 up to the full 32-bit range takes five.
    /// </summary>
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ip_addr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ip_addr")]
    public uint ip_addr
    {
      get { return _ip_addr; }
      set { _ip_addr = value; }
    }
    /// <summary>
    /// Implemented explicitly so it stays off the public surface. protobuf-net stores fields with
    /// tags this class does not declare here and writes them back when the object is serialized
    /// again. With createIfMissing false, the call returns the current slot without creating one,
    /// so the slot can still be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
 [System.Serializable]
 [ProtoContract(Name=@"PBPlayerKickSelfResponse")]
 [XmlType(TypeName="PBPlayerKickSelfResponse")]
  public partial class PBPlayerKickSelfResponse : ProtoBuf.IExtensible
  {
  
    /// <summary>
    /// Tag numbers are scoped to each message. player_id here uses tag 1 as a 64-bit ulong, while
    /// tag 1 in the request carries the repeated role_id list.
    /// </summary>
    private ulong _player_id = default(ulong);
    private uint _user_id = default(uint);
    private IExtension extensionObject;
    
    /// <summary>
    /// These shorter attribute names resolve through the using ProtoBuf and
    /// System.Xml.Serialization directives. They mean the same as the global:: forms elsewhere, and
    /// attribute order has no effect.
    /// </summary>
    [XmlAttribute("player_id")]
    [DefaultValue(default(ulong))]
    [ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    [XmlAttribute("user_id")]
    [DefaultValue(default(uint))]
    [ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Same lazy extension slot as the request, kept separately for this message's unknown fields.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

namespace ZentaRix {
 [System.Serializable]
 [System.Xml.Serialization.XmlType(TypeName="PBLoginRoleInfo")]
 [global::ProtoBuf.ProtoContract(Name=@"PBLoginRoleInfo")]
  public partial class PBLoginRoleInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All five fields default to zero or string.Empty. A freshly built info object therefore
    /// serializes to zero bytes until something is set.
    /// </summary>
    private uint _gw = default(uint);
    private uint _rl = default(uint);
    private uint _ro = default(uint);
    private uint _rg = default(uint);
    private string _rn = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The wire identity of gw is tag 1 alone. Renaming the property or its Name string changes XML
    /// output and schema naming, but the binary format stays the same.
    /// </summary>
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("gw")]
    public uint gw//WorldId 
    {
      get { return _gw; }
      set { _gw = value; }
    }
    /// <summary>
    /// rn is declared second but carries tag 2, and protobuf-net orders fields by tag rather than
    /// by declaration. DefaultValue("") matches the initializer, so an empty name is not written
    /// and an absent one reads back as string.Empty rather than null. Strings use Default, which is
    /// length-prefixed UTF-8.
    /// </summary>
    [DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("rn")]
    public string rn//RoleNickName
    {
      get { return _rn; }
      set { _rn = value; }
    }
    /// <summary>
    /// Tag 3 must stay unique within this message. Reusing 3 for a new field would make older peers
    /// decode its value as rl.
    /// </summary>
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("rl")]
    public uint rl//RoleLevel 
    {
      get { return _rl; }
      set { _rl = value; }
    }
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ro", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ro")]
    public uint ro//RoleOccupation 
    {
      get { return _ro; }
      set { _ro = value; }
    }
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("rg")]
    public uint rg//RoleGender 
    {
      get { return _rg; }
      set { _rg = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace ZentaRix
{
  /// <summary>
  /// 用于表示没有任何信息的消息
  /// </summary>
 [System.Serializable]
 [ProtoContract(Name=@"PBEmpty")]
 [System.Xml.Serialization.XmlType(TypeName="PBEmpty")]
  public partial class PBEmpty : IExtensible
  {
    /// <summary>
    /// With no declared members, the message serializes to zero bytes unless the extension slot
    /// holds unknown fields that were read earlier.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBDungeonId")]
 [System.Xml.Serialization.XmlType(TypeName="PBDungeonId")]
  public partial class PBDungeonId : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A single optional uint under tag 1. A dungeon_id of 0 is omitted on the wire and is
    /// indistinguishable from an unset id.
    /// </summary>
    private uint _dungeon_id = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("dungeon_id")]
    public uint dungeon_id
    {
      get { return _dungeon_id; }
      set { _dungeon_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
 [System.Serializable]
 [System.Xml.Serialization.XmlType(TypeName="PBDungeonState")]
 [global::ProtoBuf.ProtoContract(Name=@"PBDungeonState")]
  public partial class PBDungeonState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// sheet_id uses a plain varint as a uint, while the three int counters use ZigZag. This mix
    /// must match the peer's schema exactly, field by field.
    /// </summary>
    private uint _sheet_id = default(uint);
    private int _best_star = default(int);
    private int _clear_times = default(int);
    private int _fast_clean_time = default(int);
    private bool _reward_got = default(bool);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    /// <summary>
    /// ZigZag maps signed values to small unsigned ones: -1 becomes 1, 1 becomes 2 and 3 becomes 6,
    /// each one byte. Switching this to TwosComplement would make a peer read different numbers,
    /// and a negative value would then take ten bytes.
    /// </summary>
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"best_star", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("best_star")]
    public int best_star
    {
      get { return _best_star; }
      set { _best_star = value; }
    }
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"clear_times", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("clear_times")]
    public int clear_times
    {
      get { return _clear_times; }
      set { _clear_times = value; }
    }
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fast_clean_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("fast_clean_time")]
    public int fast_clean_time
    {
      get { return _fast_clean_time; }
      set { _fast_clean_time = value; }
    }
    /// <summary>
    /// A bool is a varint of 0 or 1 under tag 5, and false equals the DefaultValue, so only true is
    /// ever written.
    /// </summary>
    [DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_got", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("reward_got")]
    public bool reward_got
    {
      get { return _reward_got; }
      set { _reward_got = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
  //--------------(日常活动相关)------------------------2015-07-24--start--
  // (副本队伍)
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBActivityTeam")]
 [System.Xml.Serialization.XmlType(TypeName="PBActivityTeam")]
  public partial class PBActivityTeam : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// These fields have no initializers, but as CLR fields they start at zero or false, and the
    /// DefaultValue attributes below use the same zeros. The string starts as string.Empty to match
    /// DefaultValue("").
    /// </summary>
    private uint _sheet_id;
    private uint _team_id;
    private string _leader_name = string.Empty;
    private int _leader_level;
    private int _member_number;
    private bool _my_team;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit (uint)0 and (int)0 casts give each DefaultValue the same type as its property.
    /// This is the same zero that default(uint) gives in the other classes.
    /// </summary>
    [DefaultValue((uint)0)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id // 副本的Id 或者 日常的Id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    [DefaultValue((uint)0)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("team_id")]
    public uint team_id // 队伍Id
    {
      get { return _team_id; }
      set { _team_id = value; }
    }
    /// <summary>
    /// Written only when non-empty, as a length-prefixed UTF-8 string under tag 3.
    /// </summary>
    [DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("leader_name")]
    public string leader_name // 队伍中的 第1个人
    {
      get { return _leader_name; }
      set { _leader_name = value; }
    }
    /// <summary>
    /// ZigZag here, while sheet_id and team_id use TwosComplement. The choice follows the
    /// signedness of each property and has to agree with the sender.
    /// </summary>
    [DefaultValue((int)0)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leader_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("leader_level")]
    public int leader_level 
    {
      get { return _leader_level; }
      set { _leader_level = value; }
    } 
    [DefaultValue((int)0)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"member_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("member_number")]
    public int member_number  // 队伍中的 人数
    {
      get { return _member_number; }
      set { _member_number = value; }
    }
    /// <summary>
    /// Only true is written. A team received without tag 6 reads as false.
    /// </summary>
    [DefaultValue(false)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"my_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("my_team")]
    public bool my_team // 我自己组建的副本
    {
      get { return _my_team; }
      set { _my_team = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <组队模式 副本队伍列表请求协议>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBActivityTeamListRequest")]
 [System.Xml.Serialization.XmlType(TypeName="PBActivityTeamListRequest")]
  public partial class PBActivityTeamListRequest : global::ProtoBuf.IExtensible
  {
   
    /// <summary>
    /// Holds only an extension slot, like PBEmpty, but it is a separate contract with its own name
    /// for schema and XML purposes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <组队模式 副本队伍列表响应协议>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBActivityTeamListResponse")]  
 [System.Xml.Serialization.XmlType(TypeName="PBActivityTeamListResponse")]
  public partial class PBActivityTeamListResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// result, the team list and cd use tags 1, 2 and 3 in this order. The list starts empty so
    /// that incoming teams are appended to it.
    /// </summary>
    private int _result = default(int);
    private global::System.Collections.Generic.List<PBActivityTeam> _acvitity_team = new global::System.Collections.Generic.List<PBActivityTeam>();
    private int _cd = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("result")]
    public int result//请求是否成功 0:成功;带返回值的请求协议，必须加这字段
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Each team is written as its own length-prefixed nested message under tag 2, once per
    /// element. Repeated fields carry no DefaultValue or IsRequired. The XML side uses XmlElement
    /// because an attribute cannot hold a list of complex objects. The acvitity_team spelling is
    /// part of the XML element name and schema name, so changing it changes XML output but not the
    /// binary form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"acvitity_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("acvitity_team", Order = 2)]
    public global::System.Collections.Generic.List<PBActivityTeam> acvitity_team
    {
      get { return _acvitity_team; }
      set { _acvitity_team = value; }
    }
    
    /// <summary>
    /// cd is signed and ZigZag-encoded, so a cd of 0 is omitted and a small negative value still
    /// takes a single byte.
    /// </summary>
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("cd")]
    public int cd // 剩余cd
    {
      get { return _cd; }
      set { _cd = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <组队模式 呼朋唤友请求协议>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBCallFriendRequire")]
 [System.Xml.Serialization.XmlType(TypeName="PBCallFriendRequire")]
  public partial class PBCallFriendRequire : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries only the sheet_id under tag 1. A sheet_id of 0 is indistinguishable from no id on
    /// the wire.
    /// </summary>
    private uint _sheet_id = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <组队模式 呼朋唤友响应协议>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBCallFriendResponse")]
 [System.Xml.Serialization.XmlType(TypeName="PBCallFriendResponse")]
  public partial class PBCallFriendResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The response returns sheet_id under tag 3 alongside result and cd. All three default to zero
    /// and are omitted when zero, so a fully successful reply with no cd and id 0 is empty on the
    /// wire.
    /// </summary>
    private int _result = default(int);
    private int _cd = default(int);
    private uint _sheet_id = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("result")]
    public int result //请求是否成功 0:成功;带返回值的请求协议，必须加这字段
    {
      get { return _result; }
      set { _result = value; }
    }
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("cd")]
    public int cd // 剩余cd
    {
      get { return _cd; }
      set { _cd = value; }
    }
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id // 副本或日常Id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <申请加入队伍>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBApplyTeamRequire")]
 [System.Xml.Serialization.XmlType(TypeName="PBApplyTeamRequire")]
        public partial class PBApplyTeamRequire : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The mixed-case team_Id is kept as-is in both the Name string and the XML attribute. XML
    /// matching is case-sensitive, but binary peers see only tag 1.
    /// </summary>
    private uint _team_Id = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("team_Id")]
    public uint team_Id // 队伍Id
    {
      get { return _team_Id; }
      set { _team_Id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <申请加入队伍响应>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBApplyTeamResponse")]
 [System.Xml.Serialization.XmlType(TypeName="PBApplyTeamResponse")]
  public partial class PBApplyTeamResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ret_code is ZigZag-encoded and omitted when 0. An empty response body therefore decodes as
    /// code 0.
    /// </summary>
    private int _ret_code = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code //0 成功为0, 1 队伍已满
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <强行加入队伍>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBForceApplyTeamRequire")]
 [System.Xml.Serialization.XmlType(TypeName="PBForceApplyTeamRequire")]
  public partial class PBForceApplyTeamRequire : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same shape and tag as PBApplyTeamRequire, but a separate contract, so each message can
    /// change independently.
    /// </summary>
    private uint _team_Id = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("team_Id")]
    public uint team_Id
    {
      get { return _team_Id; }
      set { _team_Id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <强行加入队伍响应>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBForceApplyTeamResponse")]
 [System.Xml.Serialization.XmlType(TypeName="PBForceApplyTeamResponse")]
  public partial class PBForceApplyTeamResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same single ZigZag code under tag 1 as the other responses. A missing field reads as 0.
    /// </summary>
    private int _ret_code = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <快速组队>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBQuickBuildTeamRequire")]
 [System.Xml.Serialization.XmlType(TypeName="PBQuickBuildTeamRequire")]
  public partial class PBQuickBuildTeamRequire : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A single uint under tag 1. As with the other requests, a value of 0 is not sent.
    /// </summary>
    private uint _sheet_id = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id // 日常Id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // <快速组队响应>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBQuickBuildTeamResponse")]
 [System.Xml.Serialization.XmlType(TypeName="PBQuickBuildTeamResponse")]
  public partial class PBQuickBuildTeamResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Returns the code under tag 1 and sheet_id under tag 2. Either one is omitted from the bytes
    /// when its value is zero.
    /// </summary>
    private int _ret_code = default(int);
    private uint _sheet_id = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    [DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  //<副本请求再次挑战协议 服务器接受请求后会发回响应 告诉请求者已经处理完毕>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBMsgDungeonOnceMoreRequest")]
 [System.Xml.Serialization.XmlType(TypeName="PBMsgDungeonOnceMoreRequest")]
  public partial class PBMsgDungeonOnceMoreRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No declared fields, so the request is carried by its message type alone and serializes to
    /// zero bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  //<副本请求再次挑战响应协议>
 [System.Serializable]
 [global::ProtoBuf.ProtoContract(Name=@"PBMsgDungeonOnceMoreResponse")]
 [System.Xml.Serialization.XmlType(TypeName="PBMsgDungeonOnceMoreResponse")]
 public partial class PBMsgDungeonOnceMoreResponse : global::ProtoBuf.IExtensible
 {
    /// <summary>
    /// The only field is a ZigZag-encoded code under tag 1. When it is 0, the serialized response
    /// is empty and still decodes to 0.
    /// </summary>
    private int _ret_code = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code //0 可以进入
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
  //-------------------(日常活动相关)-------------------------2015-07-24--end--
}
