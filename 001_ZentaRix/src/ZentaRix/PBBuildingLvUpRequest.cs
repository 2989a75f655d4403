/*
 * Carries one guild-building enum as a protobuf-net message that XmlSerializer can also handle,
 * and keeps any unknown wire fields through the IExtensible hook.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBuildingLvUpRequest"), XmlType(TypeName = "PBBuildingLvUpRequest")]
	public class PBBuildingLvUpRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The initializer and DefaultValue both name eGuildBuilding_None, and protobuf-net omits a
		/// field equal to its DefaultValue, so the two must stay equal or a reader would end up
		/// with a different value than was sent.
		/// </summary>
		private PBEGuildingBuildingType _building_type = PBEGuildingBuildingType.eGuildBuilding_None;
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"building_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(PBEGuildingBuildingType.eGuildBuilding_None)]
		[XmlAttribute("building_type")]
		public PBEGuildingBuildingType building_type
		{
			get { return _building_type; }
			set { _building_type = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
