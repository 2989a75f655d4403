/*
 * Request naming a source and a destination character plus two integer kinds, from_ty and to_ty.
 * They are encoded under protobuf tags 1 to 4 and as XML attributes of the same names.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBFriendServerMoveTargetRequest"), ProtoContract(Name="PBFriendServerMoveTargetRequest")]
	public class PBFriendServerMoveTargetRequest : IExtensible
	{
		private ulong _src_char_id;

		private int _from_ty;

		private int _to_ty;

		private ulong _dest_char_id;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="src_char_id", DataFormat=DataFormat.TwosComplement)]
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

		/// <summary>
		/// Unlike the ZigZag ints in other messages, from_ty and to_ty use plain varints. The value
		/// 3 takes one byte, but a negative value is sign-extended to 64 bits and takes ten.
		/// </summary>
		[XmlAttribute("from_ty")]
		[ProtoMember(2, IsRequired=false, Name="from_ty", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int from_ty
		{
			get
			{
				return _from_ty;
			}
			set
			{
				_from_ty = value;
			}
		}

		[ProtoMember(3, IsRequired=false, Name="to_ty", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("to_ty")]
		[DefaultValue(0)]
		public int to_ty
		{
			get
			{
				return _to_ty;
			}
			set
			{
				_to_ty = value;
			}
		}

		[DefaultValue(0f)]
		[ProtoMember(4, IsRequired=false, Name="dest_char_id", DataFormat=DataFormat.TwosComplement)]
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
		/// Keeps unrecognized tags in extensionObject, which is created only on request.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
