/*
 * Holds the six fields of PBMsgEquipRuneResponse for protobuf-net and XmlSerializer: a signed
 * ret_code plus five unsigned values. The three fields named after the request's fields each sit
 * one tag higher than in PBMsgEquipRuneRequest, because ret_code takes tag 1. Code copying between
 * the two messages must match them by property, not by tag number.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgEquipRuneResponse")]
	[XmlType(TypeName="PBMsgEquipRuneResponse")]
	public class PBMsgEquipRuneResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code;
		
		private uint _des_mount_slotid;
		
		private uint _des_rune_index;
		
		private uint _rune_index;
		
		private uint _rune_bat_score;
		
		private uint _rune_sheetid;
		
		private IExtension extensionObject;
		
		public PBMsgEquipRuneResponse()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// ret_code is the only signed field and uses TwosComplement, so -1 goes on the wire as a
		/// ten-byte varint rather than the single byte ZigZag would give. The reader must use the
		/// same format to decode it.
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

		
		/// <summary>
		/// With IsRequired=false and a default of 0, protobuf-net omits this field when it is 0, so
		/// a reader cannot tell a sent 0 from an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="des_mount_slotid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("des_mount_slotid")]
		public uint des_mount_slotid
		{
			get
			{
				return this._des_mount_slotid;
			}
			set
			{
				this._des_mount_slotid = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="des_rune_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("des_rune_index")]
		public uint des_rune_index
		{
			get
			{
				return this._des_rune_index;
			}
			set
			{
				this._des_rune_index = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="rune_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("rune_index")]
		public uint rune_index
		{
			get
			{
				return this._rune_index;
			}
			set
			{
				this._rune_index = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="rune_bat_score", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="rune_sheetid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
