/*
 * A protobuf-net and XmlSerializer contract carrying a source and a destination character id. It
 * holds data only, and both fields are written as plain varints under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBFriendServerAddContactRequest"), ProtoContract(Name="PBFriendServerAddContactRequest")]
	public class PBFriendServerAddContactRequest : IExtensible
	{
		private ulong _src_char_id;

		private ulong _dest_char_id;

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

		[ProtoMember(2, IsRequired=false, Name="dest_char_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		[XmlAttribute("dest_char_id")]
		public ulong dest_char_id
		{
			get
			{
				return _dest_char_id;
			}
			set
			{
				_dest_char_id = value;
			}
		}

		/// <summary>
		/// Lets protobuf-net keep fields whose tags this class does not declare. The store in
		/// extensionObject is created only when createIfMissing is true, so those fields survive a
		/// decode and re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
