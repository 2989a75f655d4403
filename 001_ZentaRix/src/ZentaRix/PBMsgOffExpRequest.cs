/*
 * A protobuf-net and XML serializable message holding two optional signed integers, a sheet id and
 * a count, and an extension object that keeps unrecognised fields.
 */
namespace ZentaRix
{
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  using System.Xml.Serialization;

  [Serializable, XmlType(TypeName="PBMsgOffExpRequest"), ProtoContract(Name="PBMsgOffExpRequest")]
  public class PBMsgOffExpRequest : IExtensible
  {
    private int _sheet_id;
    private int _num;
    private IExtension extensionObject;
    
    /// <summary>
    /// ZigZag maps 0, -1, 1 to 0, 1, 2, so small negative values encode in one byte.
    /// </summary>
    [ProtoMember(1, IsRequired=false, Name="sheet_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag), DefaultValue(0), XmlAttribute("sheet_id")]
    public int sheet_id
    {
      get { return this._sheet_id; }
      set { this._sheet_id = value; }
    }

    [ProtoMember(2, IsRequired=false, Name="num", DataFormat = global::ProtoBuf.DataFormat.ZigZag), DefaultValue(0), XmlAttribute("num")]
    public int num
    {
      get { return this._num; }
      set { this._num = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      // Creates the extension store only when createIfMissing is true.
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }
}
