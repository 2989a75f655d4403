/*
 * Notice for a finished battle that combines a version, a battle_id and a win_iu_id with one
 * PBBtlEndCampInfo per side. Each nested camp info carries that side's id, score and member list,
 * so the whole result travels as one protobuf-net message with fields 1 to 5.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBMsgIUBtlEndNotice"), ProtoContract(Name = @"PBMsgIUBtlEndNotice")]
    public class PBMsgIUBtlEndNotice : IExtensible
    {
        private int _version;
        private ulong _battle_id;
        private ulong _win_iu_id;
        private PBBtlEndCampInfo _campA_info;
        private PBBtlEndCampInfo _campB_info;

        [XmlAttribute("version")]
        [ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }

        [XmlAttribute("battle_id")]
        [ProtoMember(2, IsRequired = false, Name = @"battle_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong battle_id
        {
            get { return _battle_id; }
            set { _battle_id = value; }
        }

        /// <summary>
        /// Stored as a ulong, like iu_id in PBBtlEndCampInfo. A zero here is not written, so a
        /// reader sees zero both when zero was sent and when the field was omitted.
        /// </summary>
        [XmlAttribute("win_iu_id")]
        [ProtoMember(3, IsRequired = false, Name = @"win_iu_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong win_iu_id
        {
            get { return _win_iu_id; }
            set { _win_iu_id = value; }
        }

        /// <summary>
        /// Both camp infos start null and are written only when set. Code reading a decoded notice
        /// has to null-check them before reaching member_infos.
        /// </summary>
        [XmlElement("campA_info", Order = 4)]
        [ProtoMember(4, IsRequired = false, Name = @"campA_info", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(null)]
        public PBBtlEndCampInfo campA_info
        {
            get { return _campA_info; }
            set { _campA_info = value; }
        }

        [XmlElement("campB_info", Order = 5)]
        [ProtoMember(5, IsRequired = false, Name = @"campB_info", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(null)]
        public PBBtlEndCampInfo campB_info
        {
            get { return _campB_info; }
            set { _campB_info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
