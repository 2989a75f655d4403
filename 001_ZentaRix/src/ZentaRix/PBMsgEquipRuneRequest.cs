/*
 * Holds the three unsigned fields of PBMsgEquipRuneRequest as a protobuf-net contract that
 * XmlSerializer can also write, each kept in its own private field. Renaming a C# property does
 * not change the protobuf or XML output, because both names are given explicitly in the
 * attributes. Changing a tag number (1 to 3) or a DataFormat does change it.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgEquipRuneRequest")]
	[XmlType(TypeName="PBMsgEquipRuneRequest")]
	public class PBMsgEquipRuneRequest : global::ProtoBuf.IExtensible
	{
		private uint _des_mount_slotid;
		
		private uint _des_rune_index;
		
		private uint _rune_index;
		
		/// <summary>
		/// Keeps any fields read from the wire whose tags this class does not declare, so they are
		/// written back out when the message is serialized again.
		/// </summary>
		private IExtension extensionObject;
		
		public PBMsgEquipRuneRequest()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="des_mount_slotid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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

		
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="des_rune_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
		
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="rune_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
	}
}
