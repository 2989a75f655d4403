/*
 * Declares an empty message with no ProtoMember fields, so serializing it yields zero bytes. Any
 * fields a peer sends are kept only in the extension object.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignGetRwdRequire")]
    [XmlType(TypeName = "PBConsignGetRwdRequire")]
    public class PBConsignGetRwdRequire : global::ProtoBuf.IExtensible
    {
        public PBConsignGetRwdRequire() { }

        #region IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
