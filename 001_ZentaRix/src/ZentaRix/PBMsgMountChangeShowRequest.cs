/*
 * Holds the two unsigned fields of PBMsgMountChangeShowRequest, mount_slotid at tag 1 and
 * fashion_index at tag 2, for protobuf-net and XmlSerializer. PBMsgMountChangeShowResponse returns
 * the same two names one tag higher.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountChangeShowRequest")]
	[XmlType(TypeName="PBMsgMountChangeShowRequest")]
	public class PBMsgMountChangeShowRequest : global::ProtoBuf.IExtensible
	{
		private uint _mount_slotid;
		
		private uint _fashion_index;
		
		/// <summary>
		/// Created lazily by protobuf-net through GetExtensionObject and filled with fields this
		/// class has no property for, so unknown tags survive a read-then-write cycle.
		/// </summary>
		private IExtension extensionObject;
		
		public PBMsgMountChangeShowRequest()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="mount_slotid", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("mount_slotid")]
		public uint mount_slotid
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
		/// A fashion_index of 0 is not written, so it reads back as 0 either way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="fashion_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("fashion_index")]
		public uint fashion_index
		{
			get
			{
				return this._fashion_index;
			}
			set
			{
				this._fashion_index = value;
			}
		}
	}
}
