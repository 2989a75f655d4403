/*
 * Describes a round's state with three ZigZag ints: round_index, round_status and
 * fightforthird_roundindex. It also holds two PBCamp lists, join_camp and fightforthird_camp, as
 * protobuf-net fields 4 and 5. The two lists are independent repeated fields, each written in its
 * own list order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBRaceInfo"), ProtoContract(Name = @"PBRaceInfo")]
    public class PBRaceInfo : IExtensible
    {
        private int _round_index;
        private int _round_status;
        private int _fightforthird_roundindex;
        /// <summary>
        /// Initialized eagerly, so join_camp is not null on a new or decoded instance unless a
        /// caller assigns null. protobuf-net adds decoded camps to this existing list.
        /// </summary>
        private List<PBCamp> _join_camp = new List<PBCamp>();

        [XmlAttribute("round_index")]
        [ProtoMember(1, IsRequired = false, Name = @"round_index", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int round_index
        {
            get { return _round_index; }
            set { _round_index = value; }
        }

        [XmlAttribute("round_status")]
        [ProtoMember(2, IsRequired = false, Name = @"round_status", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int round_status
        {
            get { return _round_status; }
            set { _round_status = value; }
        }

        [XmlAttribute("fightforthird_roundindex")]
        [ProtoMember(3, IsRequired = false, Name = @"fightforthird_roundindex", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int fightforthird_roundindex
        {
            get { return _fightforthird_roundindex; }
            set { _fightforthird_roundindex = value; }
        }

        /// <summary>
        /// Because XmlElement is placed on a list, XmlSerializer writes each camp as its own
        /// join_camp element with no wrapping parent element.
        /// </summary>
        [XmlElement("join_camp", Order = 4)]
        [ProtoMember(4, Name = @"join_camp", DataFormat = DataFormat.Default)]
        public List<PBCamp> join_camp
        {
            get { return _join_camp; }
            set { _join_camp = value; }
        }
        /// <summary>
        /// Declared after join_camp's property, yet it is field 5 and XML Order 5. Declaration
        /// order affects neither format.
        /// </summary>
        private List<PBCamp> _fightforthird_camp = new List<PBCamp>();

        [ProtoMember(5, Name = @"fightforthird_camp", DataFormat = DataFormat.Default)]
        [XmlElement("fightforthird_camp", Order = 5)]
        public List<PBCamp> fightforthird_camp
        {
            get { return _fightforthird_camp; }
            set { _fightforthird_camp = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
