/*
 * Reports a position update made of four signed ints (pos_x, pos_y, pos_next_x and pos_next_y), a
 * float head and an unsigned reason. protobuf-net writes them under tags 1 to 6, and XmlSerializer
 * writes each as an attribute. Every member defaults to zero and is left out of the protobuf
 * output while it stays zero.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetPosUpdateReport")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetPosUpdateReport")]
  public class PBPetPosUpdateReport : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The coordinates are ZigZag encoded, so negative positions stay compact: -64 encodes as 127
    /// in a single byte, while 64 encodes as 128 and needs two.
    /// </summary>
    private int _pos_x;
    [global::System.Xml.Serialization.XmlAttributeAttribute("pos_x")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int pos_x
    {
      get { return _pos_x; }
      set { _pos_x = value; }
    }
    private int _pos_y;
    [global::System.Xml.Serialization.XmlAttributeAttribute("pos_y")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int pos_y
    {
      get { return _pos_y; }
      set { _pos_y = value; }
    }
    private int _pos_next_x;
    [global::System.Xml.Serialization.XmlAttributeAttribute("pos_next_x")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos_next_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int pos_next_x
    {
      get { return _pos_next_x; }
      set { _pos_next_x = value; }
    }
    private int _pos_next_y;
    [global::System.Xml.Serialization.XmlAttributeAttribute("pos_next_y")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos_next_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int pos_next_y
    {
      get { return _pos_next_y; }
      set { _pos_next_y = value; }
    }
    /// <summary>
    /// FixedSize makes head a 32-bit float on the wire, always four bytes when written.
    /// default(float) is 0, so 0.0 is skipped.
    /// </summary>
    private float _head = default(float);
    [global::System.Xml.Serialization.XmlAttributeAttribute("head")]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float head
    {
      get { return _head; }
      set { _head = value; }
    }
    /// <summary>
    /// reason is unsigned and plain varint encoded, and 0 is not written.
    /// </summary>
    private uint _reason;
    [global::System.Xml.Serialization.XmlAttributeAttribute("reason")]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	/// <summary>
	/// Keeps fields with tags other than 1 to 6, so they survive a read followed by a rewrite.
	/// </summary>
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
