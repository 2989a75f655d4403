/*
 * Defines protobuf-net message contracts for quest data, quest change and teleport replies, a
 * phone bind status, UI unlock conditions, and device-stored account records. Every class follows
 * the same pattern: a private backing field with an initializer, a public property tagged with a
 * ProtoMember field number, a DefaultValue that matches the initializer, and an XML mapping. None
 * of the members calls another, so no call order matters; callers fill the properties and let
 * protobuf-net or XmlSerializer read and write them. Some messages nest others:
 * PBQuestChangeResponse carries a list of PBQuest, PBUiOpenCondition holds three optional
 * condition messages, and PBDevicePrivateInfo holds a list of PBPriAccount. Each class also
 * implements IExtensible, so field numbers it does not declare are kept on protobuf round trips.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ZentaRix
{
    /// <summary>
    /// Quest record. Numeric, bool and string members carry DefaultValue attributes, so
    /// protobuf-net skips them on write when they equal their defaults. Nested members are written
    /// only when non-null, and list members only when they have entries. A reader that finds a
    /// field missing keeps the initializer value, so the initializer and the DefaultValue must stay
    /// equal. Otherwise the value seen after a round trip would differ from the one that was sent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBQuest")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBQuest")]
    public class PBQuest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both protobuf-net and XmlSerializer need a public parameterless constructor to create an
        /// instance before they set the properties.
        /// </summary>
        public PBQuest() {}
        
        /// <summary>
        /// The initializer and the DefaultValue below are both 0. A quest_id of 0 is therefore
        /// never put on the wire, and it is also the value read back when field 1 is absent.
        /// </summary>
        private uint _quest_id = default(uint);
        /// <summary>
        /// TwosComplement on a uint writes a plain varint with seven bits per byte. For example,
        /// 300 becomes the two bytes 0xAC 0x02, and any value below 128 takes one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="quest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("quest_id")]
        public uint quest_id
        {
            get { return _quest_id; }
            set { _quest_id = value; }
        }
        /// <summary>
        /// Field 2. As with quest_id, a state of 0 is not written, so a receiver cannot tell an
        /// explicit 0 from a missing field.
        /// </summary>
        private uint _quest_state = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="quest_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("quest_state")]
        public uint quest_state
        {
            get { return _quest_state; }
            set { _quest_state = value; }
        }
        /// <summary>
        /// Field 3, written as a plain varint like the other uint members of this class.
        /// </summary>
        private uint _quest_type = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="quest_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("quest_type")]
        public uint quest_type
        {
            get { return _quest_type; }
            set { _quest_type = value; }
        }
        /// <summary>
        /// Field 4. Nothing in this class ties it to the goal member at field 13; the two are set
        /// and read on their own.
        /// </summary>
        private uint _quest_goal_type = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="quest_goal_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("quest_goal_type")]
        public uint quest_goal_type
        {
            get { return _quest_goal_type; }
            set { _quest_goal_type = value; }
        }
        /// <summary>
        /// The string starts as string.Empty, which matches DefaultValue(""). An empty title is
        /// left off the wire, and a reader sees "" rather than null when field 5 is missing.
        /// </summary>
        private string _quest_title = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="quest_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("quest_title")]
        public string quest_title
        {
            get { return _quest_title; }
            set { _quest_title = value; }
        }
        /// <summary>
        /// Field 6. Protobuf writes strings as UTF-8 bytes after a length varint, so a long
        /// description costs its byte length plus that prefix.
        /// </summary>
        private string _quest_desc = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="quest_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("quest_desc")]
        public string quest_desc
        {
            get { return _quest_desc; }
            set { _quest_desc = value; }
        }
        /// <summary>
        /// Field 7, an unsigned id written as a varint. A value of 0 is skipped on write.
        /// </summary>
        private uint _npc_accept = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="npc_accept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("npc_accept")]
        public uint npc_accept
        {
            get { return _npc_accept; }
            set { _npc_accept = value; }
        }
        /// <summary>
        /// Field 8. It mirrors npc_accept at field 7 and follows the same default rule.
        /// </summary>
        private uint _npc_commit = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="npc_commit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("npc_commit")]
        public uint npc_commit
        {
            get { return _npc_commit; }
            set { _npc_commit = value; }
        }
        /// <summary>
        /// The list starts empty, not null, so callers can Add to it on a new instance without a
        /// null check.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBReward> _rewards = new global::System.Collections.Generic.List<ZentaRix.PBReward>();
        /// <summary>
        /// This repeated member has no DefaultValue and no IsRequired. Each PBReward is written as
        /// its own field-9 entry, and an empty list writes nothing. On read, entries are appended
        /// in wire order to the list that is already there, so merging into a populated instance
        /// adds to it rather than replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name="rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("rewards", Order = 9)]
        public global::System.Collections.Generic.List<ZentaRix.PBReward> rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }
  
        /// <summary>
        /// false is the default and is not written. true goes on the wire as the one-byte varint 1.
        /// </summary>
        private bool _may_giveup = default(bool);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="may_giveup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("may_giveup")]
        public bool may_giveup
        {
            get { return _may_giveup; }
            set { _may_giveup = value; }
        }
        /// <summary>
        /// Field 11, a string that follows the same empty-string default rule as quest_title.
        /// </summary>
        private string _dlg_accept = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="dlg_accept", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("dlg_accept")]
        public string dlg_accept
        {
            get { return _dlg_accept; }
            set { _dlg_accept = value; }
        }
        /// <summary>
        /// Field 12, the commit counterpart of dlg_accept at field 11, with the same default
        /// handling.
        /// </summary>
        private string _dlg_commit = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="dlg_commit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("dlg_commit")]
        public string dlg_commit
        {
            get { return _dlg_commit; }
            set { _dlg_commit = value; }
        }
        /// <summary>
        /// The nested goal starts as null, and a null goal is not written. When field 13 is missing
        /// on read it stays null, so code that reads goal must check for null first.
        /// </summary>
        private ZentaRix.PBGoal _goal = null;
        /// <summary>
        /// The goal is written as a length-prefixed embedded message. In XML it is an element with
        /// Order 13. Once any element-mapped member has an Order, XmlSerializer requires one on
        /// every element-mapped member, so a new element member here needs an Order as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="goal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("goal", Order = 13)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZentaRix.PBGoal goal
        {
            get { return _goal; }
            set { _goal = value; }
        }
        private int _weight = default(int);
        /// <summary>
        /// ZigZag maps signed values to unsigned ones before the varint step: 0→0, -1→1, 1→2, -2→3.
        /// A weight of -1 therefore takes one byte, where TwosComplement would spend ten bytes on
        /// any negative int.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="weight", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("weight")]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        /// <summary>
        /// Field 15, an unsigned varint. Like quest_state, a value of 0 is indistinguishable from a
        /// missing field.
        /// </summary>
        private uint _award_state = default(uint);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="award_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("award_state")]
        public uint award_state
        {
            get { return _award_state; }
            set { _award_state = value; }
        }
        /// <summary>
        /// Field 16, a string with an empty default, separate from the numeric acc_cinema_id at
        /// field 25.
        /// </summary>
        private string _acc_story_id = string.Empty;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="acc_story_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("acc_story_id")]
        public string acc_story_id
        {
            get { return _acc_story_id; }
            set { _acc_story_id = value; }
        }
        /// <summary>
        /// Field 17, the counterpart of acc_story_id, with the same empty-string handling.
        /// </summary>
        private string _com_story_id = string.Empty;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="com_story_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("com_story_id")]
        public string com_story_id
        {
            get { return _com_story_id; }
            set { _com_story_id = value; }
        }
        /// <summary>
        /// Field 18, ZigZag-encoded, so negative stars stay short on the wire. For example, -3
        /// becomes 5 and takes one byte.
        /// </summary>
        private int _star = default(int);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="star", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("star")]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Field 19, a signed ZigZag int. It is separate from npc_accept_camp and npc_commit_camp
        /// at fields 30 and 31.
        /// </summary>
        private int _camp = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("camp")]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }
        /// <summary>
        /// Field 20, ZigZag-encoded with a default of 0 that is not written.
        /// </summary>
        private int _league = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="league", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("league")]
        public int league
        {
            get { return _league; }
            set { _league = value; }
        }
        /// <summary>
        /// Field 21. This is a different member from quest_title at field 5, and each has its own
        /// field number on the wire.
        /// </summary>
        private string _title = string.Empty;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("title")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// Field 22. It is read and written on its own; this class does not check it against
        /// group_process.
        /// </summary>
        private int _group_id = default(int);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="group_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("group_id")]
        public int group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }
        /// <summary>
        /// Field 23, ZigZag-encoded. Any int value, negative ones included, round-trips unchanged.
        /// </summary>
        private int _group_process = default(int);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="group_process", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("group_process")]
        public int group_process
        {
            get { return _group_process; }
            set { _group_process = value; }
        }
        /// <summary>
        /// Field 24, a signed ZigZag int with default 0.
        /// </summary>
        private int _event_type = default(int);
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="event_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("event_type")]
        public int event_type
        {
            get { return _event_type; }
            set { _event_type = value; }
        }
        /// <summary>
        /// Field 25, numeric and ZigZag-encoded, unlike the string acc_story_id.
        /// </summary>
        private int _acc_cinema_id = default(int);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="acc_cinema_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("acc_cinema_id")]
        public int acc_cinema_id
        {
            get { return _acc_cinema_id; }
            set { _acc_cinema_id = value; }
        }
        /// <summary>
        /// Field 26, the counterpart of acc_cinema_id, with the same encoding and default.
        /// </summary>
        private int _com_cinema_id = default(int);
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="com_cinema_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("com_cinema_id")]
        public int com_cinema_id
        {
            get { return _com_cinema_id; }
            set { _com_cinema_id = value; }
        }
        /// <summary>
        /// Field 27. It is independent of max_level at field 28; nothing in this class relates the
        /// two values.
        /// </summary>
        private int _min_level = default(int);
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name="min_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("min_level")]
        public int min_level
        {
            get { return _min_level; }
            set { _min_level = value; }
        }
        /// <summary>
        /// Field 28. A value of 0 is the default and is left off the wire.
        /// </summary>
        private int _max_level = default(int);
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name="max_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_level")]
        public int max_level
        {
            get { return _max_level; }
            set { _max_level = value; }
        }
        /// <summary>
        /// Field 29, ZigZag-encoded. Small positive values such as 1 to 63 still take one byte,
        /// because ZigZag doubles them: 63 becomes 126.
        /// </summary>
        private int _quality = default(int);
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name="quality", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("quality")]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        /// <summary>
        /// Field 30, a signed ZigZag int used alongside npc_accept at field 7.
        /// </summary>
        private int _npc_accept_camp = default(int);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name="npc_accept_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("npc_accept_camp")]
        public int npc_accept_camp
        {
            get { return _npc_accept_camp; }
            set { _npc_accept_camp = value; }
        }
        /// <summary>
        /// Field 31, the last declared field number. Any new member needs a number not already used
        /// here, or readers will misread it.
        /// </summary>
        private int _npc_commit_camp = default(int);
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name="npc_commit_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("npc_commit_camp")]
        public int npc_commit_camp
        {
            get { return _npc_commit_camp; }
            set { _npc_commit_camp = value; }
        }
        /// <summary>
        /// This holds the field numbers that the reader did not recognise, so protobuf-net writes
        /// them back out unchanged. XmlSerializer ignores private fields, so this data survives
        /// only protobuf round trips, not XML ones.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The method is an explicit interface implementation, so it is reachable only through
        /// IExtensible. It hands the field by ref to Extensible.GetExtensionObject, which creates
        /// the storage only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Reply message with a result code, an operation kind, and a list of full PBQuest records. The
    /// class does not interpret ret_code or op_type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBQuestChangeResponse")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBQuestChangeResponse")]
    public class PBQuestChangeResponse : global::ProtoBuf.IExtensible
    {
        public PBQuestChangeResponse() {}
        
        /// <summary>
        /// A ret_code of 0 is the default and is not written, so a reply that omits field 1 reads
        /// as 0.
        /// </summary>
        private uint _ret_code = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Field 2, an unsigned varint. The same field number holds op_type in
        /// PBQuestTeleportRequest, but the two are separate messages.
        /// </summary>
        private uint _op_type = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("op_type")]
        public uint op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }
        /// <summary>
        /// The list starts empty, so a reply with no quests leaves quest_list empty rather than
        /// null after reading.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBQuest> _quest_list = new global::System.Collections.Generic.List<ZentaRix.PBQuest>();
        /// <summary>
        /// Each PBQuest entry is written as a separate length-prefixed field-3 message, so the full
        /// nested defaulting rules of PBQuest apply to every element.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name="quest_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("quest_list", Order = 3)]
        public global::System.Collections.Generic.List<ZentaRix.PBQuest> quest_list
        {
            get { return _quest_list; }
            set { _quest_list = value; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Single-field request. A status of 0 is not written, so this message can serialize to zero
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBPhoneBindSuccessRequest")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBPhoneBindSuccessRequest")]
    public class PBPhoneBindSuccessRequest : global::ProtoBuf.IExtensible
    {
        public PBPhoneBindSuccessRequest() {}
        
        /// <summary>
        /// Field 1, a plain varint. Both 0 and a missing field read back as 0.
        /// </summary>
        private uint _status = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("status")]
        public uint status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Request carrying a quest id and an operation kind. Both are uint varints with default 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBQuestTeleportRequest")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBQuestTeleportRequest")]
    public class PBQuestTeleportRequest : global::ProtoBuf.IExtensible
    {
        public PBQuestTeleportRequest() {}
        
        /// <summary>
        /// This matches the type and encoding of PBQuest.quest_id (uint, TwosComplement), so the
        /// value can be copied across without a cast.
        /// </summary>
        private uint _quest_id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="quest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("quest_id")]
        public uint quest_id
        {
            get { return _quest_id; }
            set { _quest_id = value; }
        }
        /// <summary>
        /// Field 2. A value of 0 is not written.
        /// </summary>
        private uint _op_type = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("op_type")]
        public uint op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Reply carrying only ret_code. With ret_code at 0, the serialized message is empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBQuestTeleportResponse")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBQuestTeleportResponse")]
    public class PBQuestTeleportResponse : global::ProtoBuf.IExtensible
    {
        public PBQuestTeleportResponse() {}
        
        /// <summary>
        /// Field 1, a varint. A reader that finds no field 1 sees 0.
        /// </summary>
        private uint _ret_code = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds three optional condition messages, each null by default and written only when set. The
    /// class does not define how the conditions combine; it only carries whichever of them are
    /// present.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBUiOpenCondition")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBUiOpenCondition")]
    public class PBUiOpenCondition : global::ProtoBuf.IExtensible
    {
        public PBUiOpenCondition() {}
        
        /// <summary>
        /// A null player_lv is not written. A reader sees null, not a PBUIOpenPlayerLv with level
        /// 65535, when field 1 is absent.
        /// </summary>
        private ZentaRix.PBUIOpenPlayerLv _player_lv = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="player_lv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("player_lv", Order = 1)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZentaRix.PBUIOpenPlayerLv player_lv
        {
            get { return _player_lv; }
            set { _player_lv = value; }
        }
        /// <summary>
        /// Field 2, a nested message. Like player_lv, it stays null unless the sender set it.
        /// </summary>
        private ZentaRix.PBUIOpenVipLv _vip_lv = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="vip_lv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("vip_lv", Order = 2)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZentaRix.PBUIOpenVipLv vip_lv
        {
            get { return _vip_lv; }
            set { _vip_lv = value; }
        }
        /// <summary>
        /// Field 3, a nested PBUIOpenQuest. Readers must null-check it before they reach quest_id
        /// or quest_state.
        /// </summary>
        private ZentaRix.PBUIOpenQuest _quest = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="quest", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("quest", Order = 3)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZentaRix.PBUIOpenQuest quest
        {
            get { return _quest; }
            set { _quest = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Single-field condition message whose default is not zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBUIOpenPlayerLv")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBUIOpenPlayerLv")]
    public class PBUIOpenPlayerLv : global::ProtoBuf.IExtensible
    {
        public PBUIOpenPlayerLv() {}
        
        /// <summary>
        /// Both the initializer and the DefaultValue are 65535. A level of 65535 is never written,
        /// while a level of 0 is written, because 0 differs from the default. A message without
        /// field 1 reads back as 65535, not 0.
        /// </summary>
        private int _level = (int)65535;
        /// <summary>
        /// ZigZag turns 65535 into 131070, which would take three bytes if written. Values equal to
        /// the default cost nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue((int)65535)]
        [global::System.Xml.Serialization.XmlAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Single-field message with a ZigZag int and default 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBUIOpenVipLv")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBUIOpenVipLv")]
    public class PBUIOpenVipLv : global::ProtoBuf.IExtensible
    {
        public PBUIOpenVipLv() {}
        
        /// <summary>
        /// A vip_level of 0 matches the default and is not written, so a missing field and an
        /// explicit 0 are indistinguishable.
        /// </summary>
        private int _vip_level = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="vip_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("vip_level")]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries the same two member names as PBQuest, but with different types and encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBUIOpenQuest")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBUIOpenQuest")]
    public class PBUIOpenQuest : global::ProtoBuf.IExtensible
    {
        public PBUIOpenQuest() {}
        
        /// <summary>
        /// This is a signed int, while PBQuest.quest_id is a uint, so copying between them needs a
        /// cast.
        /// </summary>
        private int _quest_id = default(int);
        /// <summary>
        /// ZigZag here versus TwosComplement in PBQuest means the same number gives different
        /// bytes. For example, 3 is sent as 6 here and as 3 in PBQuest, so the two fields cannot
        /// share a decoder.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="quest_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("quest_id")]
        public int quest_id
        {
            get { return _quest_id; }
            set { _quest_id = value; }
        }
        /// <summary>
        /// Also a signed ZigZag int, unlike the uint PBQuest.quest_state.
        /// </summary>
        private int _quest_state = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="quest_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("quest_state")]
        public int quest_state
        {
            get { return _quest_state; }
            set { _quest_state = value; }
        }
        /// <summary>
        /// Unknown fields read into this message are kept here and written back on protobuf
        /// serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Device-scoped record with a game id, a device string, and a list of PBPriAccount entries.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBDevicePrivateInfo")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBDevicePrivateInfo")]
    public class PBDevicePrivateInfo : global::ProtoBuf.IExtensible
    {
        public PBDevicePrivateInfo() {}
        
        /// <summary>
        /// Field 1, an unsigned varint. A value of 0 is not written.
        /// </summary>
        private uint _game_id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("game_id")]
        public uint game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        /// <summary>
        /// An empty string is the default and is left off the wire. A missing field reads as "".
        /// </summary>
        private string _device_unique_id = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="device_unique_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("device_unique_id")]
        public string device_unique_id
        {
            get { return _device_unique_id; }
            set { _device_unique_id = value; }
        }
        /// <summary>
        /// The list starts empty. Each account becomes its own field-3 embedded message, and on
        /// read the entries are appended in wire order.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBPriAccount> _accounts = new global::System.Collections.Generic.List<ZentaRix.PBPriAccount>();
        [global::ProtoBuf.ProtoMember(3, Name="accounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("accounts", Order = 3)]
        public global::System.Collections.Generic.List<ZentaRix.PBPriAccount> accounts
        {
            get { return _accounts; }
            set { _accounts = value; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Account entry: two strings and two unsigned numbers, each with a zero or empty default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="PBPriAccount")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBPriAccount")]
    public class PBPriAccount : global::ProtoBuf.IExtensible
    {
        public PBPriAccount() {}
        
        /// <summary>
        /// Field 1, a UTF-8 string with a length prefix. An empty name is not written.
        /// </summary>
        private string _user_name = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("user_name")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        /// <summary>
        /// Field 2. The value is stored and written exactly as assigned, because this class applies
        /// no transformation to it.
        /// </summary>
        private string _user_pwd = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="user_pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("user_pwd")]
        public string user_pwd
        {
            get { return _user_pwd; }
            set { _user_pwd = value; }
        }
        /// <summary>
        /// Field 3, an unsigned varint. A value of 0 is skipped on write.
        /// </summary>
        private uint _last_gateway_id = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="last_gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("last_gateway_id")]
        public uint last_gateway_id
        {
            get { return _last_gateway_id; }
            set { _last_gateway_id = value; }
        }
        /// <summary>
        /// Field 4, a uint. The class does not define its unit; values of 2^28 or more take five
        /// varint bytes.
        /// </summary>
        private uint _last_login_time = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("last_login_time")]
        public uint last_login_time
        {
            get { return _last_login_time; }
            set { _last_login_time = value; }
        }
        /// <summary>
        /// As in the other messages, this keeps unrecognised fields so that they are written back
        /// out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
