/*
 * Declares a two-field request with ulong char_id at tag 1 and ulong consign_id at tag 2,
 * serialized as varints by protobuf-net and as attributes by XmlSerializer. Its layout is
 * identical to PBConsignGetRewardRequire, so bytes from either type decode into the other.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBConsignTipRequire")]
    [XmlType(TypeName = @"PBConsignTipRequire")]
    public class PBConsignTipRequire : IExtensible
    {

        public PBConsignTipRequire() {    }

        private ulong _char_id;
        /// <summary>
        /// Plain varint encoding; a zero id equals the DefaultValue and produces no bytes for this
        /// field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("char_id")]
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
        /// Lazily created store that protobuf-net fills with unrecognized tags, so they are
        /// re-emitted when the message is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
