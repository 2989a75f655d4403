/*
 * Search request made of a source character id, a condition kind and an integer parameter. The
 * class is a plain protobuf-net and XML contract under tags 1 to 3, with no logic of its own.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBFriendServerConditionSearchRequest")]
	[ProtoContract(Name="PBFriendServerConditionSearchRequest")]
	public class PBFriendServerConditionSearchRequest : IExtensible
	{
		private ulong _src_char_id;

		/// <summary>
		/// Set to EFriendCondtionType_Level to match its DefaultValue, so a message without tag 2
		/// reads back as the Level condition.
		/// </summary>
		private EFriendCondtionType _condition_type = EFriendCondtionType.EFriendCondtionType_Level;

		private int _search_param;

		private IExtension extensionObject;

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

		[DefaultValue(EFriendCondtionType.EFriendCondtionType_Level)]
		[ProtoMember(2, IsRequired=false, Name="condition_type", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("condition_type")]
		public EFriendCondtionType condition_type
		{
			get
			{
				return _condition_type;
			}
			set
			{
				_condition_type = value;
			}
		}

		/// <summary>
		/// ZigZag maps signed values to small unsigned ones: 0→0, -1→1, 1→2, -2→3. A negative
		/// parameter therefore stays one byte, where a plain varint would need ten.
		/// </summary>
		[DefaultValue(0)]
		[XmlAttribute("search_param")]
		[ProtoMember(3, IsRequired=false, Name="search_param", DataFormat=DataFormat.ZigZag)]
		public int search_param
		{
			get
			{
				return _search_param;
			}
			set
			{
				_search_param = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
