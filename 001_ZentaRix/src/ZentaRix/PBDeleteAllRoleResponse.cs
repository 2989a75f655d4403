/*
 * Defines a protobuf-net and XML-serializable message that carries one integer result code as
 * field 1; unknown fields read from input are kept in the extension object.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
using System.ComponentModel;
namespace ZentaRix
{
    [Serializable, XmlType(TypeName="PBDeleteAllRoleResponse"), ProtoContract(Name=@"PBDeleteAllRoleResponse")]
    public class PBDeleteAllRoleResponse : IExtensible
    {
        private int _result_code;
        private IExtension extensionObject;
        public PBDeleteAllRoleResponse() {}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [DefaultValue(default(int)), XmlAttribute("result_code")]
        [ProtoMember(1, IsRequired = false, Name=@"result_code", DataFormat = DataFormat.ZigZag)]
        public int result_code
        {
            get { return _result_code; }
            set { _result_code = value; }
        }
    }
}
