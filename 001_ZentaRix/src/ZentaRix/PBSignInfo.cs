/*
 * Holds sign-up state for one match_id: a list of PBSignCamp entries, a last_change_time and two
 * uint values, delta_time_to_end and sign_end_time. It uses the same element type as
 * PBSignCampList and adds its own scalar fields around the list. Each scalar is left out when it
 * is zero.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBSignInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBSignInfo")]
  public class PBSignInfo : global::ProtoBuf.IExtensible
  {
    private ulong _match_id;
    private global::System.Collections.Generic.List<PBSignCamp> _sign_list = new global::System.Collections.Generic.List<PBSignCamp>();
    /// <summary>
    /// last_change_time is a ulong, while the other two times are uint. A value above 4294967295
    /// stored here will not fit either of those fields.
    /// </summary>
    private ulong _last_change_time;
    /// <summary>
    /// Both are unsigned, so neither can hold a negative value, and 0 is the default that is not
    /// written.
    /// </summary>
    private uint _delta_time_to_end;
    private uint _sign_end_time;
    private global::ProtoBuf.IExtension extensionObject;
    
    public PBSignInfo() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="match_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("match_id")]
    public ulong match_id
    {
      get { return _match_id; }
      set { _match_id = value; }
    }
    /// <summary>
    /// The repeated tag 2 sits between scalar tags 1 and 3. Protobuf readers match fields by tag,
    /// so the order on the wire does not matter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name="sign_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("sign_list", Order=2)]
    public global::System.Collections.Generic.List<PBSignCamp> sign_list
    {
      get { return _sign_list; }
      set { _sign_list = value; }
    }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="last_change_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("last_change_time")]
    public ulong last_change_time
    {
      get { return _last_change_time; }
      set { _last_change_time = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="delta_time_to_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("delta_time_to_end")]
    public uint delta_time_to_end
    {
      get { return _delta_time_to_end; }
      set { _delta_time_to_end = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="sign_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("sign_end_time")]
    public uint sign_end_time
    {
      get { return _sign_end_time; }
      set { _sign_end_time = value; }
    }
  }
}
