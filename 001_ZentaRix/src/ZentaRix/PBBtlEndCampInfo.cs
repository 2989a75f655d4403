/*
 * Carries one side's end-of-battle result: an iu_id, a btl_score and a member_infos list of
 * PBBtlEndMember entries. protobuf-net and XmlSerializer both serialize it. PBMsgIUBtlEndNotice
 * nests one instance per side, as campA_info and campB_info.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBBtlEndCampInfo"), ProtoContract(Name = @"PBBtlEndCampInfo")]
    public class PBBtlEndCampInfo : IExtensible
    {
        private ulong _iu_id;
        private int _btl_score;

        [XmlAttribute("iu_id")]
        [ProtoMember(1, IsRequired = false, Name = @"iu_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong iu_id
        {
            get { return _iu_id; }
            set { _iu_id = value; }
        }

        /// <summary>
        /// ZigZag keeps negative scores short on the wire. For example, -1 maps to 1 and fits in
        /// one byte, where a plain two's-complement negative int would take ten bytes.
        /// </summary>
        [XmlAttribute("btl_score")]
        [ProtoMember(2, IsRequired = false, Name = @"btl_score", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int btl_score
        {
            get { return _btl_score; }
            set { _btl_score = value; }
        }

        [XmlElement("member_infos", Order = 3)]
        [ProtoMember(3, Name = @"member_infos", DataFormat = DataFormat.Default)]
        public List<PBBtlEndMember> member_infos
        {
            get { return _member_infos; }
            set { _member_infos = value; }
        }
        /// <summary>
        /// The list starts empty, so callers can Add without a null check, and protobuf-net appends
        /// decoded members to it.
        /// </summary>
        private List<PBBtlEndMember> _member_infos = new List<PBBtlEndMember>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
