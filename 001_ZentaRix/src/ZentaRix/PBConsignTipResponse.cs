/*
 * Declares a four-field reply message: a ZigZag int ret_code at tag 1, ulong char_id and
 * consign_id at tags 2 and 3, and a string item_info at tag 4. All four become XML attributes
 * under XmlSerializer. The ulong fields sit one tag higher than in PBConsignTipRequire, so the
 * request and reply are not interchangeable on the wire.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBConsignTipResponse")]
    [XmlType(TypeName = @"PBConsignTipResponse")]
    public class PBConsignTipResponse : IExtensible
    {

        public PBConsignTipResponse() {    }

        private int _ret_code;
        /// <summary>
        /// ZigZag, so a result of -2 is written as 3 in one byte; 0 is the DefaultValue and is
        /// skipped.
        /// </summary>
        [DefaultValue(default(int))]
        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private ulong _char_id;
        [DefaultValue(default(ulong))]
        [XmlAttribute("char_id")]
        [ProtoMember(2, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        private ulong _consign_id;
        [DefaultValue(default(ulong))]
        [XmlAttribute("consign_id")]
        [ProtoMember(3, IsRequired = false, Name = @"consign_id", DataFormat = DataFormat.TwosComplement)]
        public ulong consign_id
        {
            get { return _consign_id; }
            set { _consign_id = value; }
        }

        /// <summary>
        /// Defaults to "" rather than null and is omitted when empty; the class does not inspect
        /// the text, so item_info goes through as an opaque length-delimited string.
        /// </summary>
        private string _item_info = string.Empty;
        [XmlAttribute("item_info")]
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"item_info", DataFormat = DataFormat.Default)]
        public string item_info
        {
            get { return _item_info; }
            set { _item_info = value; }
        }
        /// <summary>
        /// Keeps unknown tags read from the wire and writes them back, so tags beyond 4 are not
        /// lost.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
