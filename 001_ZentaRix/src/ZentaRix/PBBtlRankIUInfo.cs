/*
 * Holds one ranking row: rank, iu_id, two names, level and two season scores. protobuf-net
 * serializes them as fields 1 to 7, and XmlSerializer writes them as attributes.
 * PBMsgIUBtlRankResponse uses this type both for owner_iu and for each rank_iu entry. Every scalar
 * declares a DefaultValue, so zero or empty values are left off the wire, and a reader keeps the
 * field's initial value for them.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBBtlRankIUInfo"), ProtoContract(Name = @"PBBtlRankIUInfo")]
    public class PBBtlRankIUInfo : IExtensible
    {
        private int _iu_rank;
        private ulong _iu_id;
        private string _iu_name = string.Empty;
        private string _leader_name = string.Empty;
        private int _iu_level;
        private int _last_season_score;
        private int _cur_season_score;

        [XmlAttribute("iu_rank")]
        [ProtoMember(1, IsRequired = false, Name = @"iu_rank", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int iu_rank
        {
            get { return _iu_rank; }
            set { _iu_rank = value; }
        }

        /// <summary>
        /// TwosComplement on a ulong writes a plain varint. An id of 1 takes one byte, while any id
        /// of 2^63 or more takes ten bytes.
        /// </summary>
        [XmlAttribute("iu_id")]
        [ProtoMember(2, IsRequired = false, Name = @"iu_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong iu_id
        {
            get { return _iu_id; }
            set { _iu_id = value; }
        }

        [XmlAttribute("iu_name")]
        [ProtoMember(3, IsRequired = false, Name = @"iu_name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string iu_name
        {
            get { return _iu_name; }
            set { _iu_name = value; }
        }

        /// <summary>
        /// Both name fields start as string.Empty, so a decoded instance has non-null names even
        /// when the sender left them out.
        /// </summary>
        [XmlAttribute("leader_name")]
        [ProtoMember(4, IsRequired = false, Name = @"leader_name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string leader_name
        {
            get { return _leader_name; }
            set { _leader_name = value; }
        }

        [XmlAttribute("iu_level")]
        [ProtoMember(5, IsRequired = false, Name = @"iu_level", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int iu_level
        {
            get { return _iu_level; }
            set { _iu_level = value; }
        }

        [XmlAttribute("last_season_score")]
        [ProtoMember(6, IsRequired = false, Name = @"last_season_score", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int last_season_score
        {
            get { return _last_season_score; }
            set { _last_season_score = value; }
        }

        [XmlAttribute("cur_season_score")]
        [ProtoMember(7, IsRequired = false, Name = @"cur_season_score", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cur_season_score
        {
            get { return _cur_season_score; }
            set { _cur_season_score = value; }
        }

        /// <summary>
        /// Keeps protobuf fields whose numbers this class does not declare, so re-serializing a
        /// message from a sender with more fields preserves them. GetExtensionObject creates the
        /// holder on demand, and only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
