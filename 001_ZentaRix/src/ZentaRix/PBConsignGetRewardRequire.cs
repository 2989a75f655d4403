/*
 * Declares a message with two ulong fields, char_id at tag 1 and consign_id at tag 2, for both
 * protobuf-net and XmlSerializer. It holds no logic: a caller fills both properties and passes the
 * instance to either serializer, which writes each field as an XML attribute or as a protobuf
 * varint.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBConsignGetRewardRequire")]
    [XmlType(TypeName = @"PBConsignGetRewardRequire")]
    public class PBConsignGetRewardRequire : IExtensible
    {

        public PBConsignGetRewardRequire() {    }

        private ulong _char_id;
        /// <summary>
        /// TwosComplement writes the ulong as a plain varint, so an id of 300 takes two bytes and
        /// 0, the DefaultValue, is not written.
        /// </summary>
        [DefaultValue(default(ulong))]
        [XmlAttribute("char_id")]
        [ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        private ulong _consign_id;
        [ProtoMember(2, IsRequired = false, Name = @"consign_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("consign_id")]
        public ulong consign_id
        {
            get { return _consign_id; }
            set { _consign_id = value; }
        }
        /// <summary>
        /// Store for tags this contract does not declare, created only when GetExtensionObject is
        /// called with createIfMissing true; protobuf-net uses it so unknown fields survive a read
        /// and a rewrite.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
