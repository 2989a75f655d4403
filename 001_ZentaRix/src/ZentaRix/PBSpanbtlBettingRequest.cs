/*
 * Request carrying a match_id, a round_index and a bet_battle list of PBSpanbtlBetBattle entries.
 * Fields 1 and 2 match PBSpanbtlBetInfoRequest in number and type. bet_battle is field 3 here,
 * just as it is in PBSpanbtlBetInfoResponse.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBSpanbtlBettingRequest"), ProtoContract(Name = @"PBSpanbtlBettingRequest")]
    public class PBSpanbtlBettingRequest : IExtensible
    {
        private ulong _match_id;
        private int _round_index;
        /// <summary>
        /// The list is created empty up front, so callers fill it with Add, and protobuf-net
        /// appends to it while decoding.
        /// </summary>
        private List<PBSpanbtlBetBattle> _bet_battle = new List<PBSpanbtlBetBattle>();

        [XmlAttribute("match_id")]
        [ProtoMember(1, IsRequired = false, Name = @"match_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }

        [XmlAttribute("round_index")]
        [ProtoMember(2, IsRequired = false, Name = @"round_index", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int round_index
        {
            get { return _round_index; }
            set { _round_index = value; }
        }

        [XmlElement("bet_battle", Order = 3)]
        [ProtoMember(3, Name = @"bet_battle", DataFormat = DataFormat.Default)]
        public List<PBSpanbtlBetBattle> bet_battle
        {
            get { return _bet_battle; }
            set { _bet_battle = value; }
        }
        /// <summary>
        /// Unknown fields from a decode are kept here and written back on re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
