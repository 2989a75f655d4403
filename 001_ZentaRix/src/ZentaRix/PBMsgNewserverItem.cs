/*
 * Declares a single reward entry, a string sheetid at tag 1 and a ZigZag int num at tag 2, both as
 * XML attributes. PBMsgNewserverItemList.item_list holds a sequence of these entries.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverItem")]
    [XmlType(TypeName = @"PBMsgNewserverItem")]
    public class PBMsgNewserverItem : IExtensible
    {

        public PBMsgNewserverItem()
        {
        }


        /// <summary>
        /// Empty rather than null by default, and an empty value is not written, so a reader cannot
        /// tell an absent sheetid from an empty one.
        /// </summary>
        private string _sheetid = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"sheetid", DataFormat = DataFormat.Default)]
        [XmlAttribute("sheetid")]
        public string sheetid
        {
            get { return _sheetid; }
            set { _sheetid = value; }
        }

        private int _num;
        /// <summary>
        /// ZigZag, so num 10 is sent as 20 and -10 as 19; 0 is omitted.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("num")]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// Lazily created store for any tags other than 1 and 2, kept for round trips.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
