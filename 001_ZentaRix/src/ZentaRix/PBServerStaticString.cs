/*
 * Wraps a single repeated field of PBStaticString messages under tag 1, as a protobuf-net contract
 * that XmlSerializer can also handle.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Net.Sockets;

namespace ZentaRix
{
  [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBServerStaticString"), global::ProtoBuf.ProtoContract(Name=@"PBServerStaticString")]
  public class PBServerStaticString : global::ProtoBuf.IExtensible
  {
    public PBServerStaticString() {}
    
    /// <summary>
    /// Starts empty and receives one PBStaticString per tag-1 sub-message in wire order. Tags this
    /// contract does not declare go to extensionObject instead.
    /// </summary>
    private global::System.Collections.Generic.List<PBStaticString> _pb_strings = new global::System.Collections.Generic.List<PBStaticString>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pb_strings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("pb_strings", Order=1)]
    public global::System.Collections.Generic.List<PBStaticString> pb_strings
    {
      get { return _pb_strings; }
      set { _pb_strings = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
