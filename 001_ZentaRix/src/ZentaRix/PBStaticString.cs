/*
 * Carries one key and one value string, under protobuf tags 1 and 2, which XmlSerializer writes as
 * attributes of a PBStaticString element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBStaticString")]
	[ProtoContract(Name = "PBStaticString")]
	public class PBStaticString : IExtensible
	{
		private IExtension extensionObject;

		/// <summary>
		/// Both strings start empty, and DefaultValue("") makes an empty key or value absent from
		/// the serialized form.
		/// </summary>
		private string _key = string.Empty;

		private string _value = string.Empty;

		[ProtoMember(1, IsRequired = false, Name = "key", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		[XmlAttribute("key")]
		public string key
		{
			get
			{
				return this._key;
			}
			set
			{
				this._key = value;
			}
		}

		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = "value", DataFormat = DataFormat.Default)]
		[XmlAttribute("value")]
		public string value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		/// <summary>
		/// Keeps protobuf fields that this contract does not declare, so they survive a round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
