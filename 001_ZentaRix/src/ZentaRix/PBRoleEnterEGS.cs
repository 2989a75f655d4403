/*
 * Announces a role entering, with its role_id as fixed32 field 1 and an optional nested
 * PBRoleInfoSync message as field 2. The backing fields are declared in the opposite order to
 * their field numbers, which has no effect on the output.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBRoleEnterEGS")]
    [XmlType(TypeName = "PBRoleEnterEGS")]
    public class PBRoleEnterEGS : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null by default, and a null sync is not written. When set, it is embedded as a
        /// length-prefixed sub-message.
        /// </summary>
        private PBRoleInfoSync _sync = null;
        private uint _role_id;

        public PBRoleEnterEGS() { }

        [global::System.Xml.Serialization.XmlAttribute("role_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }


        /// <summary>
        /// In XML, sync becomes a child element while role_id stays an attribute.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sync", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "sync")]
        public PBRoleInfoSync sync
        {
            get { return _sync; }
            set { _sync = value; }
        }
        #region IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
