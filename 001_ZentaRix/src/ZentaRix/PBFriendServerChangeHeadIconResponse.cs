/*
 * Response message with a character id, a head icon string, three unsigned values and a return
 * code, mapped to protobuf tags 1 through 6 and to XML attributes. It has only getters and
 * setters; no member checks the values or relates them to one another.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBFriendServerChangeHeadIconResponse"), ProtoContract(Name="PBFriendServerChangeHeadIconResponse")]
	public class PBFriendServerChangeHeadIconResponse : IExtensible
	{
		private ulong _src_char_id;

		private ulong _is_update;

		private ulong _cur_time;

		private ulong _new_time;

		private ulong _ret_code;

		private IExtension extensionObject;

		/// <summary>
		/// Starts as the empty string rather than null, so reading head_icon from a decoded message
		/// that had no tag 3 yields "" and not a null reference.
		/// </summary>
		private string _head_icon = string.Empty;

		[ProtoMember(1, IsRequired=false, Name="src_char_id", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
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

		[XmlAttribute("is_update")]
		[ProtoMember(2, IsRequired=false, Name="is_update", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong is_update
		{
			get
			{
				return _is_update;
			}
			set
			{
				_is_update = value;
			}
		}

		/// <summary>
		/// Written as a length-prefixed UTF-8 string, which is what DataFormat.Default does for
		/// strings in protobuf-net.
		/// </summary>
		[XmlAttribute("head_icon")]
		[ProtoMember(3, IsRequired=false, Name="head_icon", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string head_icon
		{
			get
			{
				return _head_icon;
			}
			set
			{
				_head_icon = value;
			}
		}

		[ProtoMember(4, IsRequired=false, Name="cur_time", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("cur_time")]
		[DefaultValue(0f)]
		public ulong cur_time
		{
			get
			{
				return _cur_time;
			}
			set
			{
				_cur_time = value;
			}
		}

		[XmlAttribute("new_time")]
		[ProtoMember(5, IsRequired=false, Name="new_time", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong new_time
		{
			get
			{
				return _new_time;
			}
			set
			{
				_new_time = value;
			}
		}

		[XmlAttribute("ret_code")]
		[ProtoMember(6, IsRequired=false, Name="ret_code", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong ret_code
		{
			get
			{
				return _ret_code;
			}
			set
			{
				_ret_code = value;
			}
		}

		/// <summary>
		/// Returns the store for fields with tags other than 1 to 6, creating it on demand, so
		/// those fields are carried through a decode and re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
