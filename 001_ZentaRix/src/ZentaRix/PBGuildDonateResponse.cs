/*
 * Reports the result of a donation: two plain integers (tags 1 and 5) and two nested messages
 * (tags 2 and 3) for a member entry and a daily record. The integer fields here use
 * TwosComplement, unlike the ZigZag integers in the other responses, so the decoding side must use
 * the same formats.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildDonateResponse"), XmlType(TypeName = "PBGuildDonateResponse")]
	public class PBGuildDonateResponse : global::ProtoBuf.IExtensible
	{
	        private int _guild_money = default(int);
		/// <summary>
		/// Zero matches the DefaultValue and is left off the wire; the receiver then reads the
		/// initializer, which is also zero.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guild_money", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		[XmlAttribute("guild_money")]
		public int guild_money
		{
			get { return _guild_money; }
			set { _guild_money = value; }
		}
		  private PBGuildMember _my_info;
  		/// <summary>
  		/// Both nested members carry XmlElement Order values, which XmlSerializer requires once any
  		/// element in a class is ordered.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"my_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("my_info", Order = 2)]
		 public PBGuildMember my_info
		{
		  get { return _my_info; }
			set { _my_info = value; }
		}
		  private PBGuildDailyRecordMore _donate_record;
  		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"donate_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("donate_record", Order = 3)]
		 public PBGuildDailyRecordMore donate_record
		{
		  get { return _donate_record; }
			set { _donate_record = value; }
		}
			
        private int _history_money = default(int);
		[ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"history_money", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		[XmlAttribute("history_money")]
		public int history_money
		{
			get { return _history_money; }
			set { _history_money = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
