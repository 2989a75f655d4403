/*
 * Carries one purchase request as a protobuf-net contract that XmlSerializer can also write. Each
 * property reads and writes a private backing field. The ProtoMember numbers 1 to 6 are what
 * identify the fields on the wire, so properties can be reordered or renamed in C# without effect,
 * but renumbering breaks readers that still use the old numbers. A property left at zero is
 * skipped by both serializers because of its DefaultValue attribute, and the reader then sees zero
 * again.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBConsignBuyRequire")]
    [XmlType(TypeName = "PBConsignBuyRequire")]
    public class PBConsignBuyRequire : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The four uint ids are written FixedSize, so each costs four payload bytes whatever its
        /// value: an id of 7 takes five bytes with its tag, where a varint would take two.
        /// </summary>
        private uint _game_id;
        private uint _gw_id;
        private uint _user_id;
        private uint _role_id;
        /// <summary>
        /// consign_id is fixed64, so a non-zero value always costs eight payload bytes plus one tag
        /// byte.
        /// </summary>
        private ulong _consign_id;
        /// <summary>
        /// balance_account is the only varint field here. It is not zigzag-encoded, so a negative
        /// value such as -1 is sign-extended and takes ten payload bytes, while 0 is not written at
        /// all.
        /// </summary>
        private int _balance_account;

        public PBConsignBuyRequire() { }

        [global::System.Xml.Serialization.XmlAttribute("game_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"game_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint game_id
        {
            get { return _game_id; }
            set { _game_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("gw_id")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gw_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint gw_id
        {
            get { return _gw_id; }
            set { _gw_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("user_id")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("role_id")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("consign_id")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"consign_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong consign_id
        {
            get { return _consign_id; }
            set { _consign_id = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("balance_account")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"balance_account", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int balance_account
        {
            get { return _balance_account; }
            set { _balance_account = value; }
        }

        #region IExtensible

        /// <summary>
        /// Holds fields whose numbers this contract does not declare, so a peer's extra data is
        /// kept across a read and rewrite. Extensible.GetExtensionObject creates it only when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
