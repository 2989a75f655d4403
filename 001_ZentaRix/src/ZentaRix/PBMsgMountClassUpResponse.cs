/*
 * Holds PBMsgMountClassUpResponse: a TwosComplement ret_code, four ZigZag ints, an unsigned
 * show_idx, a repeated list of PBMsgMountFashion and an optional PBMsgRuneSlot sub-message. Tags
 * run 1 to 8 in the order ret_code, mount_slotid, mount_sheetid, active_mount_slotid,
 * battle_score, mount_fashion, show_idx, rune_slot. That tag order, not the order the fields are
 * declared in, decides where each value sits on the wire.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountClassUpResponse")]
	[XmlType(TypeName="PBMsgMountClassUpResponse")]
	public class PBMsgMountClassUpResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code;
		
		private int _mount_slotid;
		
		private int _mount_sheetid;
		
		private int _active_mount_slotid;
		
		private int _battle_score;

        private uint _show_idx;
        
        /// <summary>
        /// Starts as an empty list, so protobuf-net appends decoded mount_fashion entries into it
        /// and a fresh instance never returns null. Assigning null through the setter removes that.
        /// </summary>
        private List<PBMsgMountFashion> _mount_fashion = new List<PBMsgMountFashion>();
		
		private IExtension extensionObject;

        /// <summary>
        /// Null until a rune_slot sub-message is set or read. protobuf-net writes nothing for tag 8
        /// while it is null, so readers must check for null.
        /// </summary>
        private PBMsgRuneSlot _rune_slot = null;
		
		public PBMsgMountClassUpResponse()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="ret_code", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		
		/// <summary>
		/// The ZigZag int fields map -3 to 5 and 3 to 6 before varint encoding. The receiver must
		/// decode tags 2 to 5 as ZigZag too.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="mount_slotid", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("mount_slotid")]
		public int mount_slotid
		{
			get
			{
				return this._mount_slotid;
			}
			set
			{
				this._mount_slotid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="mount_sheetid", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("mount_sheetid")]
		public int mount_sheetid
		{
			get
			{
				return this._mount_sheetid;
			}
			set
			{
				this._mount_sheetid = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="active_mount_slotid", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("active_mount_slotid")]
		public int active_mount_slotid
		{
			get
			{
				return this._active_mount_slotid;
			}
			set
			{
				this._active_mount_slotid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="battle_score", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("battle_score")]
		public int battle_score
		{
			get
			{
				return this._battle_score;
			}
			set
			{
				this._battle_score = value;
			}
		}
		
		/// <summary>
		/// Each list element is written as its own length-delimited tag-6 entry, and an empty list
		/// writes nothing. XmlSerializer emits one mount_fashion element per item.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name="mount_fashion", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[XmlElement("mount_fashion", Order=6)]
		public List<PBMsgMountFashion> mount_fashion
		{
			get
			{
				return this._mount_fashion;
			}
			set
			{
				this._mount_fashion = value;
			}
		}
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "show_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        [XmlAttribute("show_idx")]
        public uint show_idx
        {
            get
            {
                return this._show_idx;
            }
            set
            {
                this._show_idx = value;
            }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "rune_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("rune_slot", Order = 8)]
        [DefaultValue(null)]
        public PBMsgRuneSlot rune_slot
        {
            get
            {
                return this._rune_slot;
            }
            set
            {
                this._rune_slot = value;
            }
        }
	}

}
