/*
 * Defines protobuf-net message classes that carry match, round, battle-score, member-sync, sign-up
 * and join data, each also mapped for XmlSerializer. Scalar members become XML attributes and
 * protobuf fields with fixed tag numbers, while nested messages and lists become XML elements and
 * embedded protobuf messages. The types nest: PBMatchRound holds a current PBRound plus a history
 * list, PBRound holds a PBRoundInfo plus a battle list, and PBMatchBasic holds a list of
 * PBRoundTimeInfo. Every class implements IExtensible, so fields a reader does not recognise are
 * kept in a per-instance extension object and written back on the next serialize.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using System.Collections.Generic;

namespace ZentaRix
{
    /// <summary>
    /// Flat description of one round: an identifier pair (match_id, round_index), a title code, a
    /// time window, two reward strings, a status code and an end flag, with fields 1 to 9 in that
    /// order.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBRoundInfo")]
    [XmlTypeAttribute(TypeName = "PBRoundInfo")]
    public class PBRoundInfo : IExtensible
    {
        private ulong _match_id;
        private int _round_index;
        private int _round_title;
        private uint _start_time;
        private uint _end_time;
        private int _round_status;
        private bool _round_end_flag;

        /// <summary>
        /// TwosComplement on an unsigned type is a plain varint, so the key byte is (1 &lt;&lt; 3)
        /// | 0 = 0x08; because of DefaultValue, a match_id of 0 is not written at all and a reader
        /// that sees no field 1 keeps 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        
        /// <summary>
        /// ZigZag maps signed values to small unsigned varints: 0 to 0, -1 to 1, 1 to 2, -2 to 3,
        /// so a round_index of -1 costs one byte instead of ten; the sender and receiver must both
        /// use this encoding for field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"round_index", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("round_index")]
        public int round_index
        {
            get { return _round_index; }
            set { _round_index = value; }
        }
        
        [ProtoMember(3, IsRequired = false, Name=@"round_title", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("round_title")]
        public int round_title
        {
            get { return _round_title; }
            set { _round_title = value; }
        }
        
        /// <summary>
        /// Encoded as a varint, so small values take one byte and values of 2^28 or more take five;
        /// the setter stores any uint without checking it against end_time.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("start_time")]
        public uint start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        
        [ProtoMember(5, IsRequired = false, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("end_time")]
        public uint end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        
        /// <summary>
        /// Field 6 is length-delimited with key (6 &lt;&lt; 3) | 2 = 0x32; the empty-string
        /// DefaultValue means an empty reward_win is skipped by both protobuf-net and
        /// XmlSerializer.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name=@"reward_win", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("reward_win")]
        public string reward_win
        {
            get { return _reward_win; }
            set { _reward_win = value; }
        }
        
        [ProtoMember(7, IsRequired = false, Name=@"reward_lose", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("reward_lose")]
        public string reward_lose
        {
            get { return _reward_lose; }
            set { _reward_lose = value; }
        }
        
        /// <summary>
        /// Status code kept as a raw signed int; this class gives no meaning to its values.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name=@"round_status", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("round_status")]
        public int round_status
        {
            get { return _round_status; }
            set { _round_status = value; }
        }
        
        /// <summary>
        /// A false flag matches the default and is omitted; true is written as key 0x48 followed by
        /// the varint 1.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name=@"round_end_flag", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        [XmlAttribute("round_end_flag")]
        public bool round_end_flag
        {
            get { return _round_end_flag; }
            set { _round_end_flag = value; }
        }
        
        /// <summary>
        /// Starting these at string.Empty rather than null keeps the getters from returning null
        /// unless a caller assigns null, and matches the "" default so a fresh instance serializes
        /// no reward fields.
        /// </summary>
        private string _reward_win = string.Empty;
        private string _reward_lose = string.Empty;
        /// <summary>
        /// Holds unknown fields captured during deserialization; stays null until protobuf-net asks
        /// for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Delegates to protobuf-net, which creates the extension lazily in the referenced field
        /// and returns the existing one on later calls, so unknown data survives a read-then-write
        /// round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Per-round schedule entry of four uint times keyed by a round title; it is carried only as an
    /// element of PBMatchBasic.round_time_list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBRoundTimeInfo")]
    [XmlTypeAttribute(TypeName = "PBRoundTimeInfo")]
    public class PBRoundTimeInfo : IExtensible
    {
        private int _round_title;
        private uint _bet_start;
        private uint _bet_end;
        private uint _battle_start;
        private uint _battle_end;

        /// <summary>
        /// Tag numbers are per message, so round_title is field 1 here but field 3 in PBRoundInfo;
        /// renumbering either one breaks data already encoded with the other number.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"round_title", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("round_title")]
        public int round_title
        {
            get { return _round_title; }
            set { _round_title = value; }
        }
        
        /// <summary>
        /// The setters store the four times as given; nothing in this class orders bet_start,
        /// bet_end, battle_start and battle_end relative to each other.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"bet_start", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("bet_start")]
        public uint bet_start
        {
            get { return _bet_start; }
            set { _bet_start = value; }
        }
        
        [ProtoMember(3, IsRequired = false, Name=@"bet_end", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("bet_end")]
        public uint bet_end
        {
            get { return _bet_end; }
            set { _bet_end = value; }
        }
        
        [ProtoMember(4, IsRequired = false, Name=@"battle_start", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("battle_start")]
        public uint battle_start
        {
            get { return _battle_start; }
            set { _battle_start = value; }
        }
        
        [ProtoMember(5, IsRequired = false, Name=@"battle_end", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("battle_end")]
        public uint battle_end
        {
            get { return _battle_end; }
            set { _battle_end = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Match-level summary: an id, sign-up and race time windows, a status code and the list of
    /// round schedules.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBMatchBasic")]
    [XmlTypeAttribute(TypeName = "PBMatchBasic")]
    public class PBMatchBasic : IExtensible
    {
        private ulong _match_id;
        private uint _sign_start_time;
        private uint _sign_end_time;
        private uint _race_start_time;
        private uint _race_end_time;
        private int _match_status;
        /// <summary>
        /// The list is created up front so the getter yields an empty list, not null, on a new
        /// instance and on one read from data with no field 7.
        /// </summary>
        private List<PBRoundTimeInfo> _round_time_list = new List<PBRoundTimeInfo>();

        [ProtoMember(1, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        
        [ProtoMember(2, IsRequired = false, Name=@"sign_start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("sign_start_time")]
        public uint sign_start_time
        {
            get { return _sign_start_time; }
            set { _sign_start_time = value; }
        }
        
        [ProtoMember(3, IsRequired = false, Name=@"sign_end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("sign_end_time")]
        public uint sign_end_time
        {
            get { return _sign_end_time; }
            set { _sign_end_time = value; }
        }
        
        [ProtoMember(4, IsRequired = false, Name=@"race_start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("race_start_time")]
        public uint race_start_time
        {
            get { return _race_start_time; }
            set { _race_start_time = value; }
        }
        
        [ProtoMember(5, IsRequired = false, Name=@"race_end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("race_end_time")]
        public uint race_end_time
        {
            get { return _race_end_time; }
            set { _race_end_time = value; }
        }
        
        [ProtoMember(6, IsRequired = false, Name=@"match_status", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("match_status")]
        public int match_status
        {
            get { return _match_status; }
            set { _match_status = value; }
        }
        
        /// <summary>
        /// No IsRequired or DefaultValue here because this is a repeated field: each
        /// PBRoundTimeInfo is written as its own embedded message under key (7 &lt;&lt; 3) | 2 =
        /// 0x3A, and an empty list writes nothing; on reading, protobuf-net appends to the existing
        /// list rather than replacing it.
        /// </summary>
        [ProtoMember(7, Name=@"round_time_list", DataFormat = DataFormat.Default)]
        [XmlElement("round_time_list", Order = 7)]
        public List<PBRoundTimeInfo> round_time_list
        {
            get { return _round_time_list; }
            set { _round_time_list = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// One round's full state: its PBRoundInfo header plus the battles played in it.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBRound")]
    [XmlTypeAttribute(TypeName = "PBRound")]
    public class PBRound : IExtensible
    {
        /// <summary>
        /// A null round_info is not written; when field 1 is absent on reading, the property stays
        /// null, so callers must check it before use.
        /// </summary>
        private PBRoundInfo _round_info = null;
        private List<PBBattle> _battle_list = new List<PBBattle>();
   
        [ProtoMember(1, IsRequired = false, Name=@"round_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("round_info", Order = 1)]
        public PBRoundInfo round_info
        {
            get { return _round_info; }
            set { _round_info = value; }
        }
        
        /// <summary>
        /// Repeated embedded messages under field 2; in XML each element becomes its own
        /// battle_list node after round_info, as fixed by the Order values.
        /// </summary>
        [ProtoMember(2, Name=@"battle_list", DataFormat = DataFormat.Default)]
        [XmlElement("battle_list", Order = 2)]
        public List<PBBattle> battle_list
        {
            get { return _battle_list; }
            set { _battle_list = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Pairs the round in progress with earlier rounds; both members reuse the PBRound layout.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBMatchRound")]
    [XmlTypeAttribute(TypeName = "PBMatchRound")]
    public class PBMatchRound : IExtensible
    {
        /// <summary>
        /// Null by default and omitted when null, so a reader gets cur_round == null whenever the
        /// sender had no current round.
        /// </summary>
        private PBRound _cur_round = null;
        private List<PBRound> _round_history = new List<PBRound>();

        [ProtoMember(1, IsRequired = false, Name=@"cur_round", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("cur_round", Order = 1)]
        public PBRound cur_round
        {
            get { return _cur_round; }
            set { _cur_round = value; }
        }
        
        /// <summary>
        /// Entries are read in wire order and appended, so the list order matches the order the
        /// sender wrote them.
        /// </summary>
        [ProtoMember(2, Name=@"round_history", DataFormat = DataFormat.Default)]
        [XmlElement("round_history", Order = 2)]
        public List<PBRound> round_history
        {
            get { return _round_history; }
            set { _round_history = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Score snapshot for one battle: two side scores, the receiver's camp id and a required score.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBIMBattleScore")]
    [XmlTypeAttribute(TypeName = "PBIMBattleScore")]
    public class PBIMBattleScore : IExtensible
    {
        private ulong _battle_id;
        private int _score_a;
        private int _score_b;
        private int _own_camp_id;
        private int _require_score;
        /// <summary>
        /// Declared before the properties here, unlike the other classes; field order in the source
        /// has no effect on the wire layout, which follows the ProtoMember numbers.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"battle_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("battle_id")]
        public ulong battle_id
        {
            get { return _battle_id; }
            set { _battle_id = value; }
        }
        
        /// <summary>
        /// ZigZag keeps negative scores compact: a score_a of -5 encodes as the varint 9, and 5
        /// encodes as 10.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"score_a", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("score_a")]
        public int score_a
        {
            get { return _score_a; }
            set { _score_a = value; }
        }
        
        [ProtoMember(3, IsRequired = false, Name=@"score_b", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("score_b")]
        public int score_b
        {
            get { return _score_b; }
            set { _score_b = value; }
        }
        
        [ProtoMember(4, IsRequired = false, Name=@"own_camp_id", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("own_camp_id")]
        public int own_camp_id
        {
            get { return _own_camp_id; }
            set { _own_camp_id = value; }
        }
        
        [ProtoMember(5, IsRequired = false, Name=@"require_score", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("require_score")]
        public int require_score
        {
            get { return _require_score; }
            set { _require_score = value; }
        }

        /// <summary>
        /// Same lazy extension handling as in the other messages.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Member updates for one battle, split into two lists whose names match the score_a and
    /// score_b sides of PBIMBattleScore.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBIMBattleMemberSync")]
    [XmlTypeAttribute(TypeName = "PBIMBattleMemberSync")]
    public class PBIMBattleMemberSync : IExtensible
    {
        private ulong _battle_id;
        private List<PBMemberSync> _member_list_a = new List<PBMemberSync>();
        private List<PBMemberSync> _member_list_b = new List<PBMemberSync>();

        [ProtoMember(1, IsRequired = false, Name=@"battle_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("battle_id")]
        public ulong battle_id
        {
            get { return _battle_id; }
            set { _battle_id = value; }
        }
        
        /// <summary>
        /// Fields 2 and 3 are separate repeated fields, so a member's side is decided only by which
        /// list it arrives in; both lists start empty and grow by appending on read.
        /// </summary>
        [ProtoMember(2, Name=@"member_list_a", DataFormat = DataFormat.Default)]
        [XmlElement("member_list_a", Order = 2)]
        public List<PBMemberSync> member_list_a
        {
            get { return _member_list_a; }
            set { _member_list_a = value; }
        }
        
        [ProtoMember(3, Name=@"member_list_b", DataFormat = DataFormat.Default)]
        [XmlElement("member_list_b", Order = 3)]
        public List<PBMemberSync> member_list_b
        {
            get { return _member_list_b; }
            set { _member_list_b = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Request carrying a match id and a boolean option.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBRequireSignInfo")]
    [XmlTypeAttribute(TypeName = "PBRequireSignInfo")]
    public class PBRequireSignInfo : IExtensible
    {
        private ulong _match_id;
        private bool _force;

        [ProtoMember(1, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        
        /// <summary>
        /// Because false is the default, a request with force left false carries only the match_id
        /// field on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"force", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        [XmlAttribute("force")]
        public bool force
        {
            get { return _force; }
            set { _force = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Response with the match id, a signed result code and an optional nested sign-info message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBResponseSignInfo")]
    [XmlTypeAttribute(TypeName = "PBResponseSignInfo")]
    public class PBResponseSignInfo : IExtensible
    {
        private ulong _match_id;
        private int _ret_code;
        private PBSignInfo _sign_info = null;

        [ProtoMember(1, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        
        /// <summary>
        /// ZigZag means negative result codes stay short; a ret_code of 0 is the default and is
        /// omitted, so an absent field 2 reads back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        
        /// <summary>
        /// Null unless the sender set it; being optional, its absence is not an error to
        /// protobuf-net and the property simply stays null.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"sign_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("sign_info", Order = 3)]
        public PBSignInfo sign_info
        {
            get { return _sign_info; }
            set { _sign_info = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
 
    /// <summary>
    /// Request with a match id and a signed cost value encoded with ZigZag.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBRequireSignBattle")]
    [XmlTypeAttribute(TypeName = "PBRequireSignBattle")]
    public class PBRequireSignBattle : IExtensible
    {
        private ulong _match_id;
        private int _append_cost;

        [ProtoMember(1, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        
        /// <summary>
        /// A cost of 0 is not sent; any other value, including a negative one, is written as a
        /// ZigZag varint, for example -3 as 5.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"append_cost", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("append_cost")]
        public int append_cost
        {
            get { return _append_cost; }
            set { _append_cost = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
 
    /// <summary>
    /// Same three fields, tags and encodings as PBResponseSignInfo, so the two classes read each
    /// other's bytes identically.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBResponseSignBattle")]
    [XmlTypeAttribute(TypeName = "PBResponseSignBattle")]
    public class PBResponseSignBattle : IExtensible
    {
        private ulong _match_id;
        private int _ret_code;
        private PBSignInfo _sign_info = null;

        [ProtoMember(1, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        
        [ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        
        [ProtoMember(3, IsRequired = false, Name=@"sign_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("sign_info", Order = 3)]
        public PBSignInfo sign_info
        {
            get { return _sign_info; }
            set { _sign_info = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Request naming both a match and a battle; both ids are plain varints and either is omitted
    /// when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBRequireJoinBattle")]
    [XmlTypeAttribute(TypeName = "PBRequireJoinBattle")]
    public class PBRequireJoinBattle : IExtensible
    {
        private ulong _match_id;
        private ulong _battle_id;

        [ProtoMember(1, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        
        [ProtoMember(2, IsRequired = false, Name=@"battle_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("battle_id")]
        public ulong battle_id
        {
            get { return _battle_id; }
            set { _battle_id = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Unlike the sign responses, ret_code is field 1 and match_id is field 2 here, and there is no
    /// nested message, so bytes from this type and from PBResponseSignInfo are not interchangeable.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBResponseJoinBattle")]
    [XmlTypeAttribute(TypeName = "PBResponseJoinBattle")]
    public class PBResponseJoinBattle : IExtensible
    {
        private int _ret_code;
        private ulong _match_id;

        /// <summary>
        /// A zero ret_code is omitted; readers cannot tell an explicit 0 from an absent field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        
        [ProtoMember(2, IsRequired = false, Name=@"match_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("match_id")]
        public ulong match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
