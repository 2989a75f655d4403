/*
 * Defines three protobuf-net contracts, also XML-serializable, for setting a team purpose: a
 * request that names a func_type and func_id pair, a response with a result code, and a notice
 * that repeats the pair plus a no_purpose flag. Unlike the matching messages, these carry
 * func_type and func_id as signed ZigZag ints. A value passed between the two sets is therefore
 * encoded differently on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

// === 接口定义 ==================

namespace ZentaRix
{
    // 接口 1 - SetTeamPurposeRequest

    [Serializable, XmlType(TypeName = "PBMsgSetTeamPurposeRequest"), ProtoContract(Name = @"PBMsgSetTeamPurposeRequest")]
    public class PBMsgSetTeamPurposeRequest : IExtensible
    {
        public PBMsgSetTeamPurposeRequest() { }
        
        /// <summary>
        /// ZigZag encoding means 5 travels as 10 and -1 as 1. A 0 equals DefaultValue and is left
        /// out of the output.
        /// </summary>
        private int _func_type = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"func_type", DataFormat = DataFormat.ZigZag), XmlAttribute("func_type")]
        public int func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private int _func_id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"func_id", DataFormat = DataFormat.ZigZag), XmlAttribute("func_id")]
        public int func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Keeps unknown incoming fields so that reserializing the request preserves them. The
        /// store is only allocated when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
    }


    //	 接口 2 - SetTeamPurposeResponse

    [Serializable, XmlType(TypeName = "PBMsgSetTeamPurposeResponse"), ProtoContract(Name = @"PBMsgSetTeamPurposeResponse")]
    public class PBMsgSetTeamPurposeResponse : IExtensible
    {
        public PBMsgSetTeamPurposeResponse() { }

        /// <summary>
        /// A result code of 0 is the default and is not written, so the receiver reads an absent
        /// tag 1 as 0.
        /// </summary>
        private int _ret_code = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag), XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    // 接口 3 - TeamPurposeNotice
    
    [Serializable, XmlType(TypeName = "PBMsgTeamPurposeNotice"), ProtoContract(Name = @"PBMsgTeamPurposeNotice")]
    public class PBMsgTeamPurposeNotice : IExtensible
    {
        public PBMsgTeamPurposeNotice() { }
        
        /// <summary>
        /// Tags 1 and 2 match the request's layout, so both messages decode func_type and func_id
        /// the same way.
        /// </summary>
        private int _func_type = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"func_type", DataFormat = DataFormat.ZigZag), XmlAttribute("func_type")]
        public int func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private int _func_id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"func_id", DataFormat = DataFormat.ZigZag), XmlAttribute("func_id")]
        public int func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        /// <summary>
        /// False equals the declared default, so it is not written, and a notice without tag 3
        /// decodes as false. Only true costs bytes on the wire, encoded as a one-byte varint.
        /// </summary>
        private bool _no_purpose = default(bool);
        [DefaultValue(false)]
        [ProtoMember(3, IsRequired = false, Name=@"no_purpose", DataFormat = DataFormat.Default), XmlAttribute("no_purpose")]
        public bool no_purpose
        {
            get { return _no_purpose; }
            set { _no_purpose = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
