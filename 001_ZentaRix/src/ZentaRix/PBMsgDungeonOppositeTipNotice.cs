/*
 * Server notice that pairs a dungeon sheet id with an unsigned notice code. Both are optional
 * varints under tags 1 and 2.
 */
namespace ZentaRix
{
  /// <summary>
  /// Tells the client it could not enter a dungeon, and why.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDungeonOppositeTipNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDungeonOppositeTipNotice")]
  public class PBMsgDungeonOppositeTipNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgDungeonOppositeTipNotice() {}
    
    /// <summary>
    /// Same type as PBMsgDungeonListBuyEnterTimesRequest.sheet_id, so values pass between the two
    /// without a cast. A value of 0 is not written.
    /// </summary>
    private uint _dg_sheet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dg_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("dg_sheet_id")]
    public uint dg_sheet_id
    {
      get { return _dg_sheet_id; }
      set { _dg_sheet_id = value; }
    }
    /// <summary>
    /// Unsigned, unlike the int ret_code fields of the replies, so a ret_code must be cast before
    /// it is stored here. A code of 0 equals DefaultValue and is not sent.
    /// </summary>
    private uint _notice_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notice_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("notice_code")]
    public uint notice_code
    {
      get { return _notice_code; }
      set { _notice_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
