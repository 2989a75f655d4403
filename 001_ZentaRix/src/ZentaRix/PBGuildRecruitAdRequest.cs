/*
 * Sends a guild recruitment description as a single string under tag 1.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
    [global::System.Serializable, XmlType(TypeName = "PBGuildRecruitAdRequest"), global::ProtoBuf.ProtoContract(Name=@"PBGuildRecruitAdRequest")]
    public class PBGuildRecruitAdRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A public parameterless constructor, which XmlSerializer needs in order to create the
        /// object.
        /// </summary>
        public PBGuildRecruitAdRequest() {}
        
        /// <summary>
        /// Starts as string.Empty, matching the DefaultValue, so an unset description is not
        /// written and reads back unchanged.
        /// </summary>
        private string _description = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlAttribute("description")]
        [DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
    
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
}
