/*
 * Notice about a player event, holding the source character id, an unsigned event id, one integer
 * parameter and one string parameter. Tags 1 to 4 carry them in that order.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBFriendServerPlayerEventNotice"), ProtoContract(Name="PBFriendServerPlayerEventNotice")]
	public class PBFriendServerPlayerEventNotice : IExtensible
	{
		private ulong _src_char_id;

		private uint _event_id;

		/// <summary>
		/// Unsigned and written as a plain varint, so int_param holds no negatives. A value below
		/// 128, such as 100, fits in one byte.
		/// </summary>
		private uint _int_param;

		private IExtension extensionObject;

		/// <summary>
		/// Initialized to the empty string, so an event decoded without tag 4 reports "" for
		/// str_param instead of null.
		/// </summary>
		private string _str_param = string.Empty;

		[XmlAttribute("src_char_id")]
		[ProtoMember(1, IsRequired=false, Name="src_char_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong src_char_id
		{
			get
			{
				return _src_char_id;
			}
			set
			{
				_src_char_id = value;
			}
		}

		[DefaultValue(0L)]
		[ProtoMember(2, IsRequired=false, Name="event_id", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("event_id")]
		public uint event_id
		{
			get
			{
				return _event_id;
			}
			set
			{
				_event_id = value;
			}
		}

		[ProtoMember(3, IsRequired=false, Name="int_param", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("int_param")]
		public uint int_param
		{
			get
			{
				return _int_param;
			}
			set
			{
				_int_param = value;
			}
		}

		[ProtoMember(4, IsRequired=false, Name="str_param", DataFormat=DataFormat.Default)]
		[XmlAttribute("str_param")]
		[DefaultValue("")]
		public string str_param
		{
			get
			{
				return _str_param;
			}
			set
			{
				_str_param = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
