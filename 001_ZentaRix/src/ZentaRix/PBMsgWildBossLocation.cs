/*
 * Defines a request that carries an unsigned integer and a response that carries a signed return
 * code. The response can also carry a location record made of two signed integers and two float
 * coordinates, nested as a length-delimited tag-1 sub-message. Nothing in these classes links a
 * response to its request. Every scalar equal to its default is omitted, so a zero code or a zero
 * coordinate decodes the same whether it was sent or not.
 */
namespace ZentaRix {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWildBossLocationInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBWildBossLocationInfo")]
  public class PBWildBossLocationInfo : global::ProtoBuf.IExtensible {
    private int _map_id;
    /// <summary>
    /// ZigZag keeps negative values small on the wire; for example, -2 is mapped to 3 before varint
    /// encoding, and 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("map_id")]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }

    private int _line_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"line_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("line_id")]
    public int line_id
    {
      get { return _line_id; }
      set { _line_id = value; }
    }

    private float _coordinate_x;
    /// <summary>
    /// Each coordinate takes four fixed bytes. A coordinate of 0.0 equals the default and is
    /// skipped, so an axis at zero adds no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"coordinate_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::System.Xml.Serialization.XmlAttribute("coordinate_x")]
    public float coordinate_x
    {
      get { return _coordinate_x; }
      set { _coordinate_x = value; }
    }

    private float _coordinate_y;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"coordinate_y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::System.Xml.Serialization.XmlAttribute("coordinate_y")]
    public float coordinate_y
    {
      get { return _coordinate_y; }
      set { _coordinate_y = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown tags sent by a peer with a wider contract are kept here and written back out on
    /// re-encode.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWildBossLocationRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWildBossLocationRequest")]
  public class PBMsgWildBossLocationRequest : global::ProtoBuf.IExtensible {
    private uint _sheet_id;
    /// <summary>
    /// TwosComplement writes the uint as an unsigned varint, so values up to 127 take one byte and
    /// 0 is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWildBossLocationResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWildBossLocationResponse")]
  public class PBMsgWildBossLocationResponse : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null writes nothing under tag 1. A response can then carry only ret_code, and a reader
    /// receives null for the location.
    /// </summary>
    private PBWildBossLocationInfo _wildboss_location = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wildboss_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("wildboss_location", Order = 1)]
    public PBWildBossLocationInfo wildboss_location
    {
      get { return _wildboss_location; }
      set { _wildboss_location = value; }
    }

    private int _ret_code;
    /// <summary>
    /// A zero code equals the default and is omitted; when tag 2 is absent, the reader gets 0 from
    /// the field's initial value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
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
  
}
