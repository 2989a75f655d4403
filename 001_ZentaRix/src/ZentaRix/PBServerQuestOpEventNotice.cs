/*
 * Quest event notice with a character id, a string event type and a signed count. protobuf-net
 * serializes them under tags 1 to 3, and XmlSerializer writes them as attributes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[ProtoContract(Name="PBServerQuestOpEventNotice")]
	[XmlType(TypeName="PBServerQuestOpEventNotice")]
	public class PBServerQuestOpEventNotice : IExtensible
	{
		private ulong _char_id;

		/// <summary>
		/// The event kind is a string, not an enum, so any text is accepted. It stays empty until
		/// set or decoded from tag 2.
		/// </summary>
		private string _event_type = string.Empty;

		private int _event_count;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="char_id", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("char_id")]
		[DefaultValue(0f)]
		public ulong char_id
		{
			get
			{
				return _char_id;
			}
			set
			{
				_char_id = value;
			}
		}

		[DefaultValue("")]
		[ProtoMember(2, IsRequired=false, Name="event_type", DataFormat=DataFormat.Default)]
		[XmlAttribute("event_type")]
		public string event_type
		{
			get
			{
				return _event_type;
			}
			set
			{
				_event_type = value;
			}
		}

		/// <summary>
		/// ZigZag-encoded: a count of -2 maps to 3 and a count of 5 maps to 10, each taking one
		/// byte.
		/// </summary>
		[DefaultValue(0)]
		[XmlAttribute("event_count")]
		[ProtoMember(3, IsRequired=false, Name="event_count", DataFormat=DataFormat.ZigZag)]
		public int event_count
		{
			get
			{
				return _event_count;
			}
			set
			{
				_event_count = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
