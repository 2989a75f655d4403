/*
 * Defines an empty protobuf-net message with no fields of its own; unknown fields read from input
 * are kept in its extension object.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
namespace ZentaRix
{
    [Serializable, XmlType(TypeName="PBDeleteAllRoleRequest"), ProtoContract(Name=@"PBDeleteAllRoleRequest")]
    public class PBDeleteAllRoleRequest : IExtensible
    {
        private IExtension extensionObject;
        public PBDeleteAllRoleRequest() {}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Creates the backing store only when createIfMissing is true.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
