/*
 * Holds one character's stat snapshot as a message that can be written both by protobuf-net and by
 * XmlSerializer, with attributes on each member fixing its wire tag and its XML name. Five
 * repeated int lists take tags 1 to 5 and appear in XML as flat child elements. Sixty-four uint
 * values take tags 6 to 69 and appear as XML attributes; each defaults to 0 and is left out of
 * both outputs while it holds 0. Unknown protobuf tags are kept in an extension object, so a
 * message that is read and then written again keeps them. The class holds plain state with no
 * logic, so callers may set members in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
        /// <summary>
        /// The ProtoContract name and XmlType name are fixed strings equal to the class name, so
        /// the XML type name stays the same if the class is renamed. System.Serializable also lets
        /// runtime serializers copy the private fields directly.
        /// </summary>
        [System.Serializable, XmlType(TypeName = "PBMsgCharProperty"), ProtoContract(Name = @"PBMsgCharProperty")]
        public class PBMsgCharProperty : IExtensible
        {
            /// <summary>
            /// These are the backing stores for the sixty-four uint properties below, declared in
            /// the same order as their tags 6 to 69. Each starts at 0, the same value as the
            /// DefaultValue on its property, so a new instance and one read from an empty message
            /// hold the same values.
            /// </summary>
            private uint _Con;
            private uint _Wis;
            private uint _Str;
            private uint _Sta;
            private uint _Spr;
            private uint _MaxHP;
            private uint _MaxMP;
            private uint _MaxAP;
            private uint _PDefence;
            private uint _MDefence;
            private uint _PAttackMax;
            private uint _PAttackMin;
            private uint _MAttackMax;
            private uint _MAttackMin;
            private uint _PhyDodge;
            private uint _MagDodge;
            private uint _PhyAccurate;
            private uint _MagAccurate;
            private uint _PhyBonus;
            private uint _MagBonus;
            private uint _BreakValue;
            private uint _Parry;
            private uint _AtkIce;
            private uint _AtkPoison;
            private uint _AtkElectricity;
            private uint _AtkFire;
            private uint _AtkWind;
            private uint _AtkLight;
            private uint _AtkFancy;
            private uint _AtkSoil;
            private uint _ResistantIce;
            private uint _ResistantPoison;
            private uint _ResistantElect;
            private uint _ResistantFire;
            private uint _ResistantWind;
            private uint _ResistantSoil;
            private uint _HealInc;
            /// <summary>
            /// CurHP, CurMP and CurAP are stored apart from MaxHP, MaxMP and MaxAP, and no code
            /// here ties one to the other.
            /// </summary>
            private uint _CurHP;
            private uint _CurMP;
            private uint _CurAP;
            private uint _VertigoPro;
            private uint _ReduceVertigoPro;
            private uint _IgnoreReduceVertigoPro;
            private uint _ConfusionPro;
            private uint _ReduceConfusionPro;
            private uint _IgnoreReduceConfusionPro;
            private uint _SilentPro;
            private uint _ReduceSilentPro;
            private uint _IgnoreReduceSilentPro;
            private uint _FastenPro;
            private uint _ReduceFastenPro;
            private uint _IgnoreReduceFastenPro;
            private uint _AddVertigoTime;
            private uint _AddConfusionTime;
            private uint _AddFastenTime;
            private uint _AddSilentTime;
            private uint _ReduceVertigoTime;
            private uint _ReduceConfusionTime;
            private uint _ReduceFastenTime;
            private uint _ReduceSilentTime;
            private uint _IgnoreReduceVertigoTime;
            private uint _IgnoreReduceConfusionTime;
            private uint _IgnoreReduceFastenTime;
            private uint _IgnoreReduceSilentTime;

            /// <summary>
            /// Both serializers call this empty constructor to make an instance before filling it.
            /// The field initializers for the five lists run first, so reading a message adds items
            /// into empty lists rather than into null.
            /// </summary>
            public PBMsgCharProperty() {}

            /// <summary>
            /// Tag 1 is a repeated field with no IsPacked, so each element goes on the wire with
            /// its own key. TwosComplement makes each int a plain varint: 300 takes two bytes, but
            /// -1 takes ten, because a negative int is sign-extended to 64 bits before encoding.
            /// Reading into an instance that already holds items, as a protobuf-net merge does,
            /// appends to the list instead of replacing it.
            /// </summary>
            private List<int> _character_attribute = new List<int>();
            /// <summary>
            /// XmlElement on a list, with no XmlArray, writes one character_attribute element per
            /// item directly under the class element, without a wrapper. The Order values 1 to 5
            /// fix the order of these element runs among the five lists.
            /// </summary>
            [System.Xml.Serialization.XmlElement("character_attribute", Order = 1)]
            [ProtoMember(1, Name = @"character_attribute", DataFormat = DataFormat.TwosComplement)]
            public List<int> character_attribute
            {
                // The getter hands out the stored list itself, not a copy, so a caller that adds
                // to it changes this message in place.
                get { return _character_attribute; }
                // The setter keeps whatever reference it is given, including null, so the instance
                // and the caller then share one list.
                set { _character_attribute = value; }
            }

            /// <summary>
            /// Tag 2 follows the same rules as tag 1: an unpacked repeated int, with each element
            /// keyed on its own and the order kept as written.
            /// </summary>
            private List<int> _character_scores = new List<int>();
            [System.Xml.Serialization.XmlElement("character_scores", Order = 2)]
            [ProtoMember(2, Name = @"character_scores", DataFormat = DataFormat.TwosComplement)]
            public List<int> character_scores
            {
                // As with tag 1, the list is returned and stored by reference, so edits through
                // either side show up in the message.
                get { return _character_scores; }
                set { _character_scores = value; }
            }

            /// <summary>
            /// Tag 3 is another unpacked repeated int. Its XML elements come after those of tags 1
            /// and 2 because its Order is 3.
            /// </summary>
            private List<int> _character_battle_pro = new List<int>();
            [System.Xml.Serialization.XmlElement("character_battle_pro", Order = 3)]
            [ProtoMember(3, Name = @"character_battle_pro", DataFormat = DataFormat.TwosComplement)]
            public List<int> character_battle_pro
            {
                get { return _character_battle_pro; }
                set { _character_battle_pro = value; }
            }

            /// <summary>
            /// The Name in ProtoMember affects only text and schema output, never the binary
            /// encoding, which uses the tag number alone. The XmlElement string, however, is the
            /// actual XML element name, so it must keep this exact spelling for existing XML to
            /// still load.
            /// </summary>
            private List<int> _character_special_froce = new List<int>();
            [System.Xml.Serialization.XmlElement("character_special_froce", Order = 4)]
            [ProtoMember(4, Name = @"character_special_froce", DataFormat = DataFormat.TwosComplement)]
            public List<int> character_special_froce
            {
                get { return _character_special_froce; }
                set { _character_special_froce = value; }
            }

            /// <summary>
            /// Tag 5 is the last list. Its Order of 5 puts its elements after the other four lists
            /// in XML output.
            /// </summary>
            private List<int> _character_special_fend = new List<int>();
            [System.Xml.Serialization.XmlElement("character_special_fend", Order = 5)]
            [ProtoMember(5, Name = @"character_special_fend", DataFormat = DataFormat.TwosComplement)]
            public List<int> character_special_fend
            {
                get { return _character_special_fend; }
                set { _character_special_fend = value; }
            }

            /// <summary>
            /// Every uint member follows one pattern. DefaultValue 0 with IsRequired false means
            /// protobuf-net skips the field while it holds 0, and XmlSerializer leaves out the
            /// attribute. A reader therefore sees 0 whether the value was sent as 0 or not sent at
            /// all. TwosComplement on a uint gives a plain varint: 5 takes one byte, 1500 takes two
            /// and uint.MaxValue takes five.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("Con")]
            [ProtoMember(6, IsRequired = false, Name = @"Con", DataFormat = DataFormat.TwosComplement)]
            public uint Con
            {
                get { return _Con; }
                set { _Con = value; }
            }

            /// <summary>
            /// Wis is tag 7. Con, Wis, Str, Sta and Spr take the consecutive tags 6 to 10 in
            /// declaration order.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("Wis")]
            [ProtoMember(7, IsRequired = false, Name = @"Wis", DataFormat = DataFormat.TwosComplement)]
            public uint Wis
            {
                get { return _Wis; }
                set { _Wis = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("Str")]
            [ProtoMember(8, IsRequired = false, Name = @"Str", DataFormat = DataFormat.TwosComplement)]
            public uint Str
            {
                get { return _Str; }
                set { _Str = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("Sta")]
            [ProtoMember(9, IsRequired = false, Name = @"Sta", DataFormat = DataFormat.TwosComplement)]
            public uint Sta
            {
                get { return _Sta; }
                set { _Sta = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("Spr")]
            [ProtoMember(10, IsRequired = false, Name = @"Spr", DataFormat = DataFormat.TwosComplement)]
            public uint Spr
            {
                get { return _Spr; }
                set { _Spr = value; }
            }

            /// <summary>
            /// MaxHP, MaxMP and MaxAP take tags 11 to 13. Nothing here checks that CurHP, CurMP or
            /// CurAP at tags 43 to 45 stays at or under these, so any pair of values is kept
            /// exactly as set.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MaxHP")]
            [ProtoMember(11, IsRequired = false, Name = @"MaxHP", DataFormat = DataFormat.TwosComplement)]
            public uint MaxHP
            {
                get { return _MaxHP; }
                set { _MaxHP = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MaxMP")]
            [ProtoMember(12, IsRequired = false, Name = @"MaxMP", DataFormat = DataFormat.TwosComplement)]
            public uint MaxMP
            {
                get { return _MaxMP; }
                set { _MaxMP = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MaxAP")]
            [ProtoMember(13, IsRequired = false, Name = @"MaxAP", DataFormat = DataFormat.TwosComplement)]
            public uint MaxAP
            {
                get { return _MaxAP; }
                set { _MaxAP = value; }
            }

            /// <summary>
            /// PDefence and MDefence take tags 14 and 15. As XML attributes, a value of 250 is
            /// written as PDefence="250", and a value of 0 is not written at all.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("PDefence")]
            [ProtoMember(14, IsRequired = false, Name = @"PDefence", DataFormat = DataFormat.TwosComplement)]
            public uint PDefence
            {
                get { return _PDefence; }
                set { _PDefence = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MDefence")]
            [ProtoMember(15, IsRequired = false, Name = @"MDefence", DataFormat = DataFormat.TwosComplement)]
            public uint MDefence
            {
                get { return _MDefence; }
                set { _MDefence = value; }
            }

            /// <summary>
            /// In each attack pair the Max member takes the lower tag (16 and 18) and the Min
            /// member takes the next one (17 and 19). The class does not compare the two, so a
            /// reader gets the pair exactly as it was sent, in whatever order the values stand.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("PAttackMax")]
            [ProtoMember(16, IsRequired = false, Name = @"PAttackMax", DataFormat = DataFormat.TwosComplement)]
            public uint PAttackMax
            {
                get { return _PAttackMax; }
                set { _PAttackMax = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("PAttackMin")]
            [ProtoMember(17, IsRequired = false, Name = @"PAttackMin", DataFormat = DataFormat.TwosComplement)]
            public uint PAttackMin
            {
                get { return _PAttackMin; }
                set { _PAttackMin = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MAttackMax")]
            [ProtoMember(18, IsRequired = false, Name = @"MAttackMax", DataFormat = DataFormat.TwosComplement)]
            public uint MAttackMax
            {
                get { return _MAttackMax; }
                set { _MAttackMax = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MAttackMin")]
            [ProtoMember(19, IsRequired = false, Name = @"MAttackMin", DataFormat = DataFormat.TwosComplement)]
            public uint MAttackMin
            {
                get { return _MAttackMin; }
                set { _MAttackMin = value; }
            }

            /// <summary>
            /// PhyDodge, MagDodge, PhyAccurate and MagAccurate take tags 20 to 23, with the Phy
            /// member of each pair before the Mag one.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("PhyDodge")]
            [ProtoMember(20, IsRequired = false, Name = @"PhyDodge", DataFormat = DataFormat.TwosComplement)]
            public uint PhyDodge
            {
                get { return _PhyDodge; }
                set { _PhyDodge = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MagDodge")]
            [ProtoMember(21, IsRequired = false, Name = @"MagDodge", DataFormat = DataFormat.TwosComplement)]
            public uint MagDodge
            {
                get { return _MagDodge; }
                set { _MagDodge = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("PhyAccurate")]
            [ProtoMember(22, IsRequired = false, Name = @"PhyAccurate", DataFormat = DataFormat.TwosComplement)]
            public uint PhyAccurate
            {
                get { return _PhyAccurate; }
                set { _PhyAccurate = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MagAccurate")]
            [ProtoMember(23, IsRequired = false, Name = @"MagAccurate", DataFormat = DataFormat.TwosComplement)]
            public uint MagAccurate
            {
                get { return _MagAccurate; }
                set { _MagAccurate = value; }
            }

            /// <summary>
            /// PhyBonus and MagBonus take tags 24 and 25, followed by BreakValue and Parry at 26
            /// and 27.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("PhyBonus")]
            [ProtoMember(24, IsRequired = false, Name = @"PhyBonus", DataFormat = DataFormat.TwosComplement)]
            public uint PhyBonus
            {
                get { return _PhyBonus; }
                set { _PhyBonus = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("MagBonus")]
            [ProtoMember(25, IsRequired = false, Name = @"MagBonus", DataFormat = DataFormat.TwosComplement)]
            public uint MagBonus
            {
                get { return _MagBonus; }
                set { _MagBonus = value; }
            }

            /// <summary>
            /// BreakValue at tag 26 is a plain stored number like the rest. No range is enforced
            /// beyond what a uint can hold.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("BreakValue")]
            [ProtoMember(26, IsRequired = false, Name = @"BreakValue", DataFormat = DataFormat.TwosComplement)]
            public uint BreakValue
            {
                get { return _BreakValue; }
                set { _BreakValue = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("Parry")]
            [ProtoMember(27, IsRequired = false, Name = @"Parry", DataFormat = DataFormat.TwosComplement)]
            public uint Parry
            {
                get { return _Parry; }
                set { _Parry = value; }
            }

            /// <summary>
            /// Eight Atk members take tags 28 to 35 in the order Ice, Poison, Electricity, Fire,
            /// Wind, Light, Fancy, Soil. The six Resistant members that follow have no Light or
            /// Fancy entry, so the two groups do not line up one to one by position or by tag
            /// offset.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkIce")]
            [ProtoMember(28, IsRequired = false, Name = @"AtkIce", DataFormat = DataFormat.TwosComplement)]
            public uint AtkIce
            {
                get { return _AtkIce; }
                set { _AtkIce = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkPoison")]
            [ProtoMember(29, IsRequired = false, Name = @"AtkPoison", DataFormat = DataFormat.TwosComplement)]
            public uint AtkPoison
            {
                get { return _AtkPoison; }
                set { _AtkPoison = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkElectricity")]
            [ProtoMember(30, IsRequired = false, Name = @"AtkElectricity", DataFormat = DataFormat.TwosComplement)]
            public uint AtkElectricity
            {
                get { return _AtkElectricity; }
                set { _AtkElectricity = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkFire")]
            [ProtoMember(31, IsRequired = false, Name = @"AtkFire", DataFormat = DataFormat.TwosComplement)]
            public uint AtkFire
            {
                get { return _AtkFire; }
                set { _AtkFire = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkWind")]
            [ProtoMember(32, IsRequired = false, Name = @"AtkWind", DataFormat = DataFormat.TwosComplement)]
            public uint AtkWind
            {
                get { return _AtkWind; }
                set { _AtkWind = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkLight")]
            [ProtoMember(33, IsRequired = false, Name = @"AtkLight", DataFormat = DataFormat.TwosComplement)]
            public uint AtkLight
            {
                get { return _AtkLight; }
                set { _AtkLight = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkFancy")]
            [ProtoMember(34, IsRequired = false, Name = @"AtkFancy", DataFormat = DataFormat.TwosComplement)]
            public uint AtkFancy
            {
                get { return _AtkFancy; }
                set { _AtkFancy = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AtkSoil")]
            [ProtoMember(35, IsRequired = false, Name = @"AtkSoil", DataFormat = DataFormat.TwosComplement)]
            public uint AtkSoil
            {
                get { return _AtkSoil; }
                set { _AtkSoil = value; }
            }

            /// <summary>
            /// Six Resistant members take tags 36 to 41 in the order Ice, Poison, Elect, Fire,
            /// Wind, Soil. This keeps the Atk order with Light and Fancy dropped, so ResistantSoil
            /// sits at tag 41 while AtkSoil sits at 35.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ResistantIce")]
            [ProtoMember(36, IsRequired = false, Name = @"ResistantIce", DataFormat = DataFormat.TwosComplement)]
            public uint ResistantIce
            {
                get { return _ResistantIce; }
                set { _ResistantIce = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ResistantPoison")]
            [ProtoMember(37, IsRequired = false, Name = @"ResistantPoison", DataFormat = DataFormat.TwosComplement)]
            public uint ResistantPoison
            {
                get { return _ResistantPoison; }
                set { _ResistantPoison = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ResistantElect")]
            [ProtoMember(38, IsRequired = false, Name = @"ResistantElect", DataFormat = DataFormat.TwosComplement)]
            public uint ResistantElect
            {
                get { return _ResistantElect; }
                set { _ResistantElect = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ResistantFire")]
            [ProtoMember(39, IsRequired = false, Name = @"ResistantFire", DataFormat = DataFormat.TwosComplement)]
            public uint ResistantFire
            {
                get { return _ResistantFire; }
                set { _ResistantFire = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ResistantWind")]
            [ProtoMember(40, IsRequired = false, Name = @"ResistantWind", DataFormat = DataFormat.TwosComplement)]
            public uint ResistantWind
            {
                get { return _ResistantWind; }
                set { _ResistantWind = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ResistantSoil")]
            [ProtoMember(41, IsRequired = false, Name = @"ResistantSoil", DataFormat = DataFormat.TwosComplement)]
            public uint ResistantSoil
            {
                get { return _ResistantSoil; }
                set { _ResistantSoil = value; }
            }

            /// <summary>
            /// HealInc is tag 42, the only member between the resistances and the current-value
            /// trio.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("HealInc")]
            [ProtoMember(42, IsRequired = false, Name = @"HealInc", DataFormat = DataFormat.TwosComplement)]
            public uint HealInc
            {
                get { return _HealInc; }
                set { _HealInc = value; }
            }

            /// <summary>
            /// Because 0 is not sent, a message with CurHP set to 0 is identical on the wire to one
            /// that never set CurHP. A reader cannot tell those two apart, and in both cases gets
            /// 0.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("CurHP")]
            [ProtoMember(43, IsRequired = false, Name = @"CurHP", DataFormat = DataFormat.TwosComplement)]
            public uint CurHP
            {
                get { return _CurHP; }
                set { _CurHP = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("CurMP")]
            [ProtoMember(44, IsRequired = false, Name = @"CurMP", DataFormat = DataFormat.TwosComplement)]
            public uint CurMP
            {
                get { return _CurMP; }
                set { _CurMP = value; }
            }

            /// <summary>
            /// CurAP, tag 45, is the last of the current values. MaxAP for the same resource is at
            /// tag 13.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("CurAP")]
            [ProtoMember(45, IsRequired = false, Name = @"CurAP", DataFormat = DataFormat.TwosComplement)]
            public uint CurAP
            {
                get { return _CurAP; }
                set { _CurAP = value; }
            }

            /// <summary>
            /// VertigoPro starts four groups of three, one per state in the order Vertigo,
            /// Confusion, Silent, Fasten. Each group is laid out as the Pro member, then its Reduce
            /// member, then its IgnoreReduce member, across tags 46 to 57.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("VertigoPro")]
            [ProtoMember(46, IsRequired = false, Name = @"VertigoPro", DataFormat = DataFormat.TwosComplement)]
            public uint VertigoPro
            {
                get { return _VertigoPro; }
                set { _VertigoPro = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceVertigoPro")]
            [ProtoMember(47, IsRequired = false, Name = @"ReduceVertigoPro", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceVertigoPro
            {
                get { return _ReduceVertigoPro; }
                set { _ReduceVertigoPro = value; }
            }

            /// <summary>
            /// IgnoreReduceVertigoPro closes the Vertigo group at tag 48. The three members of a
            /// group are separate values, and the class does not combine them.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceVertigoPro")]
            [ProtoMember(48, IsRequired = false, Name = @"IgnoreReduceVertigoPro", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceVertigoPro
            {
                get { return _IgnoreReduceVertigoPro; }
                set { _IgnoreReduceVertigoPro = value; }
            }

            /// <summary>
            /// The Confusion group takes tags 49 to 51, in the same three-member layout as the
            /// Vertigo group.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ConfusionPro")]
            [ProtoMember(49, IsRequired = false, Name = @"ConfusionPro", DataFormat = DataFormat.TwosComplement)]
            public uint ConfusionPro
            {
                get { return _ConfusionPro; }
                set { _ConfusionPro = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceConfusionPro")]
            [ProtoMember(50, IsRequired = false, Name = @"ReduceConfusionPro", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceConfusionPro
            {
                get { return _ReduceConfusionPro; }
                set { _ReduceConfusionPro = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceConfusionPro")]
            [ProtoMember(51, IsRequired = false, Name = @"IgnoreReduceConfusionPro", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceConfusionPro
            {
                get { return _IgnoreReduceConfusionPro; }
                set { _IgnoreReduceConfusionPro = value; }
            }

            /// <summary>
            /// The Silent group takes tags 52 to 54. In these Pro members, Silent comes before
            /// Fasten.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("SilentPro")]
            [ProtoMember(52, IsRequired = false, Name = @"SilentPro", DataFormat = DataFormat.TwosComplement)]
            public uint SilentPro
            {
                get { return _SilentPro; }
                set { _SilentPro = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceSilentPro")]
            [ProtoMember(53, IsRequired = false, Name = @"ReduceSilentPro", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceSilentPro
            {
                get { return _ReduceSilentPro; }
                set { _ReduceSilentPro = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceSilentPro")]
            [ProtoMember(54, IsRequired = false, Name = @"IgnoreReduceSilentPro", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceSilentPro
            {
                get { return _IgnoreReduceSilentPro; }
                set { _IgnoreReduceSilentPro = value; }
            }

            /// <summary>
            /// The Fasten group takes tags 55 to 57 and ends the Pro members.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("FastenPro")]
            [ProtoMember(55, IsRequired = false, Name = @"FastenPro", DataFormat = DataFormat.TwosComplement)]
            public uint FastenPro
            {
                get { return _FastenPro; }
                set { _FastenPro = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceFastenPro")]
            [ProtoMember(56, IsRequired = false, Name = @"ReduceFastenPro", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceFastenPro
            {
                get { return _ReduceFastenPro; }
                set { _ReduceFastenPro = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceFastenPro")]
            [ProtoMember(57, IsRequired = false, Name = @"IgnoreReduceFastenPro", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceFastenPro
            {
                get { return _IgnoreReduceFastenPro; }
                set { _IgnoreReduceFastenPro = value; }
            }

            /// <summary>
            /// The time members switch layout. Tags 58 to 69 group by kind first, with Add, then
            /// Reduce, then IgnoreReduce, and each kind covers Vertigo, Confusion, Fasten, Silent.
            /// Here Fasten comes before Silent, while the Pro tags above put Silent before Fasten,
            /// so the tag order of the two blocks does not match.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AddVertigoTime")]
            [ProtoMember(58, IsRequired = false, Name = @"AddVertigoTime", DataFormat = DataFormat.TwosComplement)]
            public uint AddVertigoTime
            {
                get { return _AddVertigoTime; }
                set { _AddVertigoTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AddConfusionTime")]
            [ProtoMember(59, IsRequired = false, Name = @"AddConfusionTime", DataFormat = DataFormat.TwosComplement)]
            public uint AddConfusionTime
            {
                get { return _AddConfusionTime; }
                set { _AddConfusionTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AddFastenTime")]
            [ProtoMember(60, IsRequired = false, Name = @"AddFastenTime", DataFormat = DataFormat.TwosComplement)]
            public uint AddFastenTime
            {
                get { return _AddFastenTime; }
                set { _AddFastenTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("AddSilentTime")]
            [ProtoMember(61, IsRequired = false, Name = @"AddSilentTime", DataFormat = DataFormat.TwosComplement)]
            public uint AddSilentTime
            {
                get { return _AddSilentTime; }
                set { _AddSilentTime = value; }
            }

            /// <summary>
            /// The Reduce times take tags 62 to 65 in the order Vertigo, Confusion, Fasten, Silent,
            /// the same as the Add times.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceVertigoTime")]
            [ProtoMember(62, IsRequired = false, Name = @"ReduceVertigoTime", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceVertigoTime
            {
                get { return _ReduceVertigoTime; }
                set { _ReduceVertigoTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceConfusionTime")]
            [ProtoMember(63, IsRequired = false, Name = @"ReduceConfusionTime", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceConfusionTime
            {
                get { return _ReduceConfusionTime; }
                set { _ReduceConfusionTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceFastenTime")]
            [ProtoMember(64, IsRequired = false, Name = @"ReduceFastenTime", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceFastenTime
            {
                get { return _ReduceFastenTime; }
                set { _ReduceFastenTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("ReduceSilentTime")]
            [ProtoMember(65, IsRequired = false, Name = @"ReduceSilentTime", DataFormat = DataFormat.TwosComplement)]
            public uint ReduceSilentTime
            {
                get { return _ReduceSilentTime; }
                set { _ReduceSilentTime = value; }
            }

            /// <summary>
            /// The IgnoreReduce times take tags 66 to 69, again in the order Vertigo, Confusion,
            /// Fasten, Silent.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceVertigoTime")]
            [ProtoMember(66, IsRequired = false, Name = @"IgnoreReduceVertigoTime", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceVertigoTime
            {
                get { return _IgnoreReduceVertigoTime; }
                set { _IgnoreReduceVertigoTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceConfusionTime")]
            [ProtoMember(67, IsRequired = false, Name = @"IgnoreReduceConfusionTime", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceConfusionTime
            {
                get { return _IgnoreReduceConfusionTime; }
                set { _IgnoreReduceConfusionTime = value; }
            }

            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceFastenTime")]
            [ProtoMember(68, IsRequired = false, Name = @"IgnoreReduceFastenTime", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceFastenTime
            {
                get { return _IgnoreReduceFastenTime; }
                set { _IgnoreReduceFastenTime = value; }
            }

            /// <summary>
            /// Tag 69 is the highest in use. A new member needs a tag that is not yet taken,
            /// because reusing a tag would make older messages decode their values into the new
            /// member.
            /// </summary>
            [DefaultValue((uint)0)]
            [System.Xml.Serialization.XmlAttribute("IgnoreReduceSilentTime")]
            [ProtoMember(69, IsRequired = false, Name = @"IgnoreReduceSilentTime", DataFormat = DataFormat.TwosComplement)]
            public uint IgnoreReduceSilentTime
            {
                get { return _IgnoreReduceSilentTime; }
                set { _IgnoreReduceSilentTime = value; }
            }

            /// <summary>
            /// This starts as null and stays null until protobuf-net asks for it with
            /// createIfMissing true, which happens when a message carries tags this class does not
            /// declare. Those bytes are kept here and written back out the next time the instance
            /// is serialized.
            /// </summary>
            private IExtension extensionObject;
            /// <summary>
            /// This is an explicit interface implementation, so it can be called only through an
            /// IExtensible reference. Extensible.GetExtensionObject takes the field by ref so it
            /// can create and store the object in place. With createIfMissing false, it returns the
            /// current value, which may be null.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
