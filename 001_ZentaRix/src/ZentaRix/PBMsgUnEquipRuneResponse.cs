/*
 * Holds PBMsgUnEquipRuneResponse for protobuf-net and XmlSerializer. A signed ret_code sits at tag
 * 1, the request's src_mount_slotid and src_rune_index move up to tags 2 and 3, and rune_bat_score
 * and rune_sheetid sit at tags 4 and 5. PBMsgEquipRuneResponse uses the same rune_bat_score and
 * rune_sheetid names at tags 5 and 6, so the two responses cannot be decoded with each other's
 * layout.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgUnEquipRuneResponse")]
	[XmlType(TypeName="PBMsgUnEquipRuneResponse")]
	public class PBMsgUnEquipRuneResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code;
		
		private uint _src_mount_slotid;
		
		private uint _src_rune_index;
		
		private uint _rune_bat_score;
		
		private uint _rune_sheetid;
		
		/// <summary>
		/// Keeps fields read from the wire that this class has no property for, so they are written
		/// back out unchanged.
		/// </summary>
		private IExtension extensionObject;
		
		public PBMsgUnEquipRuneResponse()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// The only signed field here. TwosComplement sends negative values as ten-byte varints.
		/// </summary>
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

		
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="src_mount_slotid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("src_mount_slotid")]
		public uint src_mount_slotid
		{
			get
			{
				return this._src_mount_slotid;
			}
			set
			{
				this._src_mount_slotid = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="src_rune_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("src_rune_index")]
		public uint src_rune_index
		{
			get
			{
				return this._src_rune_index;
			}
			set
			{
				this._src_rune_index = value;
			}
		}

		
		/// <summary>
		/// rune_bat_score and rune_sheetid are unsigned, so they cannot hold negatives, and either
		/// one equal to 0 is omitted when the message is written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="rune_bat_score", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("rune_bat_score")]
		public uint rune_bat_score
		{
			get
			{
				return this._rune_bat_score;
			}
			set
			{
				this._rune_bat_score = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="rune_sheetid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("rune_sheetid")]
		public uint rune_sheetid
		{
			get
			{
				return this._rune_sheetid;
			}
			set
			{
				this._rune_sheetid = value;
			}
		}
	}
}
