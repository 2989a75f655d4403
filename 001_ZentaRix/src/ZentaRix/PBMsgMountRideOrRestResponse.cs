/*
 * Holds the nine signed fields of PBMsgMountRideOrRestResponse for protobuf-net and XmlSerializer.
 * ret_code at tag 1 uses TwosComplement, and mount_slotid and ride_or_rest follow at tags 2 and 3,
 * one tag higher than in the request. server_map_id and the server_x, server_y, server_z triple
 * sit at tags 4 to 7, and mount_class and mount_show_type close at tags 8 and 9, all in ZigZag.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountRideOrRestResponse")]
	[XmlType(TypeName="PBMsgMountRideOrRestResponse")]
	public class PBMsgMountRideOrRestResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code;
		
		private int _mount_slotid;
		
		private int _ride_or_rest;
		
		private int _server_map_id;
		
		private int _server_x;
		
		private int _server_y;
		
		private int _server_z;
		
		private int _mount_class;
		
		private int _mount_show_type;
		
		private IExtension extensionObject;
		
		public PBMsgMountRideOrRestResponse()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// A negative ret_code under TwosComplement is sent as ten bytes. The reader has to decode
		/// tag 1 the same way or it gets a different number.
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

		
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="ride_or_rest", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("ride_or_rest")]
		public int ride_or_rest
		{
			get
			{
				return this._ride_or_rest;
			}
			set
			{
				this._ride_or_rest = value;
			}
		}

		/// <summary>
		/// server_map_id and the three coordinates are stored exactly as set, with no validation or
		/// conversion in the setters.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="server_map_id", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("server_map_id")]
		public int server_map_id
		{
			get
			{
				return this._server_map_id;
			}
			set
			{
				this._server_map_id = value;
			}
		}
		
		
		/// <summary>
		/// ZigZag keeps negative coordinates short: server_x = -100 is written as 199, a two-byte
		/// varint, instead of ten bytes. A coordinate of 0 is omitted, so a reader sees 0 whether
		/// it was sent or not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="server_x", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("server_x")]
		public int server_x
		{
			get
			{
				return this._server_x;
			}
			set
			{
				this._server_x = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="server_y", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("server_y")]
		public int server_y
		{
			get
			{
				return this._server_y;
			}
			set
			{
				this._server_y = value;
			}
		}

		
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="server_z", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("server_z")]
		public int server_z
		{
			get
			{
				return this._server_z;
			}
			set
			{
				this._server_z = value;
			}
		}

		
		/// <summary>
		/// Tags 8 and 9 extend the message past the fields named after the request's fields. Any
		/// int value is kept as set, and 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="mount_class", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("mount_class")]
		public int mount_class
		{
			get
			{
				return this._mount_class;
			}
			set
			{
				this._mount_class = value;
			}
		}
		
		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="mount_show_type", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("mount_show_type")]
		public int mount_show_type
		{
			get
			{
				return this._mount_show_type;
			}
			set
			{
				this._mount_show_type = value;
			}
		}
	}
}
