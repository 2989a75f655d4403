/*
 * Declares a message with two ZigZag ints, day and id, at tags 1 and 2, and a nested
 * PBMsgNewserverItemList at tag 3 that holds a list of PBMsgNewserverItem entries. The private
 * fields are grouped at the top, followed by their properties and the IExtensible hook.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    /// <summary>
    ///     微信分享得好礼界面上的
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBMsgNewserverActivityWeixin")]
    [XmlType(TypeName = @"PBMsgNewserverActivityWeixin")]
    public class PBMsgNewserverActivityWeixin : IExtensible
    {

        // constructor
        public PBMsgNewserverActivityWeixin() { }

        private int _day;
        private int _id;
        /// <summary>
        /// Stays null until set; protobuf-net writes nothing for a null sub-message and leaves it
        /// null when tag 3 is absent, so callers should check it before reading
        /// rewardList.item_list.
        /// </summary>
        private PBMsgNewserverItemList _rewardList;
        private IExtension extensionObject;

        /// <summary>
        /// ZigZag encoding plus DefaultValue 0 means day 0 is not written and day 7 goes out as 14.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [ XmlAttribute("day")]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        [DefaultValue(default(int))]
        [XmlAttribute("id")]
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Sent as a length-prefixed nested message; XmlSerializer writes it as a child element
        /// because a complex type cannot be an attribute.
        /// </summary>
        [XmlElement("rewardList", Order = 3)]
        [ProtoMember(3, IsRequired = false, Name = @"rewardList", DataFormat = DataFormat.Default)]
        [DefaultValue(default(PBMsgNewserverItemList))]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
