/*
 * Declares the protobuf-net message contracts for dungeon play: a settlement notice after a run, a
 * flip-card draw request and reply, a stats notice, a sweep request and reply, a run-hint notice,
 * an unlock notice, a count-reset request and reply, and request/reply pairs for two kinds of
 * chest claim. Each class is a field holder with no logic. protobuf-net encodes and decodes the
 * fields by their ProtoMember tag numbers, and XmlSerializer uses the Xml attributes to write the
 * same fields as XML. Each reply repeats the identifying fields of its request (draw_num,
 * sheet_id, region_sheet_id, chest_index) next to ret_code. Every class keeps an extension slot
 * that holds fields it does not declare.
 */
namespace ZentaRix {
    /**
     * @brief 副本结算推送
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonSettleUpNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonSettleUpNotice")]
    public class PBMsgDungeonSettleUpNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 uses ZigZag, which maps signed values to small unsigned ones: 0→0, -1→1, 1→2,
        /// -3→5. A negative reward therefore costs one byte rather than the ten bytes a plain
        /// varint spends on a negative int. The member is optional and carries DefaultValue 0, so
        /// protobuf-net writes nothing when it is 0, and a reader that finds no tag 1 leaves it at
        /// 0.
        /// </summary>
        private int _exp_reward;
        /**
         * @brief 经验奖励
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"exp_reward", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("exp_reward")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp_reward
        {
            // The accessor reads and writes the backing field with no checks, so any int, negative
            // included, is stored and sent as given. All scalar properties in this file follow
            // this pattern.
            get { return _exp_reward; }
            set { _exp_reward = value; }
        }

        /// <summary>
        /// This field holds milliseconds in an int, so the largest value it can carry is
        /// 2,147,483,647 ms, about 24.8 days. A run time of 0 is left off the wire and decodes back
        /// as 0.
        /// </summary>
        private int _used_time;
        /**
         * @brief 攻破时间，单位：毫秒
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"used_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("used_time")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int used_time
        {
            get { return _used_time; }
            set { _used_time = value; }
        }

        /// <summary>
        /// The list is created with the object, so the getter returns an empty list rather than
        /// null unless a caller assigns null through the setter. Tag 3 is repeated, so it has no
        /// IsRequired and no DefaultValue. An empty list writes no bytes, which means a reader
        /// cannot tell empty from absent; both end up as an empty list. On decode, protobuf-net
        /// adds the items to this existing instance.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDrawReward> _draw_info = new global::System.Collections.Generic.List<PBMsgDrawReward>();
        /**
         * @brief 额外抽奖奖励信息(翻牌)
         */
        [global::ProtoBuf.ProtoMember(3, Name = @"draw_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"draw_info", Order = 3)]
        public global::System.Collections.Generic.List<PBMsgDrawReward> draw_info
        {
            get { return _draw_info; }
            set { _draw_info = value; }
        }

        /// <summary>
        /// This nested message starts as null, and DefaultValue(null) keeps an unset value off the
        /// wire, so code reading a decoded notice must check for null. On the XML side, once any
        /// element member of a type has an Order, XmlSerializer requires an Order on every element
        /// member of that type. Here the Order values match the proto tags (3, 4, 7, 15, 17), so
        /// any new list or message member needs an Order as well. Members mapped to XML attributes
        /// are exempt.
        /// </summary>
        private PBMsgDungeonStatInfo _stat_info;
        /**
         * @brief 统计信（金币、耐力等）
         */
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"stat_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"stat_info", Order = 4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgDungeonStatInfo stat_info
        {
            get { return _stat_info; }
            set { _stat_info = value; }
        }

        /// <summary>
        /// This is a plain ZigZag int at tag 5. A count of 0 is omitted, and the class does not
        /// compare it with any other field.
        /// </summary>
        private int _total_fauna;
        /**
         * @brief 怪兽总数
         */
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"total_fauna", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("total_fauna")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_fauna
        {
            get { return _total_fauna; }
            set { _total_fauna = value; }
        }

        /// <summary>
        /// This flag is an int under ZigZag, not a bool. Nothing here limits it to 0 or 1, so any
        /// value round-trips unchanged. Only 0 is omitted from the encoded bytes.
        /// </summary>
        private int _is_success;
        /**
         * @brief 是否攻破
         */
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"is_success", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("is_success")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_success
        {
            get { return _is_success; }
            set { _is_success = value; }
        }

        /// <summary>
        /// This nested message is null until it is set or decoded. Like stat_info, consumers must
        /// check it for null before reading.
        /// </summary>
        private PBMsgDungeonRecord _record;
        /**
         * @brief 副本记录
         */
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"record", Order = 7)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgDungeonRecord record
        {
            get { return _record; }
            set { _record = value; }
        }

        /// <summary>
        /// The bonus fields at tags 8–11 are 64-bit ZigZag values, while exp_reward is a 32-bit
        /// int. The class stores each one on its own and does no arithmetic, so any total of reward
        /// plus bonuses has to be computed by whoever reads the message.
        /// </summary>
        private long _exp_team_bonus;
        /**
         * @brief 经验组队加成
         */
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"exp_team_bonus", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("exp_team_bonus")]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp_team_bonus
        {
            get { return _exp_team_bonus; }
            set { _exp_team_bonus = value; }
        }

        private long _exp_global_bonus;
        /**
         * @brief 经验全局加成
         */
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"exp_global_bonus", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("exp_global_bonus")]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp_global_bonus
        {
            get { return _exp_global_bonus; }
            set { _exp_global_bonus = value; }
        }

        /// <summary>
        /// The field is 64-bit like the other bonuses. A value of 0 is not written, so "no bonus"
        /// and "field absent" decode the same way.
        /// </summary>
        private long _exp_dungeon_bonus;
        /**
         * @brief 每日第一次通关经验双倍
         */
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"exp_dungeon_bonus", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("exp_dungeon_bonus")]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp_dungeon_bonus
        {
            get { return _exp_dungeon_bonus; }
            set { _exp_dungeon_bonus = value; }
        }

        private long _exp_vip_level_bonus;
        /**
         * @brief VIP等级收费加成
         */
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"exp_vip_level_bonus", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("exp_vip_level_bonus")]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp_vip_level_bonus
        {
            get { return _exp_vip_level_bonus; }
            set { _exp_vip_level_bonus = value; }
        }

        /// <summary>
        /// This is a ZigZag int at tag 12, independent of the experience fields.
        /// </summary>
        private int _pvp_honor;
        /**
         * @brief 战功
         */
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"pvp_honor", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("pvp_honor")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pvp_honor
        {
            get { return _pvp_honor; }
            set { _pvp_honor = value; }
        }

        /// <summary>
        /// This is a ZigZag int at tag 13. Because 0 is the default, a settlement that grants none
        /// sends no bytes for it.
        /// </summary>
        private int _bound_yuanbao;
        /**
         * @brief 绑定元宝
         */
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"bound_yuanbao", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("bound_yuanbao")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bound_yuanbao
        {
            get { return _bound_yuanbao; }
            set { _bound_yuanbao = value; }
        }

        /// <summary>
        /// This field and is_success are separate tags, and the class does not keep them consistent
        /// with each other. A reader that uses star_level to test for a full clear relies only on
        /// this field.
        /// </summary>
        private int _star_level;
        /**
         * @brief 星级评号，大于0表示完全通关
         */
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"star_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("star_level")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star_level
        {
            get { return _star_level; }
            set { _star_level = value; }
        }

        /// <summary>
        /// This is a second list of the same PBMsgDrawReward type as draw_info and reward_info,
        /// kept apart only by tag number (3, 15, 17). Moving items between the lists or renumbering
        /// a tag changes which list a reader fills.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDrawReward> _clear_dungeon_reward = new global::System.Collections.Generic.List<PBMsgDrawReward>();
        /**
         * @brief 副本通关奖励
         */
        [global::ProtoBuf.ProtoMember(15, Name = @"clear_dungeon_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"clear_dungeon_reward", Order = 15)]
        public global::System.Collections.Generic.List<PBMsgDrawReward> clear_dungeon_reward
        {
            get { return _clear_dungeon_reward; }
            set { _clear_dungeon_reward = value; }
        }

        /// <summary>
        /// The initializer writes default(bool), which equals the implicit false. With
        /// DataFormat.Default a bool is a varint of 0 or 1, and false is omitted because of
        /// DefaultValue(false).
        /// </summary>
        private bool _is_no_profits = default(bool);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"is_no_profits", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlAttribute("is_no_profits")]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_no_profits
        {
            get { return _is_no_profits; }
            set { _is_no_profits = value; }
        }

        /// <summary>
        /// This is a repeated PBMsgDrawReward at tag 17 with the same eager-list behaviour as
        /// draw_info: never null after construction, and empty when the tag is missing.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDrawReward> _reward_info = new global::System.Collections.Generic.List<PBMsgDrawReward>();
        /**
         * @brief 当前区域副本进度
         */
        [global::ProtoBuf.ProtoMember(17, Name = @"reward_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"reward_info", Order = 17)]
        public global::System.Collections.Generic.List<PBMsgDrawReward> reward_info
        {
            get { return _reward_info; }
            set { _reward_info = value; }
        }

        /// <summary>
        /// The count is a ZigZag int at tag 18, the highest tag in this message. A new field must
        /// take an unused number so that older readers keep it in the extension slot rather than
        /// misreading it.
        /// </summary>
        private int _free_draw_cnt;
        /**
         * @brief 免费翻牌次数
         */
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"free_draw_cnt", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("free_draw_cnt")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int free_draw_cnt
        {
            get { return _free_draw_cnt; }
            set { _free_draw_cnt = value; }
        }

        /// <summary>
        /// This holds fields read from the wire whose tags this class does not declare, so they
        /// survive a decode and re-encode. It stays null until protobuf-net meets such a tag or a
        /// caller asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through an
        /// IExtensible reference. It passes the field by ref so the library helper can store a
        /// newly created extension object in it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 领取翻牌请求
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonDrawRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonDrawRequest")]
    public class PBMsgDungeonDrawRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The only field is draw_num, and 0 is both its default and the free option named in its
        /// comment. A free-draw request therefore encodes to an empty body, and decoding any empty
        /// body gives draw_num 0.
        /// </summary>
        private int _draw_num;
        /**
         * @brief 抽奖次数（0 免费；1 10金币; 2 100金币）
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"draw_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("draw_num")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int draw_num {
            // This accessor uses the expanded brace style of this class but behaves the same as
            // the one-line accessors elsewhere.
            get {
                return this._draw_num;
            }
            set {
                this._draw_num = value;
            }
        }

        /// <summary>
        /// This is the same unknown-field slot as in the settlement notice, created lazily by the
        /// helper call below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject( ref this.extensionObject, createIfMissing );
        }
    }

    /**
     * @brief 领取翻牌回复
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonDrawReponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonDrawReponse")]
    public class PBMsgDungeonDrawReponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A ret_code of 0 is omitted, so a successful reply with draw_num 0 and no draw_reward
        /// encodes to an empty body. A decoder that finds no tag 1 reads 0.
        /// </summary>
        private int _ret_code;
        /**
         * @brief 返回码（0：成功）
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code {
            get {
                return this._ret_code;
            }
            set {
                this._ret_code = value;
            }
        }

        /// <summary>
        /// The echoed draw_num sits at tag 2 here but at tag 1 in the request. Tags are numbered
        /// per message, so the request and reply cannot be decoded as each other's type.
        /// </summary>
        private int _draw_num;
        /**
         * @brief 抽奖次数（0 免费；1 10金币; 2 100金币）
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"draw_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("draw_num")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int draw_num {
            get {
                return this._draw_num;
            }
            set {
                this._draw_num = value;
            }
        }

        /// <summary>
        /// This reply carries a single nested reward, not a list as in the settlement notice. It
        /// stays null when the tag is absent.
        /// </summary>
        private PBMsgDrawReward _draw_reward;
        /**
         * @brief 抽奖结果
         */
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"draw_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"draw_reward", Order = 3)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgDrawReward draw_reward {
            get {
                return this._draw_reward;
            }
            set {
                this._draw_reward = value;
            }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject( ref this.extensionObject, createIfMissing );
        }
    }
    /**
     * @brief 副本统计推送
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonStatNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonStatNotice")]
    public class PBMsgDungeonStatNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The notice wraps only a PBMsgDungeonStatInfo, the same type as the settlement notice's
        /// stat_info but at tag 1 instead of 4. It is null when that tag is missing.
        /// </summary>
        private PBMsgDungeonStatInfo _stat_info;
        /**
         * @brief 统计信息 (某个副本的统计信息)
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"stat_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"stat_info", Order = 1)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgDungeonStatInfo stat_info
        {
            get { return _stat_info; }
            set { _stat_info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /**
     * @brief 副本扫荡请求
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonRushRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonRushRequest")]
    public class PBMsgDungeonRushRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unsigned ids use TwosComplement, which for uint is a plain varint: values up to 127 take
        /// one byte, and 300 becomes the two bytes 0xAC 0x02. ZigZag would only help with negative
        /// values, which a uint cannot hold. An id of 0 is omitted.
        /// </summary>
        private uint _sheet_id;
        /**
         * @brief 要扫荡的副本ID
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }

        /// <summary>
        /// Mode 0 is the default, so a request for that mode carries no tag 2. The int is not
        /// checked against the three listed modes, so any value is sent unchanged.
        /// </summary>
        private int _rush_type;
        /**
         * @brief 扫荡方式 0整扫方式 1单次扫荡 2连续扫荡
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rush_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("rush_type")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rush_type
        {
            get { return _rush_type; }
            set { _rush_type = value; }
        }

        /// <summary>
        /// No range is enforced here. A 0 is left off the wire, and a negative multiplier would be
        /// ZigZag-encoded and sent as it stands.
        /// </summary>
        private int _rush_times;
        /**
         * @brief 扫荡倍数
         */
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rush_times", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("rush_times")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rush_times
        {
            get { return _rush_times; }
            set { _rush_times = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /**
     * @brief 副本扫荡回复
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonRushResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonRushResponse")]
    public class PBMsgDungeonRushResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The reply's status uses the same convention as the other replies: 0 is omitted and reads
        /// back as 0.
        /// </summary>
        private int _ret_code;
        /**
         * @brief 返回码（0：成功）
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// This echoes the request's sheet_id at tag 2, after ret_code, so the tag number differs
        /// from the request's tag 1.
        /// </summary>
        private uint _sheet_id;
        /**
         * @brief 副本ID
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }

        /// <summary>
        /// The sweep results are a list created with the object. Items are written and read back in
        /// list order, and an empty list sends nothing and decodes as empty.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgRushResult> _rush_result = new global::System.Collections.Generic.List<PBMsgRushResult>();
        /**
         * @brief 扫荡结果
         */
        [global::ProtoBuf.ProtoMember(3, Name = @"rush_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"rush_result", Order = 3)]
        public global::System.Collections.Generic.List<PBMsgRushResult> rush_result
        {
            get { return _rush_result; }
            set { _rush_result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 副本奔跑提示
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonRunNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonRunNotice")]
    public class PBMsgDungeonRunNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The run-hint notice carries the dungeon id as a plain uint varint. An id of 0 is
        /// omitted.
        /// </summary>
        private uint _sheet_id;
        /**
         * @brief 副本ID
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }

        /// <summary>
        /// The on/off switch is an int, not a bool. Because 0 is the default, an "off" notice
        /// carries only sheet_id and left_time, if those are nonzero.
        /// </summary>
        private int _running;
        /**
         * @brief 是否开启奔跑提示 0 不开启，1 开启
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"running", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("running")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int running
        {
            get { return _running; }
            set { _running = value; }
        }

        /// <summary>
        /// The remaining time is unsigned, so it cannot carry a negative value. It is encoded as a
        /// plain varint, and 0 is omitted.
        /// </summary>
        private uint _left_time;
        /**
         * @brief 奔跑剩余时间
         */
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("left_time")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 推送副本解锁
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonUnlockNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonUnlockNotice")]
    public class PBMsgDungeonUnlockNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is a single-field message. When sheet_id is 0, the whole notice encodes to an empty
        /// body.
        /// </summary>
        private uint _sheet_id;
        /**
         * @brief 解锁ID
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 重置领取次数
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonResetCountRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonResetCountRequest")]
    public class PBMsgDungeonResetCountRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The reset request carries only the dungeon id, and the reply below echoes it at tag 2.
        /// </summary>
        private uint _sheet_id;
        /**
         * @brief 副本ID
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 重置领取次数
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonResetCountResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonResetCountResponse")]
    public class PBMsgDungeonResetCountResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Success is again 0 and is left off the wire, so a success reply for sheet id 0 is an
        /// empty body.
        /// </summary>
        private int _ret_code;
        /**
         * @brief 返回码（0：成功）
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private uint _sheet_id;
        /**
         * @brief 副本ID
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 领取拦路宝箱请求
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonGetRoadChestRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonGetRoadChestRequest")]
    public class PBMsgDungeonGetRoadChestRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The region id is an unsigned plain varint, while chest_index next to it is a signed
        /// ZigZag int. Swapping their DataFormat would change the encoded bytes for the same
        /// values.
        /// </summary>
        private uint _region_sheet_id;
        /**
         * @brief 区域ID
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"region_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("region_sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint region_sheet_id
        {
            get { return _region_sheet_id; }
            set { _region_sheet_id = value; }
        }

        /// <summary>
        /// A chest_index of 0 is not written and decodes as 0. Values are not range-checked here.
        /// </summary>
        private int _chest_index;
        /**
         * @brief 第几关
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"chest_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("chest_index")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chest_index
        {
            get { return _chest_index; }
            set { _chest_index = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 领取拦路宝箱回复
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonGetRoadChestResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonGetRoadChestResponse")]
    public class PBMsgDungeonGetRoadChestResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This reply echoes both request fields, region_sheet_id and chest_index, at tags 2 and 3
        /// after ret_code.
        /// </summary>
        private int _ret_code;
        /**
         * @brief 返回码（0: 成功）
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private uint _region_sheet_id;
        /**
         * @brief 区域ID
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"region_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("region_sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint region_sheet_id
        {
            get { return _region_sheet_id; }
            set { _region_sheet_id = value; }
        }

        private int _chest_index;
        /**
         * @brief 第几关
         */
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"chest_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("chest_index")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chest_index
        {
            get { return _chest_index; }
            set { _chest_index = value; }
        }

        /// <summary>
        /// chest_reward is at tag 4 here because chest_index takes tag 3. It is an eager list that
        /// is empty, not null, when nothing was granted.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDrawReward> _chest_reward = new global::System.Collections.Generic.List<PBMsgDrawReward>();
        /**
         * @brief 宝箱奖励
         */
        [global::ProtoBuf.ProtoMember(4, Name = @"chest_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"chest_reward", Order = 4)]
        public global::System.Collections.Generic.List<PBMsgDrawReward> chest_reward
        {
            get { return _chest_reward; }
            set { _chest_reward = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 领取通关宝箱请求
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonGetRegionChestRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonGetRegionChestRequest")]
    public class PBMsgDungeonGetRegionChestRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike the road-chest request, this request names only the region and has no
        /// chest_index, so one message identifies one region.
        /// </summary>
        private uint _region_sheet_id;
        /**
         * @brief 区域ID
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"region_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("region_sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint region_sheet_id
        {
            get { return _region_sheet_id; }
            set { _region_sheet_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**
     * @brief 领取通天宝箱回复
     */
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonGetRegionChestResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = @"PBMsgDungeonGetRegionChestResponse")]
    public class PBMsgDungeonGetRegionChestResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The status follows the same convention as the other replies, with 0 omitted from the
        /// encoded bytes.
        /// </summary>
        private int _ret_code;
        /**
         * @brief 返回码（0: 成功）
         */
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// This echoes the requested region at tag 2.
        /// </summary>
        private uint _region_sheet_id;
        /**
         * @brief 区域ID
         */
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"region_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("region_sheet_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint region_sheet_id
        {
            get { return _region_sheet_id; }
            set { _region_sheet_id = value; }
        }

        /// <summary>
        /// chest_reward sits at tag 3 here but at tag 4 in the road-chest reply. The two chest
        /// replies are therefore not interchangeable on the wire, even though they share field
        /// names.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDrawReward> _chest_reward = new global::System.Collections.Generic.List<PBMsgDrawReward>();
        /**
         * @brief 宝箱奖励
         */
        [global::ProtoBuf.ProtoMember(3, Name = @"chest_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(ElementName = @"chest_reward", Order = 3)]
        public global::System.Collections.Generic.List<PBMsgDrawReward> chest_reward
        {
            get { return _chest_reward; }
            set { _chest_reward = value; }
        }

        /// <summary>
        /// This is the last unknown-field slot in the file, following the same lazy creation
        /// pattern as every other message here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
