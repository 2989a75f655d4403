/*
 * Reports the end of a battle: its battle_id, two PBRewardCamp sides, an end time, round and camp
 * counts, an own camp id, and one score per side. protobuf-net writes these as fields 1 to 10.
 * XmlSerializer writes the scalars as attributes and the two camps as ordered child elements.
 * Scalars equal to zero are skipped on the wire, so a reader cannot tell an explicit zero from an
 * absent field.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBImpBattleEnd"), ProtoContract(Name = @"PBImpBattleEnd")]
    public class PBImpBattleEnd : IExtensible
    {
        private ulong _battle_id;
        private PBRewardCamp _camp_a;
        private PBRewardCamp _camp_b;
        private uint _battle_end_time;
        private int _battle_end;
        private int _battle_round;
        private int _join_camp_count;
        private int _own_camp_id;
        private int _score_a;
        private int _score_b;

        [XmlAttribute("battle_id")]
        [ProtoMember(1, IsRequired = false, Name = @"battle_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong battle_id
        {
            get { return _battle_id; }
            set { _battle_id = value; }
        }

        /// <summary>
        /// camp_a and camp_b start null and are not written while null. After decoding, either one
        /// may still be null and must be checked before use.
        /// </summary>
        [XmlElement("camp_a", Order = 2)]
        [ProtoMember(2, IsRequired = false, Name = @"camp_a", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(null)]
        public PBRewardCamp camp_a
        {
            get { return _camp_a; }
            set { _camp_a = value; }
        }

        [XmlElement("camp_b", Order = 3)]
        [ProtoMember(3, IsRequired = false, Name = @"camp_b", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(null)]
        public PBRewardCamp camp_b
        {
            get { return _camp_b; }
            set { _camp_b = value; }
        }

        /// <summary>
        /// battle_end_time is an unsigned varint. A value of 300 encodes as the two bytes 0xAC
        /// 0x02, and larger values grow by one byte per seven bits, up to five bytes for a uint.
        /// </summary>
        [XmlAttribute("battle_end_time")]
        [ProtoMember(4, IsRequired = false, Name = @"battle_end_time", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint battle_end_time
        {
            get { return _battle_end_time; }
            set { _battle_end_time = value; }
        }

        /// <summary>
        /// This and the remaining ints use ZigZag, which maps 0, -1, 1, -2 to 0, 1, 2, 3, so small
        /// values of either sign stay one byte long.
        /// </summary>
        [XmlAttribute("battle_end")]
        [ProtoMember(5, IsRequired = false, Name = @"battle_end", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battle_end
        {
            get { return _battle_end; }
            set { _battle_end = value; }
        }

        [XmlAttribute("battle_round")]
        [ProtoMember(6, IsRequired = false, Name = @"battle_round", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battle_round
        {
            get { return _battle_round; }
            set { _battle_round = value; }
        }

        [XmlAttribute("join_camp_count")]
        [ProtoMember(7, IsRequired = false, Name = @"join_camp_count", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int join_camp_count
        {
            get { return _join_camp_count; }
            set { _join_camp_count = value; }
        }

        [XmlAttribute("own_camp_id")]
        [ProtoMember(8, IsRequired = false, Name = @"own_camp_id", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int own_camp_id
        {
            get { return _own_camp_id; }
            set { _own_camp_id = value; }
        }

        /// <summary>
        /// Field numbers 9 and 10 identify the two scores on the wire. Renaming the properties
        /// keeps compatibility with existing data, but changing the numbers breaks it.
        /// </summary>
        [XmlAttribute("score_a")]
        [ProtoMember(9, IsRequired = false, Name = @"score_a", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int score_a
        {
            get { return _score_a; }
            set { _score_a = value; }
        }

        [XmlAttribute("score_b")]
        [ProtoMember(10, IsRequired = false, Name = @"score_b", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int score_b
        {
            get { return _score_b; }
            set { _score_b = value; }
        }

        /// <summary>
        /// Holds unknown fields read from the wire so they survive a decode followed by a
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
