/*
 * Holds the two signed fields of PBMsgMountRideOrRestRequest, mount_slotid and ride_or_rest, both
 * ZigZag-encoded at tags 1 and 2 for protobuf-net and XmlSerializer.
 */
namespace ZentaRix
{
	using ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMsgMountRideOrRestRequest")]
	[XmlType(TypeName="PBMsgMountRideOrRestRequest")]
	public class PBMsgMountRideOrRestRequest : global::ProtoBuf.IExtensible
	{
		private int _mount_slotid;
		
		private int _ride_or_rest;
		
		/// <summary>
		/// Holds unknown tags read from the wire so they are kept when the message is serialized
		/// again.
		/// </summary>
		private IExtension extensionObject;
		
		public PBMsgMountRideOrRestRequest()
		{
		}
		
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		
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

		
		/// <summary>
		/// ride_or_rest is an unconstrained int: the setter stores any value, and a value of 0 is
		/// not written at all. PBMsgMountRideOrRestResponse carries the same name at tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="ride_or_rest", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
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
	}
}
