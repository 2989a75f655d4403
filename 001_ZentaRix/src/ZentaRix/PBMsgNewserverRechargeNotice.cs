/*
 * Declares one recharge state entry with three ZigZag ints, day, mount and state, at tags 1 to 3,
 * each written as an XML attribute. It is the element type of
 * PBMsgNewserverRechargeListNotice.state_list.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverRechargeNotice")]
    [XmlType(TypeName = @"PBMsgNewserverRechargeNotice")]
    public class PBMsgNewserverRechargeNotice : IExtensible
    {

        public PBMsgNewserverRechargeNotice() {    }

        private int _day;
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("day")]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        /// <summary>
        /// Named mount here but recharge_mount in PBMsgNewserverRechargeCfgNotice. The two are
        /// separate contracts and share no value or code.
        /// </summary>
        private int _mount;
        [ProtoMember(2, IsRequired = false, Name = @"mount", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("mount")]
        public int mount
        {
            get { return _mount; }
            set { _mount = value; }
        }

        /// <summary>
        /// A plain int with no enum or range check in this class; 0 is the DefaultValue and is not
        /// written, so an entry with every field 0 serializes to zero bytes.
        /// </summary>
        private int _state;
        [ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("state")]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
