/*
 * Response carrying a ret_code, a single owner_iu row, and a rank_iu list of PBBtlRankIUInfo rows,
 * written as protobuf-net fields 1, 2 and 3.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBMsgIUBtlRankResponse"), ProtoContract(Name = @"PBMsgIUBtlRankResponse")]
    public class PBMsgIUBtlRankResponse : IExtensible
    {
        /// <summary>
        /// ret_code uses ZigZag, so a negative code such as -1 costs one byte. A zero code is
        /// skipped on the wire and reads back as zero.
        /// </summary>
        private int _ret_code;
        private PBBtlRankIUInfo _owner_iu;

        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        [XmlElement("owner_iu", Order = 2)]
        [ProtoMember(2, IsRequired = false, Name = @"owner_iu", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(null)]
        public PBBtlRankIUInfo owner_iu
        {
            get { return _owner_iu; }
            set { _owner_iu = value; }
        }
        /// <summary>
        /// Rows are written and read back in list order. The list starts empty, and protobuf-net
        /// appends decoded rows to it instead of replacing it.
        /// </summary>
        private List<PBBtlRankIUInfo> _rank_iu = new List<PBBtlRankIUInfo>();

        [ProtoMember(3, Name = @"rank_iu", DataFormat = DataFormat.Default)]
        [XmlElement("rank_iu", Order = 3)]
        public List<PBBtlRankIUInfo> rank_iu
        {
            get { return _rank_iu; }
            set { _rank_iu = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
