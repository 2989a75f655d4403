/*
 * Declares two contracts. PBMsgNewserverActivityStateNotice carries a ZigZag day at tag 1 and a
 * repeated list of PBMsgNewserverActivityStateList entries at tag 2.
 * PBMsgNewserverActivityStateList itself is five ZigZag ints, days, state, id, cur and max, at
 * tags 1 to 5. The file is named after the inner entry type, while the outer notice is the one
 * that holds the list. Each class keeps its own IExtensible store for unknown tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverActivityStateNotice")]
    [XmlType(TypeName = @"PBMsgNewserverActivityStateNotice")]
    public class PBMsgNewserverActivityStateNotice : IExtensible
    {

        public PBMsgNewserverActivityStateNotice()
        {
        }

        private int _day;
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [XmlAttribute("day")]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        /// <summary>
        /// Each entry is written as a separate length-delimited tag 2 record. The list exists from
        /// construction, so a missing field reads as empty, and merging into an existing instance
        /// adds to any entries already there.
        /// </summary>
        private List<PBMsgNewserverActivityStateList> _state_list = new List<PBMsgNewserverActivityStateList>();
        [ProtoMember(2, Name = @"state_list", DataFormat = DataFormat.Default)]
        [XmlElement("state_list", Order = 2)]
        public List<PBMsgNewserverActivityStateList> state_list
        {
            get { return _state_list; }
            set { _state_list = value; }
        }



        /// <summary>
        /// Unknown tags on the outer notice are kept here; they are separate from the stores of the
        /// entries in state_list.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    ///  活动界面上，每天的完成情况
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBMsgNewserverActivityStateList")]
    [XmlType(TypeName = @"PBMsgNewserverActivityStateList")]
    public class PBMsgNewserverActivityStateList : IExtensible
    {
        public PBMsgNewserverActivityStateList() { }

        /// <summary>
        /// All five fields are declared ahead of their properties; each one is a ZigZag int omitted
        /// when 0, so an entry of all zeros is written as an empty nested message.
        /// </summary>
        private int _days;
        private int _state;
        private int _id;
        private int _cur;
        private int _max;

        /// <summary>
        /// Named days with an s, while tag 1 of the enclosing notice is day; the XML attribute
        /// names keep the same spelling.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"days", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("days")]
        public int days
        {
            get { return _days; }
            set { _days = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("state")]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        [DefaultValue(default(int))]
        [XmlAttribute("id")]
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// cur and max are independent ints with no check linking them, so this class accepts any
        /// pair, for example cur 3 with max 5 or cur 7 with max 5.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"cur", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("cur")]
        public int cur
        {
            get { return _cur; }
            set { _cur = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"max", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("max")]
        public int max
        {
            get { return _max; }
            set { _max = value; }
        }
        /// <summary>
        /// Lazily created store that keeps any tag beyond 5 across a read and a rewrite.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
