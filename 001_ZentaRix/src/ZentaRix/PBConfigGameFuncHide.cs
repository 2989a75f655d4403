/*
 * Defines two protobuf-net contracts that XmlSerializer can also read and write.
 * PBConfigGameFuncHide wraps a repeated field of PBFuncHide records. Each record pairs two integer
 * ids and a function name with lists of integer and string parameters. Neither type holds logic
 * beyond storing fields and keeping unknown tags through its extension object, so data moves only
 * through the serializer and plain property access.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Net.Sockets;

namespace ZentaRix
{
  [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBConfigGameFuncHide"), global::ProtoBuf.ProtoContract(Name=@"PBConfigGameFuncHide")]
  public class PBConfigGameFuncHide : global::ProtoBuf.IExtensible
  {
    public PBConfigGameFuncHide() {}
    
    /// <summary>
    /// Starts as an empty list, so callers can add entries without a null check, and protobuf-net
    /// appends each decoded tag-1 element to it. Assigning through the setter swaps the instance,
    /// so earlier references to the old list stop tracking this object.
    /// </summary>
    private global::System.Collections.Generic.List<PBFuncHide> _func = new global::System.Collections.Generic.List<PBFuncHide>();
    [global::ProtoBuf.ProtoMember(1, Name=@"func", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("func", Order=1)]
    public global::System.Collections.Generic.List<PBFuncHide> func
    {
      get { return _func; }
      set { _func = value; }
    }
  
    /// <summary>
    /// Holds fields whose tag numbers this contract does not declare, so a message that is read and
    /// written again keeps them. It stays null until protobuf-net asks for it with createIfMissing
    /// set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBFuncHide")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBFuncHide")]
  public class PBFuncHide : global::ProtoBuf.IExtensible
  {
    public PBFuncHide() {}
    
    private int _game_id = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 0 to 127 fit in one byte, but any negative
    /// id takes ten bytes. Because IsRequired is false and the default is 0, a value of 0 is left
    /// off the wire and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("game_id")]
    public int game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }
    /// <summary>
    /// Uses the same encoding and default rule as game_id, so a gateway_id of 0 and an absent field
    /// cannot be told apart after reading.
    /// </summary>
    private int _gateway_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("gateway_id")]
    public int gateway_id
    {
      get { return _gateway_id; }
      set { _gateway_id = value; }
    }
    /// <summary>
    /// Defaults to the empty string rather than null. An empty name is omitted when serialized, so
    /// a missing field and an empty name read back alike.
    /// </summary>
    private string _func_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"func_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("func_name")]
    public string func_name
    {
      get { return _func_name; }
      set { _func_name = value; }
    }
    /// <summary>
    /// Repeated tag 4 is not packed, so each int is written with its own tag, and the list order is
    /// kept on the round trip.
    /// </summary>
    private global::System.Collections.Generic.List<int> _func_param_int = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"func_param_int", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("func_param_int", Order=4)]
    public global::System.Collections.Generic.List<int> func_param_int
    {
      get { return _func_param_int; }
      set { _func_param_int = value; }
    }

    /// <summary>
    /// Repeated strings under tag 5, each written as its own length-prefixed entry in list order.
    /// </summary>
    private global::System.Collections.Generic.List<string> _func_param_str = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"func_param_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("func_param_str", Order=5)]
    public global::System.Collections.Generic.List<string> func_param_str
    {
      get { return _func_param_str; }
      set { _func_param_str = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
