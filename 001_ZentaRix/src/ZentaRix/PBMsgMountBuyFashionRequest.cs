/*
 * Holds the three unsigned fields of PBMsgMountBuyFashionRequest as a protobuf-net and
 * XmlSerializer contract, each backed by its own private field with no checks in the setters.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountBuyFashionRequest")]
	[XmlType(TypeName="PBMsgMountBuyFashionRequest")]
	public class PBMsgMountBuyFashionRequest : global::ProtoBuf.IExtensible
	{
		private uint _mount_slotid;
		
		private uint _fashion_index;
		
		/// <summary>
		/// buytime is stored and sent exactly as given. Like the other fields it is a plain uint
		/// varint, so any value from 0 to 4294967295 round-trips, and 0 is left off the wire
		/// because it matches the declared default.
		/// </summary>
		private uint _buytime;
		
		private IExtension extensionObject;
		
		public PBMsgMountBuyFashionRequest()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// Tag 1 here must match the tag the receiving side uses for mount_slotid.
		/// </summary>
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
		
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="buytime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("buytime")]
		public uint buytime
		{
			get
			{
				return this._buytime;
			}
			set
			{
				this._buytime = value;
			}
		}
	}
}
