/*
 * Declares data contracts that protobuf-net and XmlSerializer can both read and write. The
 * contracts cover robot login endpoints and device info, an account batch with login pacing
 * values, a two-level table of named ids, recorded outgoing packets, friend limits, and
 * level-banded PK ratio lists. Each member carries a ProtoMember field number and an XML attribute
 * or element name, so one object maps to both formats. The classes nest into one another, for
 * example PBConfigRobot holds a PBRobotLoginAddr and PBRobotsFactory holds a list of
 * PBRobotAccount. Apart from the IExtensible hook, every member is a plain get/set, so callers own
 * all validation.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using scg = global::System.Collections.Generic;

namespace ZentaRix {
  
    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBConfigRobot")]
    [global::ProtoBuf.ProtoContract(Name=@"PBConfigRobot")]
    public partial class PBConfigRobot : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Starts null, and its DefaultValue of default(string) is also null, so an unset login block
      /// is omitted on write and comes back null on read. Callers must null-check it before reading
      /// any address.
      /// </summary>
      private PBRobotLoginAddr _login_config = null;
      /// <summary>
      /// Null until assigned or read from input. A stream without field 2 leaves it null.
      /// </summary>
      private PBClientDeviceInfo _device = null;
      /// <summary>
      /// Filled lazily by protobuf-net with wire fields this class does not declare, so reading and
      /// then rewriting a newer message keeps them instead of dropping them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;

      public PBConfigRobot() {}

      /// <summary>
      /// Protobuf writes only the field number 1 on the wire; the Name string is used for schema
      /// output. Renaming the property is harmless there, but changing the number breaks existing
      /// data. In XML this is a child element, and XmlSerializer needs an Order on every element
      /// member once any element member uses one.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(string))]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("login_config", Order = 1)]
      public PBRobotLoginAddr login_config
      {
        get { return _login_config; }
        set { _login_config = value; }
      }

      [global::System.ComponentModel.DefaultValue(default(string))]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"device", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("device", Order = 2)]
      public PBClientDeviceInfo device
      {
        get { return _device; }
        set { _device = value; }
      }

      #region IExtensible
      /// <summary>
      /// Explicit IExtensible implementation that protobuf-net calls during reads and writes. With
      /// createIfMissing false it can return null when nothing unknown was read; with true it
      /// creates the store in extensionObject on first use.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }
  
    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRobotLoginAddr")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRobotLoginAddr")]
    public partial class PBRobotLoginAddr : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// String fields start as "" rather than null, and their DefaultValue("") makes both
      /// serializers skip an empty value. An absent field therefore reads back as "" and never as
      /// null, unless a caller assigns null.
      /// </summary>
      private string _generate_addr = string.Empty;
      private string _register_addr = string.Empty;
      private string _login_addr = string.Empty;
      /// <summary>
      /// Starts at 0, and DefaultValue(default(uint)) makes 0 unwritten. A stored 0 and a missing
      /// field cannot be told apart after a round trip.
      /// </summary>
      private uint _gateway_id = default(uint);
      private uint _game_id = default(uint);
      private string _language = string.Empty;
      private string _create_char_addr = string.Empty;
      private string _enter_game_addr = string.Empty;
      private string _delete_char_addr = string.Empty;
      private string _random_name_addr = string.Empty;
      private uint _role_type = default(uint);
      private uint _camp_type = default(uint);
      /// <summary>
      /// The fields vpa, vpb and vpc are three extra string values with field numbers 13 to 15,
      /// handled exactly like the address strings above.
      /// </summary>
      private string _vpa = string.Empty;
      private string _vpb = string.Empty;
      private string _vpc = string.Empty;
      /// <summary>
      /// Holds unknown protobuf fields for this message so they survive a read and rewrite; see
      /// GetExtensionObject below.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;

      public PBRobotLoginAddr() {}

      /// <summary>
      /// Every member of this class maps to an XmlAttribute, so in XML the whole login block is one
      /// flat element with no children.
      /// </summary>
      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"generate_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("generate_addr")]
      public string generate_addr
      {
        get { return _generate_addr; }
        set { _generate_addr = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"register_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("register_addr")]
      public string register_addr
      {
        get { return _register_addr; }
        set { _register_addr = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"login_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("login_addr")]
      public string login_addr
      {
        get { return _login_addr; }
        set { _login_addr = value; }
      }

      /// <summary>
      /// TwosComplement on a uint is a plain varint: 127 takes one byte, while 300 takes two (0xAC
      /// 0x02) because each byte carries 7 bits.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(uint))]
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("gateway_id")]
      public uint gateway_id
      {
        get { return _gateway_id; }
        set { _gateway_id = value; }
      }

      [global::System.ComponentModel.DefaultValue(default(uint))]
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("game_id")]
      public uint game_id
      {
        get { return _game_id; }
        set { _game_id = value; }
      }

      /// <summary>
      /// language is a free string here; this class accepts any value, including "".
      /// </summary>
      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("language")]
      public string language
      {
        get { return _language; }
        set { _language = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"create_char_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("create_char_addr")]
      public string create_char_addr
      {
        get { return _create_char_addr; }
        set { _create_char_addr = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"enter_game_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("enter_game_addr")]
      public string enter_game_addr
      {
        get { return _enter_game_addr; }
        set { _enter_game_addr = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"delete_char_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("delete_char_addr")]
      public string delete_char_addr
      {
        get { return _delete_char_addr; }
        set { _delete_char_addr = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"random_name_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("random_name_addr")]
      public string random_name_addr
      {
        get { return _random_name_addr; }
        set { _random_name_addr = value; }
      }

      /// <summary>
      /// role_type and camp_type are unsigned varints like gateway_id. An unset value of 0 is not
      /// written, so a reader sees 0 either way.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(uint))]
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"role_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("role_type")]
      public uint role_type
      {
        get { return _role_type; }
        set { _role_type = value; }
      }

      [global::System.ComponentModel.DefaultValue(default(uint))]
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"camp_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("camp_type")]
      public uint camp_type
      {
        get { return _camp_type; }
        set { _camp_type = value; }
      }

      /// <summary>
      /// Field numbers 1 to 15 fit in a one-byte tag, computed as (number &lt;&lt; 3) | wire type.
      /// For this string, (13 &lt;&lt; 3) | 2 = 106. A new field numbered 16 would need a two-byte
      /// tag.
      /// </summary>
      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vpa", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("vpa")]
      public string vpa
      {
        get { return _vpa; }
        set { _vpa = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"vpb", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("vpb")]
      public string vpb
      {
        get { return _vpb; }
        set { _vpb = value; }
      }

      /// <summary>
      /// vpc is the last field number (15) that still gets a one-byte tag: (15 &lt;&lt; 3) | 2 =
      /// 122.
      /// </summary>
      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"vpc", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("vpc")]
      public string vpc
      {
        get { return _vpc; }
        set { _vpc = value; }
      }

      #region IExtensible
      /// <summary>
      /// Same lazy extension hook as in PBConfigRobot, backed by this class's own extensionObject.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRobotsFactory")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRobotsFactory")]
    public partial class PBRobotsFactory : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// A 4-byte float, 0 by default. Like the other defaults, a value of 0 is not written, and an
      /// absent field reads back as 0.
      /// </summary>
      private float _login_interval = default(float);
      /// <summary>
      /// login_count and login_from use TwosComplement on a signed int. A non-negative value is a
      /// short varint, but a negative one such as -1 is sign-extended to 64 bits and takes 10
      /// bytes.
      /// </summary>
      private int _login_count = default(int);
      /// <summary>
      /// Created empty so account is never null after construction. During a protobuf read each
      /// incoming account entry is added to this list, so an object that is read into again keeps
      /// its earlier accounts.
      /// </summary>
      private global::System.Collections.Generic.List<PBRobotAccount> _account = new global::System.Collections.Generic.List<PBRobotAccount>();
      private int _login_from = default(int);

      public PBRobotsFactory() {}

      /// <summary>
      /// FixedSize stores the float as a fixed 32-bit value on the wire, always 4 bytes plus the
      /// tag, whatever the number.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(float))]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_interval", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      [global::System.Xml.Serialization.XmlAttribute("login_interval")]
      public float login_interval
      {
        get { return _login_interval; }
        set { _login_interval = value; }
      }

      [global::System.ComponentModel.DefaultValue(default(int))]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("login_count")]
      public int login_count
      {
        get { return _login_count; }
        set { _login_count = value; }
      }

      /// <summary>
      /// A repeated message field: each account is written as its own length-delimited entry under
      /// field 3, in list order, and an empty list writes nothing. In XML each account becomes a
      /// separate account child element after the attributes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("account", Order = 3)]
      public global::System.Collections.Generic.List<PBRobotAccount> account
      {
        get { return _account; }
        set { _account = value; }
      }

      /// <summary>
      /// login_from is field 4 on the wire even though it is declared after the list. Only the
      /// ProtoMember numbers decide the encoding, not the order of the properties.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(int))]
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"login_from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("login_from")]
      public int login_from
      {
        get { return _login_from; }
        set { _login_from = value; }
      }
      /// <summary>
      /// Declared after the properties; its position has no effect because neither serializer
      /// treats it as a member.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRobotAccount")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRobotAccount")]
    public partial class PBRobotAccount : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// All three account strings default to "" and are omitted when empty, so an account with
      /// only user_name set is written with a single field.
      /// </summary>
      private string _user_name = string.Empty;
      private string _password = string.Empty;
      private string _encoded = string.Empty;

      public PBRobotAccount() {}

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("user_name")]
      public string user_name
      {
        get { return _user_name; }
        set { _user_name = value; }
      }

      /// <summary>
      /// Written with the same UTF-8 string encoding as user_name. This class applies no
      /// transformation to the value in either direction.
      /// </summary>
      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("password")]
      public string password
      {
        get { return _password; }
        set { _password = value; }
      }

      /// <summary>
      /// encoded is another free string, serialized with field number 3 like the others.
      /// </summary>
      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"encoded", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("encoded")]
      public string encoded
      {
        get { return _encoded; }
        set { _encoded = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      /// <summary>
      /// Lazy store for unknown account fields, as in the other classes.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRyMsgName2Id")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRyMsgName2Id")]
    public partial class PBRyMsgName2Id : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Top-level branches and top-level leaves are separate lists. A leaf can sit directly here
      /// or inside a PBRyMsgBranch, giving a tree at most two levels deep.
      /// </summary>
      private global::System.Collections.Generic.List<PBRyMsgBranch> _branch = new global::System.Collections.Generic.List<PBRyMsgBranch>();
      /// <summary>
      /// The leaf list is created empty like branch, so neither list is null after construction. A
      /// read appends incoming entries in wire order.
      /// </summary>
      private global::System.Collections.Generic.List<PBRyMsgLeaf> _leaf = new global::System.Collections.Generic.List<PBRyMsgLeaf>();
      private global::ProtoBuf.IExtension extensionObject;

      public PBRyMsgName2Id() {}

      /// <summary>
      /// Both lists have no IsRequired or DefaultValue, so empty lists write no bytes and an empty
      /// PBRyMsgName2Id serializes to zero length.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, Name=@"branch", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("branch", Order = 1)]
      public global::System.Collections.Generic.List<PBRyMsgBranch> branch
      {
        get { return _branch; }
        set { _branch = value; }
      }

      [global::ProtoBuf.ProtoMember(2, Name=@"leaf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("leaf", Order = 2)]
      public global::System.Collections.Generic.List<PBRyMsgLeaf> leaf
      {
        get { return _leaf; }
        set { _leaf = value; }
      }

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRyMsgBranch")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRyMsgBranch")]
    public partial class PBRyMsgBranch : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// name and id default to "" and 0. Neither serializer checks that names or ids are unique
      /// across branches.
      /// </summary>
      private string _name = string.Empty;
      private uint _id = default(uint);
      /// <summary>
      /// Child leaves use the same PBRyMsgLeaf type as the top-level list, so one leaf shape serves
      /// both levels.
      /// </summary>
      private global::System.Collections.Generic.List<PBRyMsgLeaf> _leaf = new global::System.Collections.Generic.List<PBRyMsgLeaf>();

      public PBRyMsgBranch() {}

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("name")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      [global::System.ComponentModel.DefaultValue(default(uint))]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("id")]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// Field 3 repeats once per leaf, each entry nested inside the branch's own length-delimited
      /// entry.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, Name=@"leaf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("leaf", Order = 3)]
      public global::System.Collections.Generic.List<PBRyMsgLeaf> leaf
      {
        get { return _leaf; }
        set { _leaf = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      /// <summary>
      /// Unknown branch fields are kept here across a read and rewrite.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRyMsgLeaf")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRyMsgLeaf")]
    public partial class PBRyMsgLeaf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// name and sendto are plain strings that default to "" and are omitted when empty.
      /// </summary>
      private string _name = string.Empty;
      private string _sendto = string.Empty;
      /// <summary>
      /// Declared third in the class and with wire field number 3. It defaults to 0, which is not
      /// written.
      /// </summary>
      private uint _id = default(uint);

      public PBRyMsgLeaf() {}

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("name")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      [global::System.ComponentModel.DefaultValue("")]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendto", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("sendto")]
      public string sendto
      {
        get { return _sendto; }
        set { _sendto = value; }
      }

      /// <summary>
      /// An unsigned varint: an id up to 127 costs one byte, and up to 16383 costs two.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(uint))]
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.Xml.Serialization.XmlAttribute("id")]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }
    
    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRobotSendingRecord")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRobotSendingRecord")]
    public partial class PBRobotSendingRecord : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Packets keep list order through both formats, since repeated entries are written and read
      /// back in sequence.
      /// </summary>
      private global::System.Collections.Generic.List<PBRobotSendingPacket> _packet = new global::System.Collections.Generic.List<PBRobotSendingPacket>();

      public PBRobotSendingRecord() {}

      [global::ProtoBuf.ProtoMember(1, Name = @"packet", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("packet", Order = 1)]
      public global::System.Collections.Generic.List<PBRobotSendingPacket> packet
      {
        get { return _packet; }
        set { _packet = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBRobotSendingPacket")]
    [global::ProtoBuf.ProtoContract(Name=@"PBRobotSendingPacket")]
    public partial class PBRobotSendingPacket : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// sending_time is a fixed 4-byte float. Nothing here orders the packets by this value; list
      /// order is the only order kept.
      /// </summary>
      private float _sending_time = default(float);
      /// <summary>
      /// Starts null, and DefaultValue(default(byte[])) is also null, so a packet with no data
      /// writes only its time.
      /// </summary>
      private byte[] _sending_data = default(byte[]);

      public PBRobotSendingPacket() {}

      [global::System.ComponentModel.DefaultValue(default(float))]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sending_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      [global::System.Xml.Serialization.XmlAttribute("sending_time")]
      public float sending_time
      {
        get { return _sending_time; }
        set { _sending_time = value; }
      }

      /// <summary>
      /// On the wire the bytes are a length-delimited field copied as-is. As an XmlAttribute,
      /// XmlSerializer writes a byte array as base64 text.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(byte[]))]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sending_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlAttribute("sending_data")]
      public byte[] sending_data
      {
        get { return _sending_data; }
        set { _sending_data = value; }
      }

      /// <summary>
      /// Unknown fields of each packet are kept here across a read and rewrite.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBFriendValueCfg")]
    [global::ProtoBuf.ProtoContract(Name=@"PBFriendValueCfg")]
    public partial class PBFriendValueCfg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each initializer must equal its DefaultValue attribute. Both serializers skip a value
        /// that equals DefaultValue, and a reader then leaves the initializer in place. If
        /// _max_friend were changed to 60 but the attribute stayed 50, setting 50 would write
        /// nothing and read back as 60.
        /// </summary>
        private int _max_friend = (int)50;
        private int _max_black = (int)10;
        private int _max_negative = (int)10;
        private int _max_enemy = (int)10;
        private int _most_friend_num = (int)150;
        private int _head_icon_cd = (int)120;
        private int _head_icon_open = (int)1;
        private int _head_icon_length = (int)255;
        private int _max_contact = (int)50;

      public PBFriendValueCfg() {}

      /// <summary>
      /// ZigZag maps signed ints so small magnitudes stay short: 0 becomes 0, -1 becomes 1, 1
      /// becomes 2, and 50 becomes 100, which still fits one varint byte. Unlike TwosComplement, -1
      /// costs one byte instead of ten.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((int)50)]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max_friend", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      [global::System.Xml.Serialization.XmlAttribute("max_friend")]
      public int max_friend
      {
        get { return _max_friend; }
        set { _max_friend = value; }
      }
      /// <summary>
      /// XmlAttribute is listed before ProtoMember here and above ProtoMember elsewhere; attribute
      /// order has no effect on either format.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((int)10)]
      [global::System.Xml.Serialization.XmlAttribute("max_black")]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_black", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int max_black
      {
        get { return _max_black; }
        set { _max_black = value; }
      }
      [global::System.ComponentModel.DefaultValue((int)10)]
      [global::System.Xml.Serialization.XmlAttribute("max_negative")]
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_negative", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int max_negative
      {
        get { return _max_negative; }
        set { _max_negative = value; }
      }
      [global::System.ComponentModel.DefaultValue((int)10)]
      [global::System.Xml.Serialization.XmlAttribute("max_enemy")]
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_enemy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int max_enemy
      {
        get { return _max_enemy; }
        set { _max_enemy = value; }
      }
      /// <summary>
      /// An uncast literal 150 is still an int, so it compares equal to the field value. ZigZag
      /// gives 300, which needs two varint bytes.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(150)]
      [global::System.Xml.Serialization.XmlAttribute("most_friend_num")]
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"most_friend_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int most_friend_num
      {
        get { return _most_friend_num; }
        set { _most_friend_num = value; }
      }
      [global::System.ComponentModel.DefaultValue((int)120)]
      [global::System.Xml.Serialization.XmlAttribute("head_icon_cd")]
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"head_icon_cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int head_icon_cd
      {
        get { return _head_icon_cd; }
        set { _head_icon_cd = value; }
      }
      /// <summary>
      /// head_icon_open defaults to 1, so a stream without field 7 reads back as 1, not 0. Only an
      /// explicit 0 is written.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((int)1)]
      [global::System.Xml.Serialization.XmlAttribute("head_icon_open")]
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"head_icon_open", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int head_icon_open
      {
        get { return _head_icon_open; }
        set { _head_icon_open = value; }
      }
      /// <summary>
      /// 255 ZigZag-encodes to 510, a two-byte varint. It is omitted anyway while it equals the
      /// default.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((int)255)]
      [global::System.Xml.Serialization.XmlAttribute("head_icon_length")]
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"head_icon_length", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int head_icon_length
      {
        get { return _head_icon_length; }
        set { _head_icon_length = value; }
      }
      /// <summary>
      /// max_contact is field 9 with default 50, following the same initializer-equals-default rule
      /// as the other limits.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((int)50)]
      [global::System.Xml.Serialization.XmlAttribute("max_contact")]
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_contact", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int max_contact
      {
        get { return _max_contact; }
        set { _max_contact = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBFriendConfig")]
    [global::ProtoBuf.ProtoContract(Name=@"PBFriendConfig")]
    public partial class PBFriendConfig : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Null until set or read. The limit defaults above exist only once a PBFriendValueCfg
      /// instance is present, so a config without field 1 gives a null value_cfg, not a block of
      /// defaults.
      /// </summary>
      private PBFriendValueCfg _value_cfg = null;

      public PBFriendConfig() {}

      /// <summary>
      /// default(PBFriendValueCfg) is null, matching the initializer, so a missing value block is
      /// simply not written.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(PBFriendValueCfg))]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value_cfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("value_cfg", Order = 1)]
      public PBFriendValueCfg value_cfg
      {
        get { return _value_cfg; }
        set { _value_cfg = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBCangqiongPKConfList")]
    [global::ProtoBuf.ProtoContract(Name=@"PBCangqiongPKConfList")]
    public partial class PBCangqiongPKConfList : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Created empty; each PK band arrives as one repeated field-1 entry and is appended in wire
      /// order.
      /// </summary>
      private global::System.Collections.Generic.List<PBCangqiongPKConf> _cangqiongPK_list = new global::System.Collections.Generic.List<PBCangqiongPKConf>();

      public PBCangqiongPKConfList() {}

      [global::ProtoBuf.ProtoMember(1, Name=@"cangqiongPK_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("cangqiongPK_list", Order = 1)]
      public global::System.Collections.Generic.List<PBCangqiongPKConf> cangqiongPK_list
      {
        get { return _cangqiongPK_list; }
        set { _cangqiongPK_list = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBCangqiongPKConf")]
    [global::ProtoBuf.ProtoContract(Name=@"PBCangqiongPKConf")]
    public partial class PBCangqiongPKConf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// All five band values start at zero and are omitted while zero, so a band read from a
      /// stream keeps zero for any field it leaves out.
      /// </summary>
      private int _minLevel = (int)0;
      private int _maxLevel = (int)0;
      private int _index = (int)0;
      private float _expRatio = (float)0;
      private float _hoourRatio = (float)0;

      public PBCangqiongPKConf() {}

      /// <summary>
      /// minLevel and maxLevel are ZigZag ints, so negative levels still encode compactly.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((int)0)]
      [global::System.Xml.Serialization.XmlAttribute("minLevel")]
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }
      [global::System.ComponentModel.DefaultValue((int)0)]
      [global::System.Xml.Serialization.XmlAttribute("maxLevel")]
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      public int maxLevel
      {
        get { return _maxLevel; }
        set { _maxLevel = value; }
      }
      /// <summary>
      /// index is ZigZag-encoded like the level fields. Its XmlAttribute follows the ProtoMember,
      /// which makes no difference.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((int)0)]
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
      [global::System.Xml.Serialization.XmlAttribute("index")]
      public int index
      {
        get { return _index; }
        set { _index = value; }
      }
      /// <summary>
      /// expRatio and hoourRatio are 4-byte floats. Their DefaultValue((float)0) means an exact 0
      /// is skipped, while any other value, however small, is written.
      /// </summary>
      [global::System.ComponentModel.DefaultValue((float)0)]
      [global::System.Xml.Serialization.XmlAttribute("expRatio")]
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float expRatio
      {
        get { return _expRatio; }
        set { _expRatio = value; }
      }
      [global::System.ComponentModel.DefaultValue((float)0)]
      [global::System.Xml.Serialization.XmlAttribute("hoourRatio")]
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hoourRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float hoourRatio
      {
        get { return _hoourRatio; }
        set { _hoourRatio = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      /// <summary>
      /// Lazy store for unknown band fields, kept across a read and rewrite.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }

    [global::System.Serializable, global::System.Xml.Serialization.XmlType("PBCangqiongPKRewardList")]
    [global::ProtoBuf.ProtoContract(Name=@"PBCangqiongPKRewardList")]
    public partial class PBCangqiongPKRewardList : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Holds PBCangqiongPBReward entries under field 1. The list is created empty and filled in
      /// wire order on read.
      /// </summary>
      private global::System.Collections.Generic.List<PBCangqiongPBReward> _reward_list = new global::System.Collections.Generic.List<PBCangqiongPBReward>();

      public PBCangqiongPKRewardList() {}

      [global::ProtoBuf.ProtoMember(1, Name=@"reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.Xml.Serialization.XmlElement("reward_list", Order = 1)]
      public global::System.Collections.Generic.List<PBCangqiongPBReward> reward_list
      {
        get { return _reward_list; }
        set { _reward_list = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;

      #region IExtensible
      /// <summary>
      /// Unknown fields of the reward list are kept here, as in every class in this file.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      #endregion
    }
}

#endregion
