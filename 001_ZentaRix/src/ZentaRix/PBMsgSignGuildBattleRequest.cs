/*
 * Request carrying a battle_id and an apply_cost as protobuf-net fields 1 and 2, also mappable to
 * XML attributes of the same names.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [Serializable, XmlType(TypeName = "PBMsgSignGuildBattleRequest"), ProtoContract(Name = @"PBMsgSignGuildBattleRequest")]
    public class PBMsgSignGuildBattleRequest : IExtensible
    {
        private ulong _battle_id;
        private int _apply_cost;

        [XmlAttribute("battle_id")]
        [ProtoMember(1, IsRequired = false, Name = @"battle_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong battle_id
        {
            get { return _battle_id; }
            set { _battle_id = value; }
        }

        /// <summary>
        /// apply_cost is a signed int in ZigZag form. A cost of 0 is not written at all, so the
        /// reader falls back to the field's initial value of 0.
        /// </summary>
        [XmlAttribute("apply_cost")]
        [ProtoMember(2, IsRequired = false, Name = @"apply_cost", DataFormat = DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int apply_cost
        {
            get { return _apply_cost; }
            set { _apply_cost = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
