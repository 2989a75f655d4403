/*
 * Confirms a guild payoff by sending the chosen payoff enum under tag 1.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildPayoffConfirmRequest")]
		[XmlType(TypeName="PBGuildPayoffConfirmRequest")]
	public class PBGuildPayoffConfirmRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The initializer and DefaultValue are both eGuild_Average, so choosing that type sends an
		/// empty message and the reader still ends with eGuild_Average; changing one without the
		/// other breaks this.
		/// </summary>
		private PBEGuildPayoffType _payoff_type = PBEGuildPayoffType.eGuild_Average;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payoff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(PBEGuildPayoffType.eGuild_Average)]
		[XmlAttribute("payoff_type")]
		public PBEGuildPayoffType payoff_type
		{
			get { return _payoff_type; }
			set { _payoff_type = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
