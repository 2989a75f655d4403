/*
 * Defines twelve data contracts for per-day activity settings. Each contract can be carried as a
 * protobuf-net message or written by XmlSerializer. Every class has the same shape: an int day at
 * tag 1, an int id at tag 2, one or two int targets, and then an optional rewardList holding a
 * nested PBMsgNewserverItemList. There is no logic beyond plain property accessors. The
 * serializers find each member through its attributes, so tag numbers and XML names are the real
 * contract. Each class also keeps any fields it does not recognise, so they survive being read and
 * written again.
 */
using System;
using ProtoBuf;
namespace ZentaRix
{
    /// <summary>
    /// 装备属性活动配置（除去通用条件）
    /// </summary>
    [ProtoContract(Name = @"PBMsgNewserverActivityEquipVita")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityEquipVita")]
    public partial class PBMsgNewserverActivityEquipVita : IExtensible
    {

        /// <summary>
        /// Backing field for the day property. It starts at 0, which is also the value a reader
        /// sees when the day field is missing from the input.
        /// </summary>
        private int _day;
        /// <summary>
        /// Tag 1 uses ZigZag, which maps n to (n &lt;&lt; 1) ^ (n &gt;&gt; 31) before the varint
        /// step. For example, 3 becomes 6 and -3 becomes 5, so each takes one byte, while a plain
        /// varint -3 would take ten. In exchange, 64 becomes 128 and needs two bytes instead of
        /// one. IsRequired = false means input without this field still parses.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            // The setter accepts any int, negative values included. Because DefaultValue is 0, a
            // day of 0 is left out of both protobuf and XML output, so 0 cannot be told apart from
            // "not set".
            set { _day = value; }
        }
        private int _id;
        /// <summary>
        /// The id uses tag 2. The binary form carries only this number, not the name, so changing
        /// the tag breaks data already written with the old number.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Backing field for the third setting of this contract, carried on tag 3.
        /// </summary>
        private int _equipnum;
        /// <summary>
        /// ZigZag on tag 3 keeps small values, positive or negative, to one byte. A value of 0 is
        /// skipped on write for the same DefaultValue reason as day.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"equipnum", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("equipnum")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int equipnum
        {
            get { return _equipnum; }
            set { _equipnum = value; }
        }
        private int _vita;
        /// <summary>
        /// Tag 4 is the second numeric setting here. The value is written as an XML attribute named
        /// vita, so renaming it changes the XML shape but not the binary shape.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"vita", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("vita")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int vita
        {
            get { return _vita; }
            set { _vita = value; }
        }
        /// <summary>
        /// Null by default. DefaultValue(null) lets both serializers skip the element, so a reader
        /// gets null back and must check before using the list.
        /// </summary>
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// DataFormat.Default on a class-typed member writes the nested list as a length-prefixed
        /// embedded message on tag 5. It is an XML element rather than an attribute because a
        /// complex object cannot be an attribute value.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare, which protobuf-net stores here
        /// while reading. Writing the object again puts them back, so data from a newer schema is
        /// not lost.
        /// </summary>
        IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this during read and write. With createIfMissing true, the helper
        /// creates and stores an extension object in the field the first time; with false it leaves
        /// the field as it is.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityEquipAttr")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityEquipAttr")]
    public partial class PBMsgNewserverActivityEquipAttr : IExtensible
    {

        /// <summary>
        /// Same tag layout and wire types as the contract above, only with a different member on
        /// tag 4. Since protobuf data names no fields, bytes written from one of these two classes
        /// read into the other without error, with the tag 4 value landing in the other member.
        /// </summary>
        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _equipnum;
        /// <summary>
        /// Tag 3 again holds an equipment count-style setting. It is ZigZag-encoded and omitted
        /// when 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"equipnum", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("equipnum")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int equipnum
        {
            get { return _equipnum; }
            set { _equipnum = value; }
        }
        private int _attrnum;
        /// <summary>
        /// Tag 4 holds attrnum. Negative values are accepted and encode compactly because of
        /// ZigZag.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"attrnum", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("attrnum")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int attrnum
        {
            get { return _attrnum; }
            set { _attrnum = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// The order of attributes on a member has no effect; the tag number and the XML Order
        /// value decide placement.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 5)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// Same unknown-field keeper as in the other contracts. Each instance has its own store, so
        /// copying properties into a new object does not carry the unknown fields along.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 装备宝石活动配置（除去通用条件）
    /// </summary>
    [ProtoContract(Name = @"PBMsgNewserverActivityGems")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityGems")]
    public partial class PBMsgNewserverActivityGems : IExtensible
    {

        /// <summary>
        /// This contract has only one numeric setting, so rewardList moves down to tag 4 instead of
        /// 5. Tag numbers are therefore not shared across the classes in this file.
        /// </summary>
        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _slotnum;
        /// <summary>
        /// slotnum on tag 3 follows the same ZigZag encoding and zero-omission rules as the other
        /// int members.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"slotnum", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("slotnum")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int slotnum
        {
            get { return _slotnum; }
            set { _slotnum = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// Tag 4 and Order = 4 are used here because there are only three scalar fields before it.
        /// A reader expecting the list on tag 5 would treat tag 4 as a plain scalar or as unknown
        /// data.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// Unknown fields read into this contract are stored through this call and written out
        /// again on the next serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityPetskill")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityPetskill")]
    public partial class PBMsgNewserverActivityPetskill : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _skillnum;
        /// <summary>
        /// skillnum sits on tag 3. Its value 0 is indistinguishable from a missing field.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"skillnum", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("skillnum")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int skillnum
        {
            get { return _skillnum; }
            set { _skillnum = value; }
        }
        private int _level;
        /// <summary>
        /// In this contract level is on tag 4. In the next contract level is on tag 3, so members
        /// with the same name do not share a tag number between classes.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("level")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// The reward list is on tag 5 because this contract carries two scalar settings. It stays
        /// null unless the input supplies it or a caller assigns it.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityLevel")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityLevel")]
    public partial class PBMsgNewserverActivityLevel : IExtensible
    {

        /// <summary>
        /// The simplest layout: day, id, one int threshold, and a reward list on tag 4.
        /// </summary>
        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _level;
        /// <summary>
        /// A single level threshold on tag 3. ZigZag keeps values up to 63 and down to -64 within
        /// one byte.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("level")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        [ProtoMember(4, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// protobuf-net reaches this through the IExtensible interface only, since the method is
        /// implemented explicitly and is not visible on the class itself.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityBattlescore")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityBattlescore")]
    public partial class PBMsgNewserverActivityBattlescore : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _battlescore;
        /// <summary>
        /// battlescore is a 32-bit int capped at 2,147,483,647. Under ZigZag, that maximum becomes
        /// 4,294,967,294 and needs five varint bytes, while a score such as 1000 becomes 2000 and
        /// needs two.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"battlescore", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("battlescore")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battlescore
        {
            get { return _battlescore; }
            set { _battlescore = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// Tag 4 carries the nested reward list for this single-threshold contract. Absent input
        /// leaves it null.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityEquipEnchance")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityEquipEnchance")]
    public partial class PBMsgNewserverActivityEquipEnchance : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _equipnum;
        /// <summary>
        /// equipnum on tag 3 has the same tag and wire type as the equipment contracts above, so
        /// the values move between those classes unchanged on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"equipnum", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("equipnum")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int equipnum
        {
            get { return _equipnum; }
            set { _equipnum = value; }
        }
        private int _enchance;
        /// <summary>
        /// enchance holds the second numeric setting on tag 4. Both it and equipnum are omitted
        /// from output when 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"enchance", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("enchance")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int enchance
        {
            get { return _enchance; }
            set { _enchance = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// Reward list on tag 5 with Order = 5. The XML Order keeps this element's position fixed
        /// relative to any other elements of the type.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// Same unknown-field preservation as the other contracts. A null store simply means no
        /// unknown data was read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityYuanshen")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityYuanshen")]
    public partial class PBMsgNewserverActivityYuanshen : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _level;
        /// <summary>
        /// A single level setting on tag 3, laid out like the plain level contract, so data from
        /// either reads into the other.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("level")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// Tag 4 holds the reward list. Callers building this object must assign it explicitly,
        /// because the field initializer leaves it null.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// Extension storage for this contract is created on demand and kept for the life of the
        /// instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewservreActivityPetQuality")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewservreActivityPetQuality")]
    public partial class PBMsgNewservreActivityPetQuality : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _pet_num;
        /// <summary>
        /// The underscore names are what appear in the XML attributes and the protobuf member
        /// names. The binary form uses only tag 3.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"pet_num", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("pet_num")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int pet_num
        {
            get { return _pet_num; }
            set { _pet_num = value; }
        }
        private int _pet_quality;
        /// <summary>
        /// pet_quality on tag 4 is ZigZag-encoded. A quality of 0 is never written, so readers see
        /// it only as the default.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"pet_quality", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("pet_quality")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int pet_quality
        {
            get { return _pet_quality; }
            set { _pet_quality = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// Tag 5 reward list for this two-setting contract. Null means no rewards were supplied.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// Unknown tags in pet-quality data are kept here and written back on serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityLearnGuildSkill")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityLearnGuildSkill")]
    public partial class PBMsgNewserverActivityLearnGuildSkill : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _learn_num;
        /// <summary>
        /// learn_num is the only setting in this contract, on tag 3. Anything from int.MinValue to
        /// int.MaxValue is accepted by the setter.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"learn_num", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("learn_num")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int learn_num
        {
            get { return _learn_num; }
            set { _learn_num = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// Tag 4 reward list, since only one scalar setting precedes it.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// Unknown-field store for this contract. The false path of GetExtensionObject does not
        /// allocate one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityGuildSkillLevel")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityGuildSkillLevel")]
    public partial class PBMsgNewserverActivityGuildSkillLevel : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _skill_num;
        /// <summary>
        /// skill_num on tag 3 and skill_level on tag 4 together make up the two-part threshold of
        /// this contract.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"skill_num", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("skill_num")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int skill_num
        {
            get { return _skill_num; }
            set { _skill_num = value; }
        }
        private int _skill_level;
        /// <summary>
        /// skill_level uses ZigZag. A level of 0 is dropped from both XML and protobuf output
        /// because of the DefaultValue.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"skill_level", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("skill_level")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int skill_level
        {
            get { return _skill_level; }
            set { _skill_level = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// The nested reward list goes on tag 5, after the two scalar settings.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// Keeps unknown guild-skill fields so that reading and then writing an instance does not
        /// drop them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"PBMsgNewserverActivityHonor")]
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgNewserverActivityHonor")]
    public partial class PBMsgNewserverActivityHonor : IExtensible
    {

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("day")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _honor;
        /// <summary>
        /// honor is the single threshold here, on tag 3. Large positive totals cost up to five
        /// bytes after ZigZag doubling.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"honor", DataFormat = DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttributeAttribute("honor")]
        [System.ComponentModel.DefaultValue(default(int))]
        public int honor
        {
            get { return _honor; }
            set { _honor = value; }
        }
        private PBMsgNewserverItemList _rewardList = null;
        /// <summary>
        /// Tag 4 reward list for the last single-threshold contract. Callers must handle null when
        /// it is missing from the input.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [System.Xml.Serialization.XmlElementAttribute("rewardList", Order = 4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension extensionObject;
        /// <summary>
        /// As in every contract in this file, the explicit implementation hands the stored field to
        /// the protobuf-net helper by reference, so a newly created extension stays on this
        /// instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
