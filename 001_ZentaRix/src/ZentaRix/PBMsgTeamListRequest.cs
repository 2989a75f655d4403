/*
 * A client request for a team list, filtered by a purpose enum and two unsigned function values
 * sent as three optional protobuf fields.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamListRequest"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamListRequest")]
	public class PBMsgTeamListRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamListRequest() {}
		
		/// <summary>
		/// The default is PBTeamPurposeType_Guaji. protobuf-net omits the field when it equals this
		/// default, so a receiver that reads nothing for field 1 gets PBTeamPurposeType_Guaji back.
		/// </summary>
		private ZentaRix.PBTeamPurposeType _purpose_type = ZentaRix.PBTeamPurposeType.PBTeamPurposeType_Guaji;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"purpose_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ZentaRix.PBTeamPurposeType.PBTeamPurposeType_Guaji)]
		[global::System.Xml.Serialization.XmlAttribute("purpose_type")]
		public ZentaRix.PBTeamPurposeType purpose_type
		{
			get { return _purpose_type; }
			set { _purpose_type = value; }
		}
		/// <summary>
		/// An unsigned plain varint. 0 is omitted, and a value of 300 is written as two bytes.
		/// </summary>
		private uint _func_type = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"func_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("func_type")]
		public uint func_type
		{
			get { return _func_type; }
			set { _func_type = value; }
		}
		/// <summary>
		/// Uses the same encoding as func_type. The response carries these names as signed ZigZag
		/// ints instead, so 5 here is the byte 5, while 5 there is the byte 10.
		/// </summary>
		private uint _func_id = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"func_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("func_id")]
		public uint func_id
		{
			get { return _func_id; }
			set { _func_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
