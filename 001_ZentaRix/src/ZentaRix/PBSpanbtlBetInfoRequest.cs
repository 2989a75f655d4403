/*
 * Request naming a match_id and a round_index, sent as protobuf-net fields 1 and 2.
 * PBSpanbtlBetInfoResponse carries a match_id field of the same ulong type and field format.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBSpanbtlBetInfoRequest"), ProtoContract(Name = @"PBSpanbtlBetInfoRequest")]
    public class PBSpanbtlBetInfoRequest : IExtensible
    {
        private ulong _match_id;
        private int _round_index;

        [XmlAttribute("match_id")]
        [ProtoMember(1, IsRequired = false, Name = @"match_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }

        /// <summary>
        /// round_index is ZigZag-encoded and skipped when zero. A request for round 0 therefore
        /// arrives with no field 2 and still decodes as 0.
        /// </summary>
        [XmlAttribute("round_index")]
        [ProtoMember(2, IsRequired = false, Name = @"round_index", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int round_index
        {
            get { return _round_index; }
            set { _round_index = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
