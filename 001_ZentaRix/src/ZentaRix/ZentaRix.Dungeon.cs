#pragma warning disable CS1591, CS0612, CS3021
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ZentaRix
{

    /// <summary>
    /// Carries per-run totals as signed counters, all encoded with ZigZag. A negative value such as
    /// -1 therefore costs one byte (it is written as 1), instead of the ten bytes a two's
    /// complement varint needs for any negative number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonStatInfo")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgDungeonStatInfo")]
    public class PBMsgDungeonStatInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net and XmlSerializer both create an empty instance through this parameterless
        /// constructor before filling fields from the stream. Without it, deserialization of this
        /// type fails.
        /// </summary>
        public PBMsgDungeonStatInfo() { }

        private int _total_damage;
        /// <summary>
        /// Field number 1 is the wire identity, not the property name. Renaming the property leaves
        /// the bytes unchanged, but renumbering makes existing peers read the value into another
        /// member or drop it. With IsRequired false and a default of 0, a total of 0 is not written
        /// at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"total_damage", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("total_damage")]
        public int total_damage
        {
            get { return _total_damage; }
            set { _total_damage = value; }
        }
        private int _death_times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"death_times", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("death_times")]
        public int death_times
        {
            get { return _death_times; }
            set { _death_times = value; }
        }
        private int _pay_respawn_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pay_respawn_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("pay_respawn_time")]
        public int pay_respawn_time
        {
            get { return _pay_respawn_time; }
            set { _pay_respawn_time = value; }
        }
        private int _total_injured;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"total_injured", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("total_injured")]
        public int total_injured
        {
            get { return _total_injured; }
            set { _total_injured = value; }
        }
        private int _creature_killed;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"creature_killed", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("creature_killed")]
        public int creature_killed
        {
            get { return _creature_killed; }
            set { _creature_killed = value; }
        }
        private int _money_gained;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"money_gained", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("money_gained")]
        public int money_gained
        {
            get { return _money_gained; }
            set { _money_gained = value; }
        }
        /// <summary>
        /// exp_gained, zhenqi_gained and pet_exp_gained are 64-bit, so a peer declaring them as
        /// 32-bit can lose values outside int range. ZigZag for long maps 5 to 10 and -3 to 5
        /// before varint encoding.
        /// </summary>
        private long _exp_gained;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"exp_gained", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::System.Xml.Serialization.XmlAttribute("exp_gained")]
        public long exp_gained
        {
            get { return _exp_gained; }
            set { _exp_gained = value; }
        }
        private long _zhenqi_gained;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"zhenqi_gained", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::System.Xml.Serialization.XmlAttribute("zhenqi_gained")]
        public long zhenqi_gained
        {
            get { return _zhenqi_gained; }
            set { _zhenqi_gained = value; }
        }
        private int _lingqi_gained;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"lingqi_gained", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("lingqi_gained")]
        public int lingqi_gained
        {
            get { return _lingqi_gained; }
            set { _lingqi_gained = value; }
        }
        private int _justice_gained;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"justice_gained", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("justice_gained")]
        public int justice_gained
        {
            get { return _justice_gained; }
            set { _justice_gained = value; }
        }
        private long _pet_exp_gained;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"pet_exp_gained", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::System.Xml.Serialization.XmlAttribute("pet_exp_gained")]
        public long pet_exp_gained
        {
            get { return _pet_exp_gained; }
            set { _pet_exp_gained = value; }
        }
        /// <summary>
        /// Holds fields whose numbers this class does not declare. A message decoded from a peer
        /// with a newer schema keeps them when written back out. The store stays null until it is
        /// requested with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This explicit IExtensible member delegates to Extensible.GetExtensionObject. That call
        /// creates the store on demand when asked to, and otherwise returns the existing one, which
        /// may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Describes one reward entry inside PBMsgRushResult.rush_reward. The id is unsigned, while num
    /// and binded are signed ZigZag values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDrawReward")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDrawReward")]
    public class PBMsgDrawReward : global::ProtoBuf.IExtensible
    {
        public PBMsgDrawReward() { }

        private uint _draw_sheed_id;
        /// <summary>
        /// TwosComplement on a uint is a plain varint, so an id of 300 takes two bytes. An id of 0
        /// is skipped because it matches the default-value attribute.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"draw_sheed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("draw_sheed_id")]
        public uint draw_sheed_id
        {
            get { return _draw_sheed_id; }
            set { _draw_sheed_id = value; }
        }
        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("num")]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _binded;
        /// <summary>
        /// binded is an int rather than a bool, so any value is carried as is. Only 0 is omitted
        /// from the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"binded", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("binded")]
        public int binded
        {
            get { return _binded; }
            set { _binded = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a signed num with the list of rewards, and serializes the two independently. Nothing
    /// in the type keeps num equal to the list's count.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgRushResult")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgRushResult")]
    public class PBMsgRushResult : global::ProtoBuf.IExtensible
    {
        public PBMsgRushResult() { }

        private int _num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("num")]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// Starts as an empty list, so code can iterate it right after construction without a null
        /// check, although the setter accepts null. Each PBMsgDrawReward is written as its own
        /// length-delimited entry under field 2, in list order. Deserializing into an existing
        /// instance appends to whatever the list already holds.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDrawReward> _rush_reward = new global::System.Collections.Generic.List<PBMsgDrawReward>();
        /// <summary>
        /// Carries no IsRequired or DefaultValue, because an empty list writes nothing and decodes
        /// back to an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"rush_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("rush_reward", Order = 2)]
        public global::System.Collections.Generic.List<PBMsgDrawReward> rush_reward
        {
            get { return _rush_reward; }
            set { _rush_reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the stat messages, its signed counters use TwosComplement, so a negative
    /// clearance_times or fastest_time takes ten bytes. The peer must use the same format: ZigZag
    /// and TwosComplement share the varint wire type, so a mismatch decodes silently to the wrong
    /// number. For example, ZigZag writes 1 as 2, and a TwosComplement reader takes that as 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonRecord")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonRecord")]
    public class PBMsgDungeonRecord : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonRecord() { }

        private uint _sheet_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private int _clearance_times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"clearance_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("clearance_times")]
        public int clearance_times
        {
            get { return _clearance_times; }
            set { _clearance_times = value; }
        }
        private int _best_star;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"best_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("best_star")]
        public int best_star
        {
            get { return _best_star; }
            set { _best_star = value; }
        }
        private int _fastest_time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"fastest_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("fastest_time")]
        public int fastest_time
        {
            get { return _fastest_time; }
            set { _fastest_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a chest id with one region-level state and an ordered list of road-level states, each
    /// of which is a signed ZigZag int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgChestRecord")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgChestRecord")]
    public class PBMsgChestRecord : global::ProtoBuf.IExtensible
    {
        public PBMsgChestRecord() { }

        private uint _chest_sheet_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chest_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("chest_sheet_id")]
        public uint chest_sheet_id
        {
            get { return _chest_sheet_id; }
            set { _chest_sheet_id = value; }
        }
        private int _region_chest_state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"region_chest_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("region_chest_state")]
        public int region_chest_state
        {
            get { return _region_chest_state; }
            set { _region_chest_state = value; }
        }
        /// <summary>
        /// The repeated ints are not marked packed, so each element gets its own field-3 tag. Under
        /// ZigZag, [-1, 2] is written as tag,1 then tag,4. Decoding keeps the entries in the order
        /// they were written.
        /// </summary>
        private global::System.Collections.Generic.List<int> _road_chest_state_list = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"road_chest_state_list", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlElement("road_chest_state_list", Order = 3)]
        public global::System.Collections.Generic.List<int> road_chest_state_list
        {
            get { return _road_chest_state_list; }
            set { _road_chest_state_list = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Names the target by an unsigned id and carries an optional flag. Both fields are omitted
    /// when left at 0 and false, so an instance with both at their defaults serializes to nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonEnterRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonEnterRequest")]
    public class PBMsgDungeonEnterRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonEnterRequest() {}
        
        private uint _sheed_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sheed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheed_id")]
        public uint sheed_id
        {
            get { return _sheed_id; }
            set { _sheed_id = value; }
        }
        private bool _is_force;
        /// <summary>
        /// A bool travels as a 0/1 varint. false matches the default and is omitted, so a receiver
        /// cannot tell an unset flag from an explicit false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="is_force", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        [global::System.Xml.Serialization.XmlAttribute("is_force")]
        public bool is_force
        {
            get { return _is_force; }
            set { _is_force = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Echoes an id back alongside a result code and an optional nested parameter message, each
    /// under its own field number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonEnterResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonEnterResponse")]
    public class PBMsgDungeonEnterResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonEnterResponse() {}
        
        /// <summary>
        /// A ret_code of 0 is not transmitted, and an absent field decodes to 0. ZigZag keeps
        /// negative codes down to a few bytes.
        /// </summary>
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private uint _sheed_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sheed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheed_id")]
        public uint sheed_id
        {
            get { return _sheed_id; }
            set { _sheed_id = value; }
        }
        /// <summary>
        /// The nested message under field 3 stays null when the sender omits it, so readers must
        /// check for null before using it. A null value writes nothing.
        /// </summary>
        private PBParam _code_param = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="code_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("code_param", Order = 3)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBParam code_param
        {
            get { return _code_param; }
            set { _code_param = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so an instance serializes to zero bytes unless it holds extension data
    /// captured from an earlier decode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonLeaveRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonLeaveRequest")]
    public class PBMsgDungeonLeaveRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonLeaveRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only a ZigZag result code. When that code is 0, the message encodes to zero bytes,
    /// just like the empty request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonLeaveResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonLeaveResponse")]
    public class PBMsgDungeonLeaveResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonLeaveResponse() {}
        
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Like the leave request, it has no fields of its own, so only the message's framing and type,
    /// handled by the caller, identify it on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonStartRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonStartRequest")]
    public class PBMsgDungeonStartRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonStartRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only a ZigZag ret_code, with the same omit-on-zero behaviour as the other responses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonStartResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonStartResponse")]
    public class PBMsgDungeonStartResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonStartResponse() {}
        
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries no parameters, so the request is empty apart from any preserved extension fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonListRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonListRequest")]
    public class PBMsgDungeonListRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonListRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Returns a result code plus two independent collections. Nothing in this type links a
    /// PBMsgChestRecord to a PBMsgDungeonRecord beyond the ids each one carries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgDungeonListResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgDungeonListResponse")]
    public class PBMsgDungeonListResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgDungeonListResponse() { }

        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Each record is written as a separate length-delimited field-2 entry, and an empty list
        /// writes nothing. In XML, the Order values 2 and 3 on the two lists fix the order of their
        /// elements, after the ret_code attribute.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDungeonRecord> _dungeon_records = new global::System.Collections.Generic.List<PBMsgDungeonRecord>();
        [global::ProtoBuf.ProtoMember(2, Name = @"dungeon_records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("dungeon_records", Order = 2)]
        public global::System.Collections.Generic.List<PBMsgDungeonRecord> dungeon_records
        {
            get { return _dungeon_records; }
            set { _dungeon_records = value; }
        }
        /// <summary>
        /// Chest records travel under field 3, independent of field 2. A decoder may therefore see
        /// one list filled and the other empty, and both start as empty lists rather than null.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgChestRecord> _dungeon_chests = new global::System.Collections.Generic.List<PBMsgChestRecord>();
        [global::ProtoBuf.ProtoMember(3, Name = @"dungeon_chests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("dungeon_chests", Order = 3)]
        public global::System.Collections.Generic.List<PBMsgChestRecord> dungeon_chests
        {
            get { return _dungeon_chests; }
            set { _dungeon_chests = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
#pragma warning restore CS1591, CS0612, CS3021
