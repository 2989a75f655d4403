/*
 * Holds PBMsgMountChangeShowResponse: a signed ret_code at tag 1, followed by mount_slotid and
 * fashion_index. These carry the request's names at tags 2 and 3 instead of 1 and 2.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountChangeShowResponse")]
	[XmlType(TypeName="PBMsgMountChangeShowResponse")]
	public class PBMsgMountChangeShowResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code;
		
		private uint _mount_slotid;
		
		private uint _fashion_index;
		
		private IExtension extensionObject;
		
		public PBMsgMountChangeShowResponse()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// TwosComplement on this signed int means negatives cost ten bytes on the wire. Sender and
		/// reader must agree on the format, so it cannot be switched to ZigZag on one side alone.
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
		/// Unlike PBMsgMountClassUpRequest, which sends mount_slotid as a ZigZag int, this message
		/// sends it as an unsigned varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="mount_slotid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
		
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="fashion_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
