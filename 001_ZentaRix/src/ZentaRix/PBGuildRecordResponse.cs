/*
 * Returns daily record data as a nested message under tag 1, alongside a ZigZag operator_type
 * under tag 2 that matches the field of that name in the record request.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, XmlType(TypeName = "PBGuildRecordResponse"), global::ProtoBuf.ProtoContract(Name=@"PBGuildRecordResponse")]
	public class PBGuildRecordResponse : global::ProtoBuf.IExtensible
	{
		  private PBGuildDailyRecordMore _record_info;
  		/// <summary>
  		/// Null until set; a null record is not written, so receivers must handle a missing
  		/// record_info.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"record_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("record_info", Order = 1)]
		 public PBGuildDailyRecordMore record_info
		{
		  get { return _record_info; }
			set { _record_info = value; }
		}
	        private int _operator_type = default(int);
		/// <summary>
		/// Left off the wire when 0, like every other int with a zero DefaultValue in these
		/// messages.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"operator_type", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("operator_type")]
		public int operator_type
		{
			get { return _operator_type; }
			set { _operator_type = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
