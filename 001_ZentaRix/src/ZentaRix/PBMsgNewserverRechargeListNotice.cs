/*
 * Wraps a repeated PBMsgNewserverRechargeNotice at tag 1, so the state entries for many days
 * travel in a single message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverRechargeListNotice")]
    [XmlType(TypeName = @"PBMsgNewserverRechargeListNotice")]
    public class PBMsgNewserverRechargeListNotice : IExtensible
    {

        public PBMsgNewserverRechargeListNotice() { }

        /// <summary>
        /// Non-packed repeated nested messages: each entry goes out under its own tag 1 header.
        /// Reading adds to this list, which is built at construction, rather than replacing it.
        /// </summary>
        private List<PBMsgNewserverRechargeNotice> _state_list = new List<PBMsgNewserverRechargeNotice>();
        [ProtoMember(1, Name = @"state_list", DataFormat = DataFormat.Default)]
        [XmlElement("state_list", Order = 1)]
        public List<PBMsgNewserverRechargeNotice> state_list
        {
            get { return _state_list; }
            set { _state_list = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
