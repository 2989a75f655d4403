/*
 * Asks to set one guild post for a list of characters at once: the ids go out as repeated tag-1
 * varints and the post enum as tag 2.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildMemberPostChangeRequest"), XmlType(TypeName = "PBGuildMemberPostChangeRequest")]
    public class PBGuildMemberPostChangeRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is not packed, so each id is written with its own tag; an empty list writes
        /// nothing.
        /// </summary>
        private global::System.Collections.Generic.List<ulong> _member_char_id = new global::System.Collections.Generic.List<ulong>();
        [ProtoBuf.ProtoMemberAttribute(1, Name = "member_char_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [XmlElement("member_char_id", Order = 1)]
        public List<ulong> member_char_id
        {
            get { return _member_char_id; }
            set { _member_char_id = value; }
        }
        /// <summary>
        /// The default post is eGMP_Leader, so a request for that post sends no tag 2 at all and
        /// the receiver's default supplies it; both sides must agree on that default.
        /// </summary>
        private PBEGuildMemberPost _post = PBEGuildMemberPost.eGMP_Leader;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [XmlAttribute("post")]
        [DefaultValue(PBEGuildMemberPost.eGMP_Leader)]
        public PBEGuildMemberPost post
        {
            get { return _post; }
            set { _post = value; }
        }
    
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
}
