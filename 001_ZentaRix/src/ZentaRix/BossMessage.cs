/*
 * Protocol Buffers message contracts for world boss, link dungeon and kill-streak messages.
 * protobuf-net reads them through the ProtoContract and ProtoMember tags, and XmlSerializer reads
 * them through the Xml attributes. The classes hold only data: each property wraps a private
 * field. PBMsgWorldBossResultNotice nests PBMsgWorldBossResultItem values, two as single fields
 * and one as a list. Every class keeps an extension object, so fields it does not declare survive
 * a decode and re-encode. The ProtoMember numbers, not the property names, identify fields on the
 * wire, so changing a number breaks compatibility with peers that still use the old one.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ZentaRix
{
    /// <summary>
    /// Result message holding a type code, up to two single items and any number of further items;
    /// the two single items stay null when they are not sent.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgWorldBossResultNotice"), ProtoContract(Name = @"PBMsgWorldBossResultNotice")]
    public class PBMsgWorldBossResultNotice : IExtensible
    {
        /// <summary>
        /// Signed and written with ZigZag, so a small negative such as -1 costs one byte instead of
        /// the ten a plain varint needs; zero equals the DefaultValue and is left off the wire.
        /// </summary>
        private int _result_ty;
        private PBMsgWorldBossResultItem _result_mine;
        private PBMsgWorldBossResultItem _result_luck;
        /// <summary>
        /// Starts empty rather than null, so callers can add to it without a null check;
        /// protobuf-net appends decoded items to the list it finds here.
        /// </summary>
        private List<PBMsgWorldBossResultItem> _result_item = new List<PBMsgWorldBossResultItem>();
        [DefaultValue(default(int))]
        [XmlAttribute("result_ty")]
        [ProtoMember(1, IsRequired = false, Name = @"result_ty", DataFormat = DataFormat.ZigZag)]
        public int result_ty
        {
            get { return _result_ty; }
            set { _result_ty = value; }
        }
        [DefaultValue(null)]
        [XmlElement("result_mine", Order = 2)]
        [ProtoMember(2, IsRequired = false, Name = @"result_mine", DataFormat = DataFormat.Default)]
        public PBMsgWorldBossResultItem result_mine
        {
            get { return _result_mine; }
            set { _result_mine = value; }
        }
        [DefaultValue(null)]
        [XmlElement("result_luck", Order = 3)]
        [ProtoMember(3, IsRequired = false, Name = @"result_luck", DataFormat = DataFormat.Default)]
        public PBMsgWorldBossResultItem result_luck
        {
            get { return _result_luck; }
            set { _result_luck = value; }
        }
        /// <summary>
        /// Repeated field written as one tag-4 entry per item; it has no DefaultValue because an
        /// empty list writes nothing at all.
        /// </summary>
        [XmlElement("result_item", Order = 4)]
        [ProtoMember(4, Name = @"result_item", DataFormat = DataFormat.Default)]
        public List<PBMsgWorldBossResultItem> result_item
        {
            get { return _result_item; }
            set { _result_item = value; }
        }
        /// <summary>
        /// Holds fields read from the wire that this class does not declare; GetExtensionObject
        /// creates it only when createIfMissing is true, and otherwise it may return null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries no fields, so its encoded body is empty and the message type alone is the content.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgWorldBossEnterRequest"), ProtoContract(Name = @"PBMsgWorldBossEnterRequest")]
    public class PBMsgWorldBossEnterRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBMsgWorldBossEnterResponse"), ProtoContract(Name = @"PBMsgWorldBossEnterResponse")]
    public class PBMsgWorldBossEnterResponse : IExtensible
    {
        /// <summary>
        /// Zero matches the DefaultValue and is not written, so a reply carrying 0 decodes the same
        /// as a reply without the field.
        /// </summary>
        private int _ret_code;
        [DefaultValue(default(int))]
        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBMsgWorldBossOpenNotice"), ProtoContract(Name = @"PBMsgWorldBossOpenNotice")]
    public class PBMsgWorldBossOpenNotice : IExtensible
    {
        private int _dungeon_sheet;
        [ProtoMember(1, IsRequired = false, Name = @"dungeon_sheet", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("dungeon_sheet")]
        public int dungeon_sheet
        {
            get { return _dungeon_sheet; }
            set { _dungeon_sheet = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBMsgEnterLinkDungeonRequest"), ProtoContract(Name = @"PBMsgEnterLinkDungeonRequest")]
    public class PBMsgEnterLinkDungeonRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Both fields are optional; false and 0 are their defaults and are left off the wire, so an
    /// all-default notice encodes to nothing.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBMsgLinkDegoenResultNotice"), ProtoContract(Name = @"PBMsgLinkDegoenResultNotice")]
    public class PBMsgLinkDegoenResultNotice : IExtensible
    {
        private bool _is_three;
        private int _timeount;
        [ProtoMember(1, IsRequired = false, Name = @"is_three", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        [XmlAttribute("is_three")]
        public bool is_three
        {
            get { return _is_three; }
            set { _is_three = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"timeount", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("timeount")]
        public int timeount
        {
            get { return _timeount; }
            set { _timeount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBMsgDungeonContinueKillNotice"), ProtoContract(Name = @"PBMsgDungeonContinueKillNotice")]
    public class PBMsgDungeonContinueKillNotice : IExtensible
    {
        private int _continue_skill_num;
        [DefaultValue(default(int))]
        [XmlAttribute("continue_skill_num")]
        [ProtoMember(1, IsRequired = false, Name = @"continue_skill_num", DataFormat = DataFormat.ZigZag)]
        public int continue_skill_num
        {
            get { return _continue_skill_num; }
            set { _continue_skill_num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
