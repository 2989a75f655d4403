/*
 * Has no declared fields, so an instance serializes to nothing, and any data that arrives is held
 * in extensionObject instead of properties.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignGetRwdResponse")]
    [XmlType(TypeName = "PBConsignGetRwdResponse")]
    public class PBConsignGetRwdResponse : global::ProtoBuf.IExtensible
    {
        public PBConsignGetRwdResponse() { }

        #region IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
