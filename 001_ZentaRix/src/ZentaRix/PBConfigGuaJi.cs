/*
 * Declares a three-level protobuf-net contract. PBConfigGuaJi holds one optional
 * PBConfigGuaJiYaoPin, which holds a list of PBConfigGuaJiBuy entries, and each entry has a goods
 * name and two ZigZag-encoded integers. The types carry data only. To read a buy entry, walk from
 * the root to its optional child and then into the child's list, and note that the child may be
 * null after deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Net.Sockets;

namespace ZentaRix
{
  [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBConfigGuaJi"), global::ProtoBuf.ProtoContract(Name=@"PBConfigGuaJi")]
  public class PBConfigGuaJi : global::ProtoBuf.IExtensible
  {
    public PBConfigGuaJi() {}
    
    /// <summary>
    /// Has no initializer, so this is null on a new object and stays null when tag 1 is absent from
    /// the input; callers must test it before reaching buy_list. A null value is skipped when
    /// serializing.
    /// </summary>
    private PBConfigGuaJiYaoPin _yaopin_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"yaopin_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBConfigGuaJiYaoPin))]
    [global::System.Xml.Serialization.XmlElement("yaopin_info", Order=1)]
    public PBConfigGuaJiYaoPin yaopin_info
    {
      get { return _yaopin_info; }
      set { _yaopin_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigGuaJiYaoPin")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBConfigGuaJiYaoPin")]
  public class PBConfigGuaJiYaoPin : global::ProtoBuf.IExtensible
  {
    public PBConfigGuaJiYaoPin() {}
    
    /// <summary>
    /// Starts empty. Each tag-1 sub-message decoded by protobuf-net becomes one PBConfigGuaJiBuy
    /// appended here in wire order.
    /// </summary>
    private global::System.Collections.Generic.List<PBConfigGuaJiBuy> _buy_list = new global::System.Collections.Generic.List<PBConfigGuaJiBuy>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buy_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("buy_list", Order=1)]
    public global::System.Collections.Generic.List<PBConfigGuaJiBuy> buy_list
    {
      get { return _buy_list; }
      set { _buy_list = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigGuaJiBuy")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBConfigGuaJiBuy")]
  public class PBConfigGuaJiBuy : global::ProtoBuf.IExtensible
  {
    public PBConfigGuaJiBuy() {}
    
    /// <summary>
    /// An empty goods_name is the default and is not written, so it reads back as the empty string,
    /// never as null.
    /// </summary>
    private string _goods_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("goods_name")]
    public string goods_name
    {
      get { return _goods_name; }
      set { _goods_name = value; }
    }
    private int _sel_index = default(int);
    /// <summary>
    /// ZigZag maps signed values to small unsigned ones before the varint, so -1 is sent as 1 and 1
    /// as 2, which keeps small negatives to one byte. Any reader of tag 2 must use the same format,
    /// or the values decode wrong.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sel_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("sel_index")]
    public int sel_index
    {
      get { return _sel_index; }
      set { _sel_index = value; }
    }
    private int _buy_vitem = default(int);
    /// <summary>
    /// Uses the same ZigZag encoding as sel_index; a value of 0 equals the default and is omitted
    /// on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buy_vitem", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("buy_vitem")]
    public int buy_vitem
    {
      get { return _buy_vitem; }
      set { _buy_vitem = value; }
    }
    /// <summary>
    /// Keeps unrecognised tags from the input, so re-serializing the object does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
