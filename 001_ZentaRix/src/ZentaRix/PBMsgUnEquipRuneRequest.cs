/*
 * Holds the two unsigned fields of PBMsgUnEquipRuneRequest, src_mount_slotid at tag 1 and
 * src_rune_index at tag 2, as a protobuf-net and XmlSerializer contract.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgUnEquipRuneRequest")]
	[XmlType(TypeName="PBMsgUnEquipRuneRequest")]
	public class PBMsgUnEquipRuneRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Uses src_ names where PBMsgEquipRuneRequest uses des_ names. Both fields are unsigned
		/// and kept exactly as set.
		/// </summary>
		private uint _src_mount_slotid;
		
		private uint _src_rune_index;
		
		private IExtension extensionObject;
		
		public PBMsgUnEquipRuneRequest()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="src_mount_slotid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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

		
		/// <summary>
		/// A src_rune_index equal to 0 is left off the wire, so a reader cannot tell an index of 0
		/// from a missing field. PBMsgUnEquipRuneResponse returns it at tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="src_rune_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
	}
}
