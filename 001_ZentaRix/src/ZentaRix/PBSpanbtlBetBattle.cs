/*
 * Groups bets for one battle: a battle_id and a bet_camp list of PBSpanbtlCampInfo entries. It
 * appears as an element of the bet_battle lists in PBSpanbtlBetInfoResponse and
 * PBSpanbtlBettingRequest.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBSpanbtlBetBattle"), ProtoContract(Name = @"PBSpanbtlBetBattle")]
    public class PBSpanbtlBetBattle : IExtensible
    {
        private ulong _battle_id;
        /// <summary>
        /// Each entry becomes its own field-2 record on the wire, in list order. An empty list
        /// writes nothing.
        /// </summary>
        private List<PBSpanbtlCampInfo> _bet_camp = new List<PBSpanbtlCampInfo>();

        [XmlAttribute("battle_id")]
        [ProtoMember(1, IsRequired = false, Name = @"battle_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong battle_id
        {
            get { return _battle_id; }
            set { _battle_id = value; }
        }

        [XmlElement("bet_camp", Order = 2)]
        [ProtoMember(2, Name = @"bet_camp", DataFormat = DataFormat.Default)]
        public List<PBSpanbtlCampInfo> bet_camp
        {
            get { return _bet_camp; }
            set { _bet_camp = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
