/*
 * Protocol Buffers message contracts, mapped through protobuf-net attributes, for arena
 * settlement, kill-count queries, one-on-one PvP entry, a player challenge handshake, team member
 * data and health and mana sync. Each class only holds data. The ProtoMember tag numbers fix the
 * binary wire layout, the XmlSerializer attributes give a parallel XML shape, and the DefaultValue
 * attributes tell protobuf-net which values it may leave off the wire. No class calls another;
 * they are linked only where one message embeds another type, such as the reward lists or the
 * visual-property block. Every class keeps an extension object, so fields it does not declare
 * survive a decode and re-encode instead of being dropped.
 */
namespace ZentaRix
{
    /// <summary>
    /// Settlement message with two parallel field groups, one prefixed winner_ and one prefixed
    /// loser_, plus two reward lists and a draw flag. The groups are not interleaved by tag: the
    /// scores use tags 2 to 9, while levels, horn counts, names and camps follow the lists at 13 to
    /// 20. The wire order follows the tag numbers, not the grouping.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgArenaSettleUpNotice"), global::ProtoBuf.ProtoContract(Name = @"PBMsgArenaSettleUpNotice")]
    public class PBMsgArenaSettleUpNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The lists are created here, so callers can Add without a null check and protobuf-net
        /// appends decoded items into them. The names start empty to match their DefaultValue(""),
        /// so a freshly built notice writes no name fields.
        /// </summary>
        public PBMsgArenaSettleUpNotice() {
            _ext_rewards = new System.Collections.Generic.List<PBMsgReward>();
            _participate_rewards = new System.Collections.Generic.List<PBMsgReward>();
            this._winner_name = string.Empty;
            this._loser_name = string.Empty;
        }

        /// <summary>
        /// Written as a varint 0 or 1. Because false equals the declared default, false is left off
        /// the wire, and a receiver reads an absent field as false.
        /// </summary>
        private bool _is_draw = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"is_draw", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false), global::System.Xml.Serialization.XmlAttributeAttribute("is_draw")]
        public bool is_draw
        {
            get { return _is_draw; }
            set { _is_draw = value; }
        }

        /// <summary>
        /// TwosComplement on a uint means a plain unsigned varint. For example, 300 is sent as the
        /// two bytes 0xAC 0x02. Zero equals the default and is not written.
        /// </summary>
        private uint _winner_row_id = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"winner_row_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint)), global::System.Xml.Serialization.XmlAttributeAttribute("winner_row_id")]
        public uint winner_row_id
        {
            get { return _winner_row_id; }
            set { _winner_row_id = value; }
        }

        /// <summary>
        /// ZigZag maps signed values onto unsigned ones before varint encoding (0→0, -1→1, 1→2,
        /// -2→3), so a small negative score still takes one byte. A plain varint of a negative int
        /// would take ten bytes.
        /// </summary>
        private int _winner_battle_score = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"winner_battle_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("winner_battle_score")]
        public int winner_battle_score
        {
            get { return _winner_battle_score; }
            set { _winner_battle_score = value; }
        }

        /// <summary>
        /// This field and winner_get_pvp_score below are separate fields with separate tags.
        /// Nothing in this class derives one from the other, so a sender must fill each explicitly.
        /// </summary>
        private int _winner_pvp_score = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"winner_pvp_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("winner_pvp_score")]
        public int winner_pvp_score
        {
            get { return _winner_pvp_score; }
            set { _winner_pvp_score = value; }
        }

        /// <summary>
        /// Signed and ZigZag encoded, so a negative value such as -5 (encoded as 9) is as cheap to
        /// send as +5 (encoded as 10).
        /// </summary>
        private int _winner_get_pvp_score = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"winner_get_pvp_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("winner_get_pvp_score")]
        public int winner_get_pvp_score
        {
            get { return _winner_get_pvp_score; }
            set { _winner_get_pvp_score = value; }
        }

        /// <summary>
        /// Mirrors winner_row_id on the loser side under tag 6, with the same plain-varint encoding
        /// and with zero omitted.
        /// </summary>
        private uint _loser_row_id = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"loser_row_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint)), global::System.Xml.Serialization.XmlAttributeAttribute("loser_row_id")]
        public uint loser_row_id
        {
            get { return _loser_row_id; }
            set { _loser_row_id = value; }
        }

        /// <summary>
        /// Loser counterpart of winner_battle_score, written under tag 7 with the same ZigZag
        /// encoding.
        /// </summary>
        private int _loser_battle_score = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"loser_battle_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("loser_battle_score")]
        public int loser_battle_score
        {
            get { return _loser_battle_score; }
            set { _loser_battle_score = value; }
        }

        private int _loser_pvp_score = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"loser_pvp_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("loser_pvp_score")]
        public int loser_pvp_score
        {
            get { return _loser_pvp_score; }
            set { _loser_pvp_score = value; }
        }

        /// <summary>
        /// Loser counterpart of winner_get_pvp_score under tag 9. It is also set independently of
        /// loser_pvp_score.
        /// </summary>
        private int _loser_get_pvp_score = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"loser_get_pvp_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("loser_get_pvp_score")]
        public int loser_get_pvp_score
        {
            get { return _loser_get_pvp_score; }
            set { _loser_get_pvp_score = value; }
        }

        /// <summary>
        /// A repeated field. It has no DefaultValue, because protobuf-net never omits a list as a
        /// default; an empty list simply contributes no bytes. Each PBMsgReward is written as its
        /// own length-prefixed sub-message, and decoding adds entries to the list that the
        /// constructor created.
        /// </summary>
        private System.Collections.Generic.List<PBMsgReward> _ext_rewards;
        [global::ProtoBuf.ProtoMember(10, Name = @"ext_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("ext_rewards", Order = 10)]
        public System.Collections.Generic.List<PBMsgReward> ext_rewards
        {
            get { return _ext_rewards; }
            set { _ext_rewards = value; }
        }

        /// <summary>
        /// A second, independent reward list under tag 11. Its XmlElement Order of 11 places it
        /// after ext_rewards in the XML form.
        /// </summary>
        private System.Collections.Generic.List<PBMsgReward> _participate_rewards;
        [global::ProtoBuf.ProtoMember(11, Name = @"participate_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("participate_rewards", Order = 11)]
        public System.Collections.Generic.List<PBMsgReward> participate_rewards
        {
            get { return _participate_rewards; }
            set { _participate_rewards = value; }
        }

        /// <summary>
        /// Shares its name with the kills field of PBMsgArenaGetPvPKillsResponse, but tag numbers
        /// are scoped per message. The tag 12 used here and tag 2 there do not interact.
        /// </summary>
        private int _kills = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"kills", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("kills")]
        public int kills
        {
            get { return _kills; }
            set { _kills = value; }
        }

        /// <summary>
        /// Placed at tag 13, after the reward lists, even though it belongs to the winner group.
        /// Renumbering it would break compatibility with peers that encode using the existing tags.
        /// </summary>
        private int _winner_level = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"winner_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("winner_level")]
        public int winner_level
        {
            get { return _winner_level; }
            set { _winner_level = value; }
        }

        /// <summary>
        /// Loser level under tag 14, encoded with ZigZag like the other signed counters.
        /// </summary>
        private int _loser_level = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"loser_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("loser_level")]
        public int loser_level
        {
            get { return _loser_level; }
            set { _loser_level = value; }
        }

        /// <summary>
        /// Zero is omitted, so a receiver cannot tell an explicit zero from a field that was never
        /// set.
        /// </summary>
        private int _winner_get_horn = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"winner_get_horn", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("winner_get_horn")]
        public int winner_get_horn
        {
            get { return _winner_get_horn; }
            set { _winner_get_horn = value; }
        }

        /// <summary>
        /// Loser counterpart of winner_get_horn under tag 16.
        /// </summary>
        private int _loser_get_horn = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"loser_get_horn", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("loser_get_horn")]
        public int loser_get_horn
        {
            get { return _loser_get_horn; }
            set { _loser_get_horn = value; }
        }

        /// <summary>
        /// Sent as a length-delimited UTF-8 string. An empty name equals DefaultValue("") and
        /// produces no bytes, which is why the constructor starts it as empty.
        /// </summary>
        private string _winner_name;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"winner_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(""), global::System.Xml.Serialization.XmlAttributeAttribute("winner_name")]
        public string winner_name
        {
            get { return _winner_name; }
            set { _winner_name = value; }
        }

        /// <summary>
        /// Same encoding and empty-string default as winner_name, under tag 18.
        /// </summary>
        private string _loser_name;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"loser_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(""), global::System.Xml.Serialization.XmlAttributeAttribute("loser_name")]
        public string loser_name
        {
            get { return _loser_name; }
            set { _loser_name = value; }
        }

        /// <summary>
        /// Camp identifiers are plain signed ints here. This class gives no meaning to their
        /// values; it only carries them under tags 19 and 20.
        /// </summary>
        private int _winner_camp = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"winner_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("winner_camp")]
        public int winner_camp
        {
            get { return _winner_camp; }
            set { _winner_camp = value; }
        }

        private int _loser_camp = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"loser_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("loser_camp")]
        public int loser_camp
        {
            get { return _loser_camp; }
            set { _loser_camp = value; }
        }
        /// <summary>
        /// Holds wire fields that this class does not declare. It stays null until protobuf-net
        /// asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Passes the field by ref, so an extension created on demand is stored back into this
            /// instance and reused on later calls. With createIfMissing false, the call returns
            /// whatever is already there, which may be null.
            /// </summary>
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A request with no fields. With no extension data it encodes to a zero-length body, so the
    /// message type alone carries the request.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgArenaGetPvPKillsRequest"), global::ProtoBuf.ProtoContract(Name = @"PBMsgArenaGetPvPKillsRequest")]
    public class PBMsgArenaGetPvPKillsRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to the kill-count request: a return code and a count.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgArenaGetPvPKillsResponse"), global::ProtoBuf.ProtoContract(Name = @"PBMsgArenaGetPvPKillsResponse")]
    public class PBMsgArenaGetPvPKillsResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero equals the default and is not written. A reply with ret_code 0 and kills 0
        /// therefore encodes as an empty body, and the receiver gets both values back as 0 from the
        /// field initializers.
        /// </summary>
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// Uses tag 2 in this message, unlike tag 12 in PBMsgArenaSettleUpNotice.
        /// </summary>
        private int _kills = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"kills", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("kills")]
        public int kills
        {
            get { return _kills; }
            set { _kills = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Notice with the level, name and side flag of the other participant in a one-on-one match.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgSinglePvPEnterNotice"), global::ProtoBuf.ProtoContract(Name = @"PBMsgSinglePvPEnterNotice")]
    public class PBMsgSinglePvPEnterNotice : global::ProtoBuf.IExtensible
    {
        private int _other_level = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"other_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("other_level")]
        public int other_level
        {
            get { return _other_level; }
            set { _other_level = value; }
        }

        /// <summary>
        /// The name is raw bytes, not a string, so no text decoding happens here. Readers must
        /// convert it themselves. With DefaultValue(null) and no constructor it stays null until
        /// set or decoded, so callers should check for null before use.
        /// </summary>
        private byte[] _other_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"other_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null), global::System.Xml.Serialization.XmlAttributeAttribute("other_name")]
        public byte[] other_name
        {
            get { return _other_name; }
            set { _other_name = value; }
        }

        /// <summary>
        /// A bool sent as varint 0 or 1. False is the default and is omitted, so an absent field
        /// and an explicit false both decode as false.
        /// </summary>
        private bool _is_left = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"is_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false), global::System.Xml.Serialization.XmlAttributeAttribute("is_left")]
        public bool is_left
        {
            get { return _is_left; }
            set { _is_left = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Challenge request naming its target by a single 64-bit id.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgPlayerPKRequestRequest"), global::ProtoBuf.ProtoContract(Name = @"PBMsgPlayerPKRequestRequest")]
    public class PBMsgPlayerPKRequestRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A 64-bit signed id with ZigZag encoding. An id of 0 is not written and decodes as 0, so
        /// 0 cannot be told apart from "not set".
        /// </summary>
        private long _player_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long)), global::System.Xml.Serialization.XmlAttributeAttribute("player_id")]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to the challenge request, carrying only a return code. A zero code encodes to an empty
    /// body.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgPlayerPKRequestResponse"), global::ProtoBuf.ProtoContract(Name = @"PBMsgPlayerPKRequestResponse")]
    public class PBMsgPlayerPKRequestResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Sent to the challenged player with the challenger's name, role and level.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgPlayerPKRequestNotice"), global::ProtoBuf.ProtoContract(Name = @"PBMsgPlayerPKRequestNotice")]
    public class PBMsgPlayerPKRequestNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts the name empty to match DefaultValue(""), so a notice with no name set writes no
        /// name field.
        /// </summary>
        public PBMsgPlayerPKRequestNotice() {
            this._player_name = string.Empty;
        }

        /// <summary>
        /// Unlike the byte-array names in other messages, this one is a string, so protobuf-net
        /// decodes it as UTF-8 text.
        /// </summary>
        private string _player_name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(""), global::System.Xml.Serialization.XmlAttributeAttribute("player_name")]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }

        /// <summary>
        /// Role and level are plain ZigZag ints. This class applies no range checks, so any int
        /// value, including a negative one, is carried as is.
        /// </summary>
        private int _char_role = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"char_role", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("char_role")]
        public int char_role
        {
            get { return _char_role; }
            set { _char_role = value; }
        }

        private int _char_level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"char_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("char_level")]
        public int char_level
        {
            get { return _char_level; }
            set { _char_level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The challenged player's answer.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgPlayerPKResponseReport"), global::ProtoBuf.ProtoContract(Name = @"PBMsgPlayerPKResponseReport")]
    public class PBMsgPlayerPKResponseReport : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// False is the default and is not written, so a report with accept false encodes to an
        /// empty body, exactly like a report where accept was never set.
        /// </summary>
        private bool _accept = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"accept", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false), global::System.Xml.Serialization.XmlAttributeAttribute("accept")]
        public bool accept
        {
            get { return _accept; }
            set { _accept = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// No fields. The message type alone carries the notice, and its body is empty unless extension
    /// data is attached.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgPlayerPKRejectNotice"), global::ProtoBuf.ProtoContract(Name = @"PBMsgPlayerPKRejectNotice")]
    public class PBMsgPlayerPKRejectNotice : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Also fieldless. It relies on its type, like PBMsgPlayerPKRejectNotice.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgPlayerPKCancelReport"), global::ProtoBuf.ProtoContract(Name = @"PBMsgPlayerPKCancelReport")]
    public class PBMsgPlayerPKCancelReport : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries a single signed result code. The meaning of each value is not defined in this class.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgPlayerPKResultNotice"), global::ProtoBuf.ProtoContract(Name = @"PBMsgPlayerPKResultNotice")]
    public class PBMsgPlayerPKResultNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero is omitted, so a result of 0 arrives as an empty body and decodes back to 0.
        /// </summary>
        private int _result = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("result")]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Per-member team record covering presence, level, role, names, ids, scores, appearance, camp,
    /// icon and online status.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgTeamBaseData"), global::ProtoBuf.ProtoContract(Name = @"PBMsgTeamBaseData")]
    public class PBMsgTeamBaseData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Strings start empty to match their DefaultValue(""). Status is set to
        /// ROLE_STATUS_OFFLINE here and also by its field initializer; both give the same value, so
        /// a new record reads as offline until updated.
        /// </summary>
        public PBMsgTeamBaseData() {
            this._guide_name = string.Empty;
            this._head_icon = string.Empty;
            this._status = ERoleStatus.ROLE_STATUS_OFFLINE;
        }

        private bool _present = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"present", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false), global::System.Xml.Serialization.XmlAttributeAttribute("present")]
        public bool present
        {
            get { return _present; }
            set { _present = value; }
        }

        /// <summary>
        /// Tags run 1 and then 3 to 16; no member of this class uses tag 2. Reusing 2 for a new
        /// field would clash with any peer that already assigns it.
        /// </summary>
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _role = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"role", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("role")]
        public int role
        {
            get { return _role; }
            set { _role = value; }
        }

        private int _sex = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("sex")]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// A signed counter under tag 6. Zero is omitted like the other int fields.
        /// </summary>
        private int _hornor = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"hornor", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("hornor")]
        public int hornor
        {
            get { return _hornor; }
            set { _hornor = value; }
        }

        /// <summary>
        /// The name is raw bytes with a null default, as in PBMsgSinglePvPEnterNotice, so it must
        /// be null-checked and decoded by the reader.
        /// </summary>
        private byte[] _name;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null), global::System.Xml.Serialization.XmlAttributeAttribute("name")]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// An unsigned 64-bit plain varint. Values with the top bit set take the full ten bytes,
        /// and zero is omitted.
        /// </summary>
        private ulong _full_id = default(ulong);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong)), global::System.Xml.Serialization.XmlAttributeAttribute("full_id")]
        public ulong full_id
        {
            get { return _full_id; }
            set { _full_id = value; }
        }

        private int _vip_level = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("vip_level")]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }

        private int _battle_score = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"battle_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("battle_score")]
        public int battle_score
        {
            get { return _battle_score; }
            set { _battle_score = value; }
        }

        /// <summary>
        /// Empty is the default and is not sent. The constructor's empty value therefore survives a
        /// round trip unchanged.
        /// </summary>
        private string _guide_name;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"guide_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(""), global::System.Xml.Serialization.XmlAttributeAttribute("guide_name")]
        public string guide_name
        {
            get { return _guide_name; }
            set { _guide_name = value; }
        }

        /// <summary>
        /// A nested message, sent length-prefixed when non-null. The constructor does not create
        /// it, so after decoding it is null whenever the sender left it unset. It uses XmlElement
        /// because a complex object cannot be an XML attribute.
        /// </summary>
        private PBMsgVPInfo _visual_prop;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"visual_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null), global::System.Xml.Serialization.XmlElement("visual_prop", Order = 12)]
        public PBMsgVPInfo visual_prop
        {
            get { return _visual_prop; }
            set { _visual_prop = value; }
        }

        /// <summary>
        /// A plain unsigned varint under tag 13, with zero omitted.
        /// </summary>
        private uint _sheet_id = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint)), global::System.Xml.Serialization.XmlAttributeAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }

        private int _camp = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("camp")]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        /// <summary>
        /// Same empty-string default handling as guide_name, under tag 15.
        /// </summary>
        private string _head_icon;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(""), global::System.Xml.Serialization.XmlAttributeAttribute("head_icon")]
        public string head_icon
        {
            get { return _head_icon; }
            set { _head_icon = value; }
        }

        /// <summary>
        /// The enum is written as its numeric value. ROLE_STATUS_OFFLINE is the declared default,
        /// so an offline status is never sent, and an absent field decodes as offline.
        /// </summary>
        private ERoleStatus _status = ERoleStatus.ROLE_STATUS_OFFLINE;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ERoleStatus.ROLE_STATUS_OFFLINE), global::System.Xml.Serialization.XmlAttributeAttribute("status")]
        public ERoleStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Current and maximum HP and MP for one team member.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgTeamSyncHPMP"), global::ProtoBuf.ProtoContract(Name = @"PBMsgTeamSyncHPMP")]
    public class PBMsgTeamSyncHPMP : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every field here is a ZigZag int with default 0. A record that is all zeros encodes as
        /// an empty body, and each value decodes back to 0.
        /// </summary>
        private int _cur_hp = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cur_hp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cur_hp")]
        public int cur_hp
        {
            get { return _cur_hp; }
            set { _cur_hp = value; }
        }

        /// <summary>
        /// Not checked against cur_hp here. A caller computing a ratio such as cur_hp / max_hp must
        /// handle max_hp being 0 or smaller than cur_hp.
        /// </summary>
        private int _max_hp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"max_hp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("max_hp")]
        public int max_hp
        {
            get { return _max_hp; }
            set { _max_hp = value; }
        }

        private int _cur_mp = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cur_mp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("cur_mp")]
        public int cur_mp
        {
            get { return _cur_mp; }
            set { _cur_mp = value; }
        }

        /// <summary>
        /// Same rules as max_hp, with no relation to cur_mp enforced by this class.
        /// </summary>
        private int _max_mp = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"max_mp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int)), global::System.Xml.Serialization.XmlAttributeAttribute("max_mp")]
        public int max_mp
        {
            get { return _max_mp; }
            set { _max_mp = value; }
        }
        /// <summary>
        /// Same lazy unknown-field store as in the other message classes, used through the explicit
        /// IExtensible implementation below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
