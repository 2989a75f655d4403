/*
 * Wraps a repeated PBMsgNewserverItem at tag 1, so a list of reward entries can be held as one
 * nested field, as the rewardList properties of PBMsgNewserverActivityWeixin and
 * PBMsgNewserverRechargeCfgNotice do.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverItemList")]
    [XmlType(TypeName = @"PBMsgNewserverItemList")]
    public class PBMsgNewserverItemList : IExtensible
    {

        public PBMsgNewserverItemList() { }


        /// <summary>
        /// Each item is a separate length-delimited tag 1 record. XmlSerializer writes the items as
        /// sibling item_list elements with no wrapper, and an empty list writes none.
        /// </summary>
        private List<PBMsgNewserverItem> _item_list = new List<PBMsgNewserverItem>();
        [ProtoMember(1, Name = @"item_list", DataFormat = DataFormat.Default)]
        [XmlElement("item_list", Order = 1)]
        public List<PBMsgNewserverItem> item_list
        {
            get { return _item_list; }
            set { _item_list = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
