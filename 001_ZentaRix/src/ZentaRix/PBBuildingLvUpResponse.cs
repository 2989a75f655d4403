/*
 * Returns the outcome of a building level-up as a protobuf-net message: a ZigZag-encoded result
 * code, an optional nested building, and four more signed counters, each under its own wire tag.
 * Unknown tags read from the wire are held in the extension object, so serializing the message
 * again does not drop them.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBuildingLvUpResponse"), XmlType(TypeName = "PBBuildingLvUpResponse")]
	public class PBBuildingLvUpResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code = default(int);
		/// <summary>
		/// ZigZag maps signed values to small unsigned ones (0→0, -1→1, 1→2, -2→3), so a negative
		/// code costs one byte instead of ten; the tag number 1 and the format must match the
		/// sender's.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		  private PBBuilding _building;
  		/// <summary>
  		/// A nested message under tag 2; it starts null, and a null value is simply not written.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"building", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("building", Order = 2)]
		 public PBBuilding building
		{
		  get { return _building; }
			set { _building = value; }
		}
		private int _publish_times = default(int);
		[ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"publish_times", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("publish_times")]
		public int publish_times
		{
			get { return _publish_times; }
			set { _publish_times = value; }
		}
		private int _left_time = default(int);
		[ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"left_time", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("left_time")]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private int _finish_task_count = default(int);
		[ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"finish_task_count", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("finish_task_count")]
		public int finish_task_count
		{
			get { return _finish_task_count; }
			set { _finish_task_count = value; }
		}
		private int _guild_money = default(int);
		[ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"guild_money", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("guild_money")]
		public int guild_money
		{
			get { return _guild_money; }
			set { _guild_money = value; }
		}
  		/// <summary>
  		/// Extensible.GetExtensionObject creates this lazily when createIfMissing is true; it
  		/// stores fields whose tags this class does not declare.
  		/// </summary>
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
