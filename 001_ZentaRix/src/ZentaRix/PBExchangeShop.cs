/*
 * Describes exchange-shop configuration as protobuf-net contracts. PBExchangeShopCfg lists shops,
 * and each PBTmplExchangeShop pairs a shop id with a list of time windows and a list of exchange
 * items. Each item names a goods id, holds source and destination lists of PBTemplateItemQuantity,
 * and carries several integer counters and flags. The XML attributes let XmlSerializer handle the
 * same objects, writing scalars as attributes and lists as ordered child elements. Every integer
 * in this file uses ZigZag encoding, and every type keeps unknown tags through its extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Net.Sockets;

namespace ZentaRix
{
  [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBExchangeShopCfg"), global::ProtoBuf.ProtoContract(Name=@"PBExchangeShopCfg")]
  public class PBExchangeShopCfg : global::ProtoBuf.IExtensible
  {
    public PBExchangeShopCfg() {}
    
    /// <summary>
    /// Top-level repeated field. protobuf-net appends one PBTmplExchangeShop per tag-1 sub-message,
    /// and XmlSerializer writes one shop_list element per entry.
    /// </summary>
    private global::System.Collections.Generic.List<PBTmplExchangeShop> _shop_list = new global::System.Collections.Generic.List<PBTmplExchangeShop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"shop_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("shop_list", Order=1)]
    public global::System.Collections.Generic.List<PBTmplExchangeShop> shop_list
    {
      get { return _shop_list; }
      set { _shop_list = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBTmplExchangeShop"), global::ProtoBuf.ProtoContract(Name=@"PBTmplExchangeShop")]
  public class PBTmplExchangeShop : global::ProtoBuf.IExtensible
  {
    public PBTmplExchangeShop() {}
    
    private int _shop_id = default(int);
    /// <summary>
    /// ZigZag encoding means a negative id such as -3 is written as 5 in one byte. With a default
    /// of 0, a shop id of 0 is not written at all and cannot be told apart from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("shop_id")]
    public int shop_id
    {
      get { return _shop_id; }
      set { _shop_id = value; }
    }
    /// <summary>
    /// Uses tag 2 in protobuf and Order 2 in XML. Once one element member has an Order,
    /// XmlSerializer requires Order on every element member, so any new list member here needs one
    /// too.
    /// </summary>
    private global::System.Collections.Generic.List<PBTmplExchangeTime> _exchange_times = new global::System.Collections.Generic.List<PBTmplExchangeTime>();
    [global::ProtoBuf.ProtoMember(2, Name=@"exchange_times", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("exchange_times", Order=2)]
    public global::System.Collections.Generic.List<PBTmplExchangeTime> exchange_times
    {
      get { return _exchange_times; }
      set { _exchange_times = value; }
    }

    /// <summary>
    /// Stored separately from exchange_times; nothing in these types ties an item to a particular
    /// time entry.
    /// </summary>
    private global::System.Collections.Generic.List<PBTmplExchangeItem> _exchange_items = new global::System.Collections.Generic.List<PBTmplExchangeItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"exchange_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("exchange_items", Order=3)]
    public global::System.Collections.Generic.List<PBTmplExchangeItem> exchange_items
    {
      get { return _exchange_items; }
      set { _exchange_items = value; }
    }
  
    /// <summary>
    /// Lets a message that carries tags beyond 1 to 3 pass through a read and a write without
    /// losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTmplExchangeItem")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBTmplExchangeItem")]
  public class PBTmplExchangeItem : global::ProtoBuf.IExtensible
  {
    public PBTmplExchangeItem() {}
    
    private int _goods_id = default(int);
    /// <summary>
    /// ZigZag, like every int in these contracts, so a goods_id of -1 costs one byte on the wire
    /// instead of ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("goods_id")]
    public int goods_id
    {
      get { return _goods_id; }
      set { _goods_id = value; }
    }
    /// <summary>
    /// src_items and dest_items share an element type but have separate tags, 2 and 3. Swapping the
    /// tags would silently exchange the two lists when existing data is read.
    /// </summary>
    private global::System.Collections.Generic.List<PBTemplateItemQuantity> _src_items = new global::System.Collections.Generic.List<PBTemplateItemQuantity>();
    [global::ProtoBuf.ProtoMember(2, Name=@"src_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("src_items", Order=2)]
    public global::System.Collections.Generic.List<PBTemplateItemQuantity> src_items
    {
      get { return _src_items; }
      set { _src_items = value; }
    }

    private global::System.Collections.Generic.List<PBTemplateItemQuantity> _dest_items = new global::System.Collections.Generic.List<PBTemplateItemQuantity>();
    [global::ProtoBuf.ProtoMember(3, Name=@"dest_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("dest_items", Order=3)]
    public global::System.Collections.Generic.List<PBTemplateItemQuantity> dest_items
    {
      get { return _dest_items; }
      set { _dest_items = value; }
    }

    /// <summary>
    /// The five counters from tag 4 to tag 8 are all ZigZag ints that default to 0, and a 0 is not
    /// written. A reader therefore sees 0 both when the value was 0 and when the field was absent.
    /// </summary>
    private int _person_count = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"person_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("person_count")]
    public int person_count
    {
      get { return _person_count; }
      set { _person_count = value; }
    }
    private int _camp_count = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"camp_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("camp_count")]
    public int camp_count
    {
      get { return _camp_count; }
      set { _camp_count = value; }
    }
    private int _server_count = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"server_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("server_count")]
    public int server_count
    {
      get { return _server_count; }
      set { _server_count = value; }
    }
    private int _is_vip_count = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_vip_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("is_vip_count")]
    public int is_vip_count
    {
      get { return _is_vip_count; }
      set { _is_vip_count = value; }
    }
    private int _is_daily_clear = default(int);
    /// <summary>
    /// Stored as an int rather than a bool. Any non-zero value passes through unchanged, since
    /// these types do not check or narrow it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_daily_clear", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("is_daily_clear")]
    public int is_daily_clear
    {
      get { return _is_daily_clear; }
      set { _is_daily_clear = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Stores a time window as a start_time string plus integer hour fields; the type does no parsing
  /// or validation of the string.
  /// </summary>
  [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBTmplExchangeTime"), global::ProtoBuf.ProtoContract(Name=@"PBTmplExchangeTime")]
  public class PBTmplExchangeTime : global::ProtoBuf.IExtensible
  {
    public PBTmplExchangeTime() {}
    
    /// <summary>
    /// Defaults to the empty string, and an empty value is not serialized. These types do not check
    /// its format, so any text round-trips as is.
    /// </summary>
    private string _start_time = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("start_time")]
    public string start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    private int _duration_hour = default(int);
    /// <summary>
    /// A ZigZag int with no range limit in this type, so a zero or negative duration passes through
    /// unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"duration_hour", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("duration_hour")]
    public int duration_hour
    {
      get { return _duration_hour; }
      set { _duration_hour = value; }
    }
    private int _is_new_server = default(int);
    /// <summary>
    /// An int rather than a bool, written with ZigZag; 0 is the default and is omitted on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_new_server", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("is_new_server")]
    public int is_new_server
    {
      get { return _is_new_server; }
      set { _is_new_server = value; }
    }
    private int _start_new_server_hour = default(int);
    /// <summary>
    /// Stored whether or not is_new_server is set; these types apply no rule that links the two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_new_server_hour", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("start_new_server_hour")]
    public int start_new_server_hour
    {
      get { return _start_new_server_hour; }
      set { _start_new_server_hour = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
