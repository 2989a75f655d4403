/*
 * Asks for guild daily records of one or more record types, passing the type enums as a repeated
 * tag-1 list and a signed operator value as tag 2.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix
{
    [global::System.Serializable, XmlType(TypeName = "PBGuildRecordRequest"), global::ProtoBuf.ProtoContract(Name=@"PBGuildRecordRequest")]
    public class PBGuildRecordRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty list sends no tag 1 at all; duplicates are kept and sent as they stand, since
        /// List does no de-duplication.
        /// </summary>
        private global::System.Collections.Generic.List<PBEGuildDailyRecordType> _record_type = new global::System.Collections.Generic.List<PBEGuildDailyRecordType>();
        [ProtoBuf.ProtoMemberAttribute(1, Name = "record_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [XmlElement("record_type", Order = 1)]
        public List<PBEGuildDailyRecordType> record_type
        {
            get { return _record_type; }
            set { _record_type = value; }
        }
        private int _operator_type = default(int);
        /// <summary>
        /// A field with the same name sits at tag 2 in the record response, with ZigZag in both
        /// messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operator_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("operator_type")]
        [DefaultValue(default(int))]
        public int operator_type
        {
            get { return _operator_type; }
            set { _operator_type = value; }
        }
    
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
}
