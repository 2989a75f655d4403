/*
 * Search request with a source character id under tag 1 and an info string under tag 2. The class
 * only holds the values and does no matching itself.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[ProtoContract(Name="PBFriendServerSearchRequest")]
	[XmlType(TypeName="PBFriendServerSearchRequest")]
	public class PBFriendServerSearchRequest : IExtensible
	{
		private ulong _src_char_id;

		private IExtension extensionObject;

		/// <summary>
		/// Empty by default, so a decoded request that lacks tag 2 gives an empty info rather than
		/// null.
		/// </summary>
		private string _info = string.Empty;

		[DefaultValue(0f)]
		[ProtoMember(1, IsRequired=false, Name="src_char_id", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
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

		[DefaultValue("")]
		[ProtoMember(2, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
		[XmlAttribute("info")]
		public string info
		{
			get
			{
				return _info;
			}
			set
			{
				_info = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
