/*
 * Holds the single mount_slotid field of PBMsgMountClassUpRequest for protobuf-net and
 * XmlSerializer.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountClassUpRequest")]
	[XmlType(TypeName="PBMsgMountClassUpRequest")]
	public class PBMsgMountClassUpRequest : global::ProtoBuf.IExtensible
	{
		private int _mount_slotid;
		
		private IExtension extensionObject;
		
		public PBMsgMountClassUpRequest()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// mount_slotid is a signed int with ZigZag encoding, so -1 is written as 1 and 1 as 2,
		/// which keeps small negatives to one byte. A value of 0 is omitted entirely.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired=false, Name="mount_slotid", DataFormat=ProtoBuf.DataFormat.ZigZag)]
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
	}
}
