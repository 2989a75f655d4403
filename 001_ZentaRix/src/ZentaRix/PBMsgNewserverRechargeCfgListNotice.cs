/*
 * Wraps a repeated PBMsgNewserverRechargeCfgNotice at tag 1, so one message carries a whole set of
 * recharge config entries, each with its own nested reward list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverRechargeCfgListNotice")]
    [XmlType(TypeName = @"PBMsgNewserverRechargeCfgListNotice")]
    public class PBMsgNewserverRechargeCfgListNotice : IExtensible
    {

        public PBMsgNewserverRechargeCfgListNotice() { }


        /// <summary>
        /// Created empty, so a message with no tag 1 records reads back as an empty list rather
        /// than null. Incoming entries are added in wire order and keep no further ordering or
        /// uniqueness by day.
        /// </summary>
        private List<PBMsgNewserverRechargeCfgNotice> _cfg_list = new List<PBMsgNewserverRechargeCfgNotice>();
        [ProtoMember(1, Name = @"cfg_list", DataFormat = DataFormat.Default)]
        [XmlElement("cfg_list", Order = 1)]
        public List<PBMsgNewserverRechargeCfgNotice> cfg_list
        {
            get { return _cfg_list; }
            set { _cfg_list = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
