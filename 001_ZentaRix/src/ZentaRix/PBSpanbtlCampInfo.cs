/*
 * Pairs a camp_id with one bet_item of type PBMsgItemQuantity, serialized as protobuf-net fields 1
 * and 2 within each entry of PBSpanbtlBetBattle.bet_camp.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBSpanbtlCampInfo"), ProtoContract(Name = @"PBSpanbtlCampInfo")]
    public class PBSpanbtlCampInfo : IExtensible
    {
        private ulong _camp_id;
        private PBMsgItemQuantity _bet_item;

        /// <summary>
        /// camp_id is a ulong varint. Zero matches the declared default and is left off the wire.
        /// </summary>
        [XmlAttribute("camp_id")]
        [ProtoMember(1, IsRequired = false, Name = @"camp_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong camp_id
        {
            get { return _camp_id; }
            set { _camp_id = value; }
        }

        /// <summary>
        /// bet_item starts null and is written only when set. A decoded entry without field 2
        /// therefore has a null bet_item.
        /// </summary>
        [XmlElement("bet_item", Order = 2)]
        [ProtoMember(2, IsRequired = false, Name = @"bet_item", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(null)]
        public PBMsgItemQuantity bet_item
        {
            get { return _bet_item; }
            set { _bet_item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
