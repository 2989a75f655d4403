/*
 * Defines the messages for role data and administrative actions, each as a class that protobuf-net
 * and XmlSerializer can both read and write. Every class follows one pattern. A private backing
 * field sits behind a plain property, which carries a protobuf tag, a wire format, an XML
 * attribute name and a default value. The class also holds an extension store for fields that have
 * no matching member. No member validates or links its values, so any rule between fields is left
 * to the code that fills or reads these objects. Tag numbers, contract names and XML names form
 * the wire contract, and changing any of them breaks exchange with peers built from the old
 * definitions.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using ProtoBuf;

namespace ZentaRix
{
    /// <summary>
    /// Snapshot of one role's data with 21 optional properties. They use tags 1 to 16 and then 19
    /// to 23. The ProtoContract and XmlType names both match the class name, so renaming the class
    /// in code does not change what goes on the wire or into XML.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBRoleInfoSync")]
    [XmlType(TypeName = "PBRoleInfoSync")]
    public class PBRoleInfoSync : IExtensible
    {
        /// <summary>
        /// With DataFormat.TwosComplement an unsigned value is written as a plain base-128 varint.
        /// For example, role_id 300 becomes the two bytes 0xAC 0x02, while 0 equals the
        /// DefaultValue and is not written at all.
        /// </summary>
        private uint _role_id;
        /// <summary>
        /// The order of the attributes on a member has no effect; only the tag number, data format
        /// and names given in them matter.
        /// </summary>
        [XmlAttribute("role_id")]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// A ulong field, unlike the uint role_id, can hold values up to 2^64-1, and its varint
        /// grows to as many as ten bytes for the largest values.
        /// </summary>
        private ulong _char_id;
        [ProtoMember(2, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        /// <summary>
        /// The field starts as string.Empty to match DefaultValue(""), so a new instance writes
        /// nothing for name. Reading a message that lacks tag 3 leaves it as "" rather than null.
        /// </summary>
        private string _name = string.Empty;
        [XmlAttribute("name")]
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private uint _camp_id;
        [ProtoMember(4, IsRequired = false, Name = @"camp_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("camp_id")]
        public uint camp_id
        {
            get { return _camp_id; }
            set { _camp_id = value; }
        }
        /// <summary>
        /// role, camp_id and gender are plain uints with no range check here, so any value a sender
        /// puts in arrives unchanged.
        /// </summary>
        private uint _role;
        [ProtoMember(5, IsRequired = false, Name = @"role", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role")]
        public uint role
        {
            get { return _role; }
            set { _role = value; }
        }
        private uint _gender;
        [XmlAttribute("gender")]
        [ProtoMember(6, IsRequired = false, Name = @"gender", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        /// <summary>
        /// ZigZag maps signed values so that small magnitudes stay short: -1 becomes 1, 1 becomes 2
        /// and 3 becomes 6, each one byte. Under TwosComplement a negative int would take ten
        /// bytes. Switching the format would make old and new peers decode each other's values
        /// wrongly.
        /// </summary>
        private int _level;
        [ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// exp uses the 64-bit ZigZag form, so -2 goes on the wire as 3 and large positive totals
        /// still fit in a long without overflow on either side.
        /// </summary>
        private long _exp;
        [DefaultValue(default(long))]
        [XmlAttribute("exp")]
        [ProtoMember(8, IsRequired = false, Name = @"exp", DataFormat = DataFormat.ZigZag)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// battle_score, pvp_score, kills and vip_level (tags 9 to 12) share level's signed ZigZag
        /// encoding, so negative values survive a round trip as cheaply as positive ones.
        /// </summary>
        private int _battle_score;
        [XmlAttribute("battle_score")]
        [ProtoMember(9, IsRequired = false, Name = @"battle_score", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        public int battle_score
        {
            get { return _battle_score; }
            set { _battle_score = value; }
        }
        private int _pvp_score;
        [XmlAttribute("pvp_score")]
        [ProtoMember(10, IsRequired = false, Name = @"pvp_score", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        public int pvp_score
        {
            get { return _pvp_score; }
            set { _pvp_score = value; }
        }
        private int _kills;
        [ProtoMember(11, IsRequired = false, Name = @"kills", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("kills")]
        public int kills
        {
            get { return _kills; }
            set { _kills = value; }
        }
        private int _vip_level;
        [ProtoMember(12, IsRequired = false, Name = @"vip_level", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("vip_level")]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        /// <summary>
        /// vpa, vpb and vpc are three ulongs on tags 13 to 15 with identical encoding. Swapping
        /// their tag numbers would silently exchange their values between peers.
        /// </summary>
        private ulong _vpa;
        [DefaultValue(default(ulong))]
        [XmlAttribute("vpa")]
        [ProtoMember(13, IsRequired = false, Name = @"vpa", DataFormat = DataFormat.TwosComplement)]
        public ulong vpa
        {
            get { return _vpa; }
            set { _vpa = value; }
        }
        private ulong _vpb;
        [XmlAttribute("vpb")]
        [ProtoMember(14, IsRequired = false, Name = @"vpb", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong vpb
        {
            get { return _vpb; }
            set { _vpb = value; }
        }
        private ulong _vpc;
        [ProtoMember(15, IsRequired = false, Name = @"vpc", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("vpc")]
        public ulong vpc
        {
            get { return _vpc; }
            set { _vpc = value; }
        }
        /// <summary>
        /// sheet_id is the last member before the gap in tag numbers: the next member uses 19.
        /// </summary>
        private uint _sheet_id;
        [DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        [ProtoMember(16, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        /// <summary>
        /// Tag numbers jump from 16 to 19. A value that arrives under tag 17 or 18 matches no
        /// member and goes into the extension store instead of being dropped.
        /// </summary>
        private ulong _guild_id;
        [XmlAttribute("guild_id")]
        [ProtoMember(19, IsRequired = false, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        /// <summary>
        /// guild_name and guild_id are set separately, and nothing here keeps the name in line with
        /// the id.
        /// </summary>
        private string _guild_name = string.Empty;
        [ProtoMember(20, IsRequired = false, Name = @"guild_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("guild_name")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        private string _head_icon = string.Empty;
        [DefaultValue("")]
        [XmlAttribute("head_icon")]
        [ProtoMember(21, IsRequired = false, Name = @"head_icon", DataFormat = DataFormat.Default)]
        public string head_icon
        {
            get { return _head_icon; }
            set { _head_icon = value; }
        }
        /// <summary>
        /// dungeon_id and map_id are separate ulongs, and both being 0 simply means neither is
        /// written.
        /// </summary>
        private ulong _dungeon_id;
        [XmlAttribute("dungeon_id")]
        [ProtoMember(22, IsRequired = false, Name = @"dungeon_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong dungeon_id
        {
            get { return _dungeon_id; }
            set { _dungeon_id = value; }
        }
        private ulong _map_id;
        [DefaultValue(default(ulong))]
        [XmlAttribute("map_id")]
        [ProtoMember(23, IsRequired = false, Name = @"map_id", DataFormat = DataFormat.TwosComplement)]
        public ulong map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }
        /// <summary>
        /// Null until protobuf-net needs to keep unknown fields. It then holds their raw data, so
        /// re-serializing an object read from a newer sender writes those fields back out.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit implementation, so it is reachable only through IExtensible. protobuf-net
        /// passes createIfMissing true when it has unknown data to store, which creates the store
        /// on first use; with false it returns the current field, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single-field message keyed by role_id on tag 1. Because 0 equals the default and is not
    /// written, a role_id of 0 produces an empty message, and the receiver cannot tell zero from
    /// absent.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBRoleLeaveEGS")]
    [XmlType(TypeName = "PBRoleLeaveEGS")]
    public class PBRoleLeaveEGS : IExtensible
    {
        private uint _role_id;
        [XmlAttribute("role_id")]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape and tag as PBRoleLeaveEGS. protobuf carries no type name, so the same role_id
    /// gives identical bytes, and the receiver must know from context which class to decode into.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBRoleDelete")]
    [XmlType(TypeName = "PBRoleDelete")]
    public class PBRoleDelete : IExtensible
    {
        private uint _role_id;
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Another message with role_id alone on tag 1, so its encoded bytes are interchangeable with
    /// the other role_id-only messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMKickRole")]
    [XmlType(TypeName = "PBGMKickRole")]
    public class PBGMKickRole : IExtensible
    {
        private uint _role_id;
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// content uses DataFormat.Default, which for a string means UTF-8 bytes behind a length
    /// prefix. An empty string is not written because it equals the default.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMAnnouce")]
    [XmlType(TypeName = "PBGMAnnouce")]
    public class PBGMAnnouce : IExtensible
    {
        private string _content = string.Empty;
        [ProtoMember(1, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("content")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Keyed by user_id rather than role_id, although both are uint on tag 1 and encode the same
    /// way.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMMoveRole")]
    [XmlType(TypeName = "PBGMMoveRole")]
    public class PBGMMoveRole : IExtensible
    {
        private uint _user_id;
        [ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("user_id")]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries role_id, channel and period on tags 1 to 3. Each is an independent uint, and no
    /// member checks that they make sense together.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMShutUp")]
    [XmlType(TypeName = "PBGMShutUp")]
    public class PBGMShutUp : IExtensible
    {
        private uint _role_id;
        [XmlAttribute("role_id")]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private uint _channel;
        [DefaultValue(default(uint))]
        [XmlAttribute("channel")]
        [ProtoMember(2, IsRequired = false, Name = @"channel", DataFormat = DataFormat.TwosComplement)]
        public uint channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// period is unsigned, so it cannot be negative, and a period of 0 is the default and not
        /// written. A receiver therefore sees 0 whether the sender set it or not.
        /// </summary>
        private uint _period;
        [XmlAttribute("period")]
        [ProtoMember(3, IsRequired = false, Name = @"period", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint period
        {
            get { return _period; }
            set { _period = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only role_id, with no channel or period, so it carries no way to name a single
    /// channel.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMCancelShutUp")]
    [XmlType(TypeName = "PBGMCancelShutUp")]
    public class PBGMCancelShutUp : IExtensible
    {
        private uint _role_id;
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses ulong ids for iu_id, from_role and to_role on tags 1 to 3, while most other messages
    /// here use uint role ids.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMTransferGroup")]
    [XmlType(TypeName = "PBGMTransferGroup")]
    public class PBGMTransferGroup : IExtensible
    {
        private ulong _iu_id;
        [DefaultValue(default(ulong))]
        [ProtoMember(1, IsRequired = false, Name = @"iu_id", DataFormat = DataFormat.TwosComplement)]
        [XmlAttribute("iu_id")]
        public ulong iu_id
        {
            get { return _iu_id; }
            set { _iu_id = value; }
        }
        /// <summary>
        /// from_role and to_role are not compared with each other, so a message with equal values
        /// is accepted as it stands.
        /// </summary>
        private ulong _from_role;
        [XmlAttribute("from_role")]
        [ProtoMember(2, IsRequired = false, Name = @"from_role", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong from_role
        {
            get { return _from_role; }
            set { _from_role = value; }
        }
        private ulong _to_role;
        [DefaultValue(default(ulong))]
        [XmlAttribute("to_role")]
        [ProtoMember(3, IsRequired = false, Name = @"to_role", DataFormat = DataFormat.TwosComplement)]
        public ulong to_role
        {
            get { return _to_role; }
            set { _to_role = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// iu_id alone on tag 1, encoded like PBGMTransferGroup's first field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMDeleteGroup")]
    [XmlType(TypeName = "PBGMDeleteGroup")]
    public class PBGMDeleteGroup : IExtensible
    {
        private ulong _iu_id;
        [XmlAttribute("iu_id")]
        [ProtoMember(1, IsRequired = false, Name = @"iu_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong iu_id
        {
            get { return _iu_id; }
            set { _iu_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines user_id, role_id and role_name on tags 1 to 3, so both ids and the new text travel
    /// in one message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMRenameRole")]
    [XmlType(TypeName = "PBGMRenameRole")]
    public class PBGMRenameRole : IExtensible
    {
        private uint _user_id;
        [XmlAttribute("user_id")]
        [ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private uint _role_id;
        [ProtoMember(2, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// An empty role_name is not written and reads back as "". No length or character check
        /// happens here.
        /// </summary>
        private string _role_name = string.Empty;
        [XmlAttribute("role_name")]
        [ProtoMember(3, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Another single-field message keyed by a ulong iu_id on tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMRecoverPet")]
    [XmlType(TypeName = "PBGMRecoverPet")]
    public class PBGMRecoverPet : IExtensible
    {
        private ulong _iu_id;
        [ProtoMember(1, IsRequired = false, Name = @"iu_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        [XmlAttribute("iu_id")]
        public ulong iu_id
        {
            get { return _iu_id; }
            set { _iu_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Six optional fields on tags 1 to 6: four strings, the role_id and a uint type. Any field
    /// left at its default is left off the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMSendMail")]
    [XmlType(TypeName = "PBGMSendMail")]
    public class PBGMSendMail : IExtensible
    {
        private uint _role_id;
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private string _title = string.Empty;
        [XmlAttribute("title")]
        [ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _body = string.Empty;
        [DefaultValue("")]
        [XmlAttribute("body")]
        [ProtoMember(3, IsRequired = false, Name = @"body", DataFormat = DataFormat.Default)]
        public string body
        {
            get { return _body; }
            set { _body = value; }
        }
        /// <summary>
        /// item_info is free text, and this class puts no structure on it. Any format must be
        /// agreed between sender and receiver.
        /// </summary>
        private string _item_info = string.Empty;
        [XmlAttribute("item_info")]
        [ProtoMember(4, IsRequired = false, Name = @"item_info", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string item_info
        {
            get { return _item_info; }
            set { _item_info = value; }
        }
        /// <summary>
        /// type is an unchecked uint, and 0 is indistinguishable from unset on the wire.
        /// </summary>
        private uint _type;
        [ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("type")]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _sender_name = string.Empty;
        [XmlAttribute("sender_name")]
        [ProtoMember(6, IsRequired = false, Name = @"sender_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sender_name
        {
            get { return _sender_name; }
            set { _sender_name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The contract and XML names use the exact spelling "PBGmRecoverRole". Peers match on these
    /// strings, so renaming the class must keep them unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGmRecoverRole")]
    [XmlType(TypeName = "PBGmRecoverRole")]
    public class PBGmRecoverRole : IExtensible
    {
        private uint _user_id;
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [XmlAttribute("user_id")]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private uint _role_id;
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// game_id travels as a third uint on tag 3 next to user_id and role_id, with no link
        /// between them checked here.
        /// </summary>
        private uint _game_id;
        [ProtoMember(3, IsRequired = false, Name = @"game_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("game_id")]
        public uint game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// item_id is a string while item_num is a uint, so an item is named as text and counted as an
    /// unsigned number. A count of 0 is not written.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMClearItem")]
    [XmlType(TypeName = "PBGMClearItem")]
    public class PBGMClearItem : IExtensible
    {
        private uint _user_id;
        [ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("user_id")]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private uint _role_id;
        [XmlAttribute("role_id")]
        [ProtoMember(2, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private string _item_id = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("item_id")]
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private uint _item_num;
        [DefaultValue(default(uint))]
        [XmlAttribute("item_num")]
        [ProtoMember(4, IsRequired = false, Name = @"item_num", DataFormat = DataFormat.TwosComplement)]
        public uint item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a single command string on tag 1. Nothing here parses or limits its contents.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGMCommand")]
    [XmlType(TypeName = "PBGMCommand")]
    public class PBGMCommand : IExtensible
    {
        private string _command = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"command", DataFormat = DataFormat.Default)]
        [XmlAttribute("command")]
        public string command
        {
            get { return _command; }
            set { _command = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
