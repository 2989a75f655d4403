/*
 * Request carrying a source character id, an integer operation kind and an unsigned cd_time. They
 * are serialized under tags 1 to 3, and none of the values is validated.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[XmlType(TypeName="PBFriendServerHeadIconCheckRequest"), ProtoContract(Name="PBFriendServerHeadIconCheckRequest")]
	[Serializable]
	public class PBFriendServerHeadIconCheckRequest : IExtensible
	{
		private ulong _src_char_id;

		private int _operate_type;

		private ulong _cd_time;

		private IExtension extensionObject;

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

		/// <summary>
		/// ZigZag-encoded, so a value such as -1 costs a single byte on the wire.
		/// </summary>
		[XmlAttribute("operate_type")]
		[ProtoMember(2, IsRequired=false, Name="operate_type", DataFormat=DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int operate_type
		{
			get
			{
				return _operate_type;
			}
			set
			{
				_operate_type = value;
			}
		}

		[XmlAttribute("cd_time")]
		[ProtoMember(3, IsRequired=false, Name="cd_time", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong cd_time
		{
			get
			{
				return _cd_time;
			}
			set
			{
				_cd_time = value;
			}
		}

		/// <summary>
		/// Returns the lazily created store for fields whose tags are not 1 to 3, so they are kept
		/// across a decode and re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
