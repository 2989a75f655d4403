/*
 * Response carrying a ret_code, a match_id, and a bet_battle list of PBSpanbtlBetBattle entries.
 * Each of those entries nests its own PBSpanbtlCampInfo list, so a full decode walks three message
 * levels.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBSpanbtlBetInfoResponse"), ProtoContract(Name = @"PBSpanbtlBetInfoResponse")]
    public class PBSpanbtlBetInfoResponse : IExtensible
    {
        /// <summary>
        /// ZigZag keeps negative return codes compact. A zero ret_code is not written and reads
        /// back as zero.
        /// </summary>
        private int _ret_code;
        private ulong _match_id;
        private List<PBSpanbtlBetBattle> _bet_battle = new List<PBSpanbtlBetBattle>();

        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        [XmlAttribute("match_id")]
        [ProtoMember(2, IsRequired = false, Name = @"match_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }

        /// <summary>
        /// Each PBSpanbtlBetBattle is a length-delimited record holding its own bet_camp entries.
        /// An empty outer list writes no field 3.
        /// </summary>
        [XmlElement("bet_battle", Order = 3)]
        [ProtoMember(3, Name = @"bet_battle", DataFormat = DataFormat.Default)]
        public List<PBSpanbtlBetBattle> bet_battle
        {
            get { return _bet_battle; }
            set { _bet_battle = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
