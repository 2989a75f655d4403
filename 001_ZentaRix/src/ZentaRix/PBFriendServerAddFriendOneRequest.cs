/*
 * Message holding an add type and a source and a destination character id. protobuf-net serializes
 * them under tags 1 to 3, and XmlSerializer writes them as attributes of the same names.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[ProtoContract(Name="PBFriendServerAddFriendOneRequest")]
	[XmlType(TypeName="PBFriendServerAddFriendOneRequest")]
	public class PBFriendServerAddFriendOneRequest : IExtensible
	{
		private ulong _src_char_id;

		private ulong _dest_char_id;

		/// <summary>
		/// Initialized to the same value as its DefaultValue attribute, so a new object and one
		/// decoded from input without tag 1 report the same add type.
		/// </summary>
		private EFriendAddType _add_ty = EFriendAddType.EFriendAddType_Friend;

		private IExtension extensionObject;

		[DefaultValue(EFriendAddType.EFriendAddType_Friend)]
		[ProtoMember(1, IsRequired=false, Name="add_ty", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("add_ty")]
		public EFriendAddType add_ty
		{
			get
			{
				return _add_ty;
			}
			set
			{
				_add_ty = value;
			}
		}

		/// <summary>
		/// The tag numbering puts add_ty first, so src_char_id is tag 2 here but tag 1 in
		/// PBFriendServerAddContactRequest. The two messages therefore cannot be decoded as each
		/// other.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="src_char_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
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

		[ProtoMember(3, IsRequired=false, Name="dest_char_id", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("dest_char_id")]
		[DefaultValue(0f)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
