/*
 * Declares a one-field request carrying a ZigZag int day at tag 1. Because 0 is the default and is
 * not written, a request for day 0 serializes to an empty byte array.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverRechargeRequest")]
    [XmlType(TypeName = @"PBMsgNewserverRechargeRequest")]
    public class PBMsgNewserverRechargeRequest : IExtensible
    {

        public PBMsgNewserverRechargeRequest()
        {
        }

        private int _day;
        /// <summary>
        /// Written as a day attribute by XmlSerializer and left out when 0 because of the
        /// DefaultValue; on the wire, day 3 goes out as 6.
        /// </summary>
        [XmlAttribute("day")]
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
