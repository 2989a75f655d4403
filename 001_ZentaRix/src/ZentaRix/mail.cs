/*
 * Describes mail messages for protobuf-net and XmlSerializer. A PBMail carries ids, the sender
 * name, title, body, send time, status, a list of PBAttachment items and a list of string params.
 * Each PBAttachment names a sheet_id, a quantity and a bind flag. Scalar members become XML
 * attributes, and the two lists become repeated child elements in tag order. Each object keeps
 * protobuf fields it does not declare in its own extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBAttachment")]
	[ProtoContract(Name = "PBAttachment")]
	public class PBAttachment : IExtensible
	{
		private uint _sheet_id;

		private int _quantity;

		private bool _bind;

		private IExtension extensionObject;

		/// <summary>
		/// A uint with TwosComplement is written as a plain varint, so every value up to 4294967295
		/// fits in at most 5 bytes; 0 matches the default and is skipped.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "sheet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("sheet_id")]
		public uint sheet_id
		{
			get
			{
				return this._sheet_id;
			}
			set
			{
				this._sheet_id = value;
			}
		}

		/// <summary>
		/// Uses ZigZag, so a negative quantity stays short on the wire; for example, 3 encodes as 6
		/// and -3 as 5.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "quantity", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		[XmlAttribute("quantity")]
		public int quantity
		{
			get
			{
				return this._quantity;
			}
			set
			{
				this._quantity = value;
			}
		}

		/// <summary>
		/// A false bind equals the default and is left out of both protobuf and XML output.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "bind", DataFormat = DataFormat.Default), DefaultValue(false)]
		[XmlAttribute("bind")]
		public bool bind
		{
			get
			{
				return this._bind;
			}
			set
			{
				this._bind = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable]
	[XmlType(TypeName="PBMail")]
	[ProtoContract(Name = "PBMail")]
	public class PBMail : IExtensible
	{
		private uint _mail_id;

		private uint _sender_id;

		private string _sender_name = string.Empty;

		private string _title = string.Empty;

		private string _body = string.Empty;

		private uint _send_time;

		/// <summary>
		/// Starts as an empty list so incoming repeated tag 7 entries can be appended; assigning
		/// null through the setter removes that guarantee.
		/// </summary>
		private List<PBAttachment> _attachment = new List<PBAttachment>();

		private uint _status;

		/// <summary>
		/// Each string becomes its own param element or tag 9 entry, and the list keeps the order
		/// in which the entries were read.
		/// </summary>
		private List<string> _param = new List<string>();

		private IExtension extensionObject;

		[DefaultValue(0L)]
		[XmlAttribute("mail_id")]
		[ProtoMember(1, IsRequired = false, Name = "mail_id", DataFormat = DataFormat.TwosComplement)]
		public uint mail_id
		{
			get
			{
				return this._mail_id;
			}
			set
			{
				this._mail_id = value;
			}
		}

		[DefaultValue(0L)]
		[XmlAttribute("sender_id")]
		[ProtoMember(2, IsRequired = false, Name = "sender_id", DataFormat = DataFormat.TwosComplement)]
		public uint sender_id
		{
			get
			{
				return this._sender_id;
			}
			set
			{
				this._sender_id = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "sender_name", DataFormat = DataFormat.Default), DefaultValue("")]
		[XmlAttribute("sender_name")]
		public string sender_name
		{
			get
			{
				return this._sender_name;
			}
			set
			{
				this._sender_name = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "title", DataFormat = DataFormat.Default), DefaultValue("")]
		[XmlAttribute("title")]
		public string title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		[XmlAttribute("body")]
		[DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name = "body", DataFormat = DataFormat.Default)]
		public string body
		{
			get
			{
				return this._body;
			}
			set
			{
				this._body = value;
			}
		}

		/// <summary>
		/// Stored as an unsigned varint like mail_id; the code attaches no unit or epoch to the
		/// value.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "send_time", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("send_time")]
		public uint send_time
		{
			get
			{
				return this._send_time;
			}
			set
			{
				this._send_time = value;
			}
		}

		[XmlElement("attachment", Order = 7)]
		[ProtoMember(7, Name = "attachment", DataFormat = DataFormat.Default)]
		public List<PBAttachment> attachment
		{
			get
			{
				return this._attachment;
			}
			set
			{
				this._attachment = value;
			}
		}

		/// <summary>
		/// This class gives no meaning to particular status values; 0 is the default and is not
		/// written.
		/// </summary>
		[XmlAttribute("status")]
		[DefaultValue(0L)]
		[ProtoMember(8, IsRequired = false, Name = "status", DataFormat = DataFormat.TwosComplement)]
		public uint status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		[ProtoMember(9, Name = "param", DataFormat = DataFormat.Default)]
		[XmlElement("param", Order = 9)]
		public List<string> param
		{
			get
			{
				return this._param;
			}
			set
			{
				this._param = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
