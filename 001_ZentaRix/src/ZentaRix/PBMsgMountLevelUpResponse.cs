/*
 * Holds the five signed fields of PBMsgMountLevelUpResponse for protobuf-net and XmlSerializer.
 * ret_code sits at tag 1 in TwosComplement, then mount_slotid, level, exp and battle_score sit at
 * tags 2 to 5 in ZigZag.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountLevelUpResponse")]
	[XmlType(TypeName="PBMsgMountLevelUpResponse")]
	public class PBMsgMountLevelUpResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code;
		
		private int _mount_slotid;
		
		private int _level;
		
		private int _exp;
		
		private int _battle_score;
		
		private IExtension extensionObject;
		
		public PBMsgMountLevelUpResponse()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		
		/// <summary>
		/// Unlike the other four fields, ret_code is TwosComplement, so a value of -2 costs ten
		/// bytes here. The same value in a ZigZag field is the single byte 3.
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

		/// <summary>
		/// level and exp are plain ints with no range checks, and each value is kept as set. Any
		/// field equal to 0 is skipped when written, so an absent tag and a 0 read back the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="level", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(0)]
		[XmlAttribute("level")]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="exp", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("exp")]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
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
	}
}
