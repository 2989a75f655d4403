/*
 * Mail message contracts for protobuf-net and XmlSerializer. A mailbox and a change response both
 * carry full PBMail records, while a request names mails only by their uint ids together with an
 * operation code. Unsigned fields use plain varint encoding, and each list starts empty so that
 * decoding can add to it. Each class keeps an extension object for fields it does not declare.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBMailBox"), ProtoContract(Name = @"PBMailBox")]
    public class PBMailBox : IExtensible
    {
        /// <summary>
        /// An owner id of 0 equals the DefaultValue and is not written, so on the receiving side it
        /// cannot be told apart from an absent owner.
        /// </summary>
        private uint _owner_id;
        private List<PBMail> _mail_list = new List<PBMail>();
        [DefaultValue(default(uint))]
        [XmlAttribute("owner_id")]
        [ProtoMember(1, IsRequired = false, Name = @"owner_id", DataFormat = DataFormat.TwosComplement)]
        public uint owner_id
        {
            get { return _owner_id; }
            set { _owner_id = value; }
        }
        [XmlElement("mail_list", Order = 2)]
        [ProtoMember(2, Name = @"mail_list", DataFormat = DataFormat.Default)]
        public List<PBMail> mail_list
        {
            get { return _mail_list; }
            set { _mail_list = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBMailResponse"), ProtoContract(Name = @"PBMailResponse")]
    public class PBMailResponse : IExtensible
    {
        private uint _change_type;
        /// <summary>
        /// Uses the same tag 2 and element name as PBMailBox.mail_list, so both messages lay out
        /// their mail items alike; change_type is a bare uint with no named values here.
        /// </summary>
        private List<PBMail> _mail_list = new List<PBMail>();
        [DefaultValue(default(uint))]
        [XmlAttribute("change_type")]
        [ProtoMember(1, IsRequired = false, Name = @"change_type", DataFormat = DataFormat.TwosComplement)]
        public uint change_type
        {
            get { return _change_type; }
            set { _change_type = value; }
        }
        [XmlElement("mail_list", Order = 2)]
        [ProtoMember(2, Name = @"mail_list", DataFormat = DataFormat.Default)]
        public List<PBMail> mail_list
        {
            get { return _mail_list; }
            set { _mail_list = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBMailRequire"), ProtoContract(Name = @"PBMailRequire")]
    public class PBMailRequire : IExtensible
    {
        /// <summary>
        /// What the request does with the listed mails.
        /// </summary>
        [ProtoContract(Name = @"MAIL_OP_TYPE")]
        public enum MAIL_OP_TYPE
        {
            [ProtoEnum(Name = @"kRead", Value = 1)]
            kRead = 1,
            [ProtoEnum(Name = @"kDelete", Value = 2)]
            kDelete = 2,
            [ProtoEnum(Name = @"kGetAccessory", Value = 3)]
            kGetAccessory = 3,
        }
        /// <summary>
        /// A plain uint rather than MAIL_OP_TYPE, so any value decodes, including 0, which matches
        /// the DefaultValue and is left off the wire; compare it against casts such as
        /// (uint)MAIL_OP_TYPE.kRead.
        /// </summary>
        private uint _op_type;
        private List<uint> _mail_list = new List<uint>();
        [DefaultValue(default(uint))]
        [XmlAttribute("op_type")]
        [ProtoMember(1, IsRequired = false, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        public uint op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }
        /// <summary>
        /// Without IsPacked each id goes out as its own tag-2 varint: a request for mails 5 and 9
        /// writes two entries, each a tag byte plus one value byte.
        /// </summary>
        [XmlElement("mail_list", Order = 2)]
        [ProtoMember(2, Name = @"mail_list", DataFormat = DataFormat.TwosComplement)]
        public List<uint> mail_list
        {
            get { return _mail_list; }
            set { _mail_list = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
