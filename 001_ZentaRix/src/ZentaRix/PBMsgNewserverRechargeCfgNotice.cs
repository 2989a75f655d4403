/*
 * Declares one recharge config entry: ZigZag ints day and recharge_mount at tags 1 and 2, and a
 * nested PBMsgNewserverItemList of rewards at tag 3. It has the same field types and tag 3 as
 * PBMsgNewserverActivityWeixin, but tag 2 holds recharge_mount here and id there, so the two
 * should not be decoded as each other.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverRechargeCfgNotice")]
    [XmlType(TypeName = @"PBMsgNewserverRechargeCfgNotice")]
    public class PBMsgNewserverRechargeCfgNotice : IExtensible
    {

        public PBMsgNewserverRechargeCfgNotice() { }

        private int _day;
        [DefaultValue(default(int))]
        [XmlAttribute("day")]
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        /// <summary>
        /// ZigZag int. Zero matches the DefaultValue and is omitted, so a reader sees 0 both for a
        /// zero amount and for a missing field.
        /// </summary>
        private int _recharge_mount;
        [ProtoMember(2, IsRequired = false, Name = @"recharge_mount", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("recharge_mount")]
        public int recharge_mount
        {
            get { return _recharge_mount; }
            set { _recharge_mount = value; }
        }

        /// <summary>
        /// Null until assigned. XmlElement makes it a rewardList child element, and on the wire it
        /// is a nested message that is skipped entirely when null.
        /// </summary>
        private PBMsgNewserverItemList _rewardList;
        [DefaultValue(default(PBMsgNewserverItemList))]
        [XmlElement("rewardList", Order = 3)]
        [ProtoMember(3, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
