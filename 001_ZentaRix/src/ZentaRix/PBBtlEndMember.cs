/*
 * Describes one entry in a PBBtlEndCampInfo's member_infos list: a version, a member_name, and a
 * rewardItem list of PBMsgItemQuantity entries. Each reward entry is written as a length-delimited
 * nested message under field 3.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBBtlEndMember"), ProtoContract(Name = @"PBBtlEndMember")]
    public class PBBtlEndMember : IExtensible
    {
        private int _version;
        private string _member_name = string.Empty;

        [XmlAttribute("version")]
        [ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// The default matches the string.Empty initializer. An empty name is therefore not
        /// written, and a message without field 2 leaves member_name empty rather than null.
        /// </summary>
        [XmlAttribute("member_name")]
        [ProtoMember(2, IsRequired = false, Name = @"member_name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }
        private List<PBMsgItemQuantity> _rewardItem = new List<PBMsgItemQuantity>();

        /// <summary>
        /// The protobuf field number 3 is the wire identity. XML Order 3 is a separate setting that
        /// only fixes where this element sits among the XML child elements.
        /// </summary>
        [ProtoMember(3, Name = @"rewardItem", DataFormat = DataFormat.Default)]
        [XmlElement("rewardItem", Order = 3)]
        public List<PBMsgItemQuantity> rewardItem
        {
            get { return _rewardItem; }
            set { _rewardItem = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
