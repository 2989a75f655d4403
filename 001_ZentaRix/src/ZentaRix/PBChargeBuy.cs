/*
 * Holds one unsigned goods_id, which protobuf-net writes as field 1 and XmlSerializer writes as a
 * goods_id attribute. PBChargeInfo nests it as its charge_buy member.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChargeBuy")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBChargeBuy")]
  public class PBChargeBuy : global::ProtoBuf.IExtensible
  {

    private uint _goods_id;
    /// <summary>
    /// A goods_id of 0 equals the DefaultValue, so protobuf-net leaves field 1 out and a reader
    /// sees 0 either way.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("goods_id")]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint goods_id
    {
      get { return _goods_id; }
      set { _goods_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
