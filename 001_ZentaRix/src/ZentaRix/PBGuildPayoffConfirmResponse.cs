/*
 * Answers a payoff confirmation with only a ZigZag-encoded result code under tag 1.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildPayoffConfirmResponse"), XmlType(TypeName = "PBGuildPayoffConfirmResponse")]
	public class PBGuildPayoffConfirmResponse : global::ProtoBuf.IExtensible
	{
	        private int _ret_code = default(int);
		/// <summary>
		/// A code of 0 is the DefaultValue and is not written; ZigZag keeps small negative codes
		/// such as -1 to a single byte.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
  		/// <summary>
  		/// Keeps unrecognised tags so they survive serialization.
  		/// </summary>
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
