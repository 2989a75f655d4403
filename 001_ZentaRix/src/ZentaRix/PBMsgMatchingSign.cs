/*
 * Defines the matching-activity messages as protobuf-net contracts that XmlSerializer can also
 * handle. The messages cover listing activities, confirming a match, answering the confirmation,
 * querying and cancelling a sign-up, and pushing list and entry notices. Each class only holds
 * data: the serializer reads and writes the properties by their ProtoMember tag numbers, and the
 * names play no part on the wire. PBMatchingActivity is the shared element type of the two
 * matchingList collections. Every class implements IExtensible, so fields this contract does not
 * know are kept in extensionObject rather than dropped.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;
using System.Collections.Generic;

// === 消息格式定义 ==================

namespace ZentaRix
{

    /* 匹配活动 */
    [Serializable, XmlType(TypeName = "PBMatchingActivity"), ProtoContract(Name = @"PBMatchingActivity")]
    public class PBMatchingActivity : IExtensible
    {
        /// <summary>
        /// The serializers need a public parameterless constructor to create an instance before
        /// they fill in its properties.
        /// </summary>
        public PBMatchingActivity() { }

        /// <summary>
        /// Written as a plain unsigned varint, so values 0 to 127 take one byte and larger ones
        /// take more.
        /// </summary>
        private uint _func_type = default(uint);
        /// <summary>
        /// The tag number, not the property name, identifies the field in binary data. Renumbering
        /// or reusing a tag breaks decoding of data written by the other side. Because the value
        /// matches DefaultValue, a 0 is not written and a missing field reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_type")]
        [DefaultValue(default(uint))]
        public uint func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private uint _func_id = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_id")]
        [DefaultValue(default(uint))]
        public uint func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        /// <summary>
        /// A 64-bit unsigned value encoded as a varint, so it takes up to ten bytes when the high
        /// bits are set.
        /// </summary>
        private ulong _signup_time = default(ulong);
        [ProtoMember(3, IsRequired = false, Name = @"signup_time", DataFormat = DataFormat.TwosComplement), XmlAttribute("signup_time")]
        [DefaultValue(default(ulong))]
        public ulong signup_time
        {
            get { return _signup_time; }
            set { _signup_time = value; }
        }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject and left null until unknown data arrives
        /// or a caller asks for it to be created.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false this returns the existing store or null. With true it
        /// allocates the store into extensionObject through the ref, so later calls reuse it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 匹配活动列表请求 */
    [Serializable, XmlType(TypeName = "PBMsgMatchListRequest"), ProtoContract(Name = @"PBMsgMatchListRequest")]
    public class PBMsgMatchListRequest : IExtensible
    {
        /// <summary>
        /// Has no fields of its own, so an instance serializes to an empty payload unless its
        /// extension object holds unknown fields.
        /// </summary>
        public PBMsgMatchListRequest() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /*  匹配活动列表应答 */
    [Serializable, XmlType(TypeName = "PBMsgMatchListResponse"), ProtoContract(Name = @"PBMsgMatchListResponse")]
    public class PBMsgMatchListResponse : IExtensible
    {
        public PBMsgMatchListResponse() { }

        /// <summary>
        /// ZigZag maps signed values onto small unsigned ones: -1 becomes 1 and 1 becomes 2, one
        /// byte each. Plain two's complement would spend ten bytes on any negative value.
        /// </summary>
        private int _ret_code = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag), XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// Starts as an empty list, so callers can Add without a null check. protobuf-net adds
        /// decoded elements to this existing list.
        /// </summary>
        private List<PBMatchingActivity> _matchingList = new List<PBMatchingActivity>();
        /// <summary>
        /// A repeated field, with each activity written as its own length-delimited nested message
        /// under tag 2. An empty list writes nothing, and the decoder then leaves the list empty.
        /// </summary>
        [ProtoMember(2, Name = @"matchingList", DataFormat = DataFormat.Default)]
        [XmlElement(Order = 2, ElementName = @"matchingList")]
        public List<PBMatchingActivity> matchingList
        {
            get { return _matchingList; }
            set { _matchingList = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 匹配确认通知 */
    [Serializable, XmlType(TypeName = "PBMsgMatchConfirmNotice"), ProtoContract(Name = @"PBMsgMatchConfirmNotice")]
    public class PBMsgMatchConfirmNotice : IExtensible
    {
        /// <summary>
        /// Carries the same tag 1 and 2 layout as PBMatchingActivity, but without signup_time.
        /// </summary>
        public PBMsgMatchConfirmNotice() { }

        private uint _func_type = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_type")]
        [DefaultValue(default(uint))]
        public uint func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private uint _func_id = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_id")]
        [DefaultValue(default(uint))]
        public uint func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 匹配确认应答请求 */
    [Serializable, XmlType(TypeName = "PBMsgMatchConfirmAnswerRequest"), ProtoContract(Name = @"PBMsgMatchConfirmAnswerRequest")]
    public class PBMsgMatchConfirmAnswerRequest : IExtensible
    {
        /// <summary>
        /// The answer is sent back with the func_type and func_id pair from the confirm notice.
        /// </summary>
        public PBMsgMatchConfirmAnswerRequest() { }

        private uint _func_type = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_type")]
        [DefaultValue(default(uint))]
        public uint func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private uint _func_id = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_id")]
        [DefaultValue(default(uint))]
        public uint func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        /// <summary>
        /// The field initializer and DefaultValue both use Agree. An unset answer is therefore
        /// Agree and is left out of the output. A receiver that finds no tag 3 also ends up with
        /// Agree.
        /// </summary>
        private PBMatchConfirmAnswerType _answer = PBMatchConfirmAnswerType.PBMatchConfirmAnswerType_Agree;
        /// <summary>
        /// The enum travels as the varint of its underlying integer value.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"answer", DataFormat = DataFormat.TwosComplement), XmlAttribute("answer")]
        [DefaultValue(PBMatchConfirmAnswerType.PBMatchConfirmAnswerType_Agree)]
        public PBMatchConfirmAnswerType answer
        {
            get { return _answer; }
            set { _answer = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 匹配确认应答返回 */
    [Serializable, XmlType(TypeName = "PBMsgMatchConfirmAnswerResponse"), ProtoContract(Name = @"PBMsgMatchConfirmAnswerResponse")]
    public class PBMsgMatchConfirmAnswerResponse : IExtensible
    {
        public PBMsgMatchConfirmAnswerResponse() { }

        /// <summary>
        /// Only a result code comes back. Any context for the answer has to come from the request
        /// that was sent.
        /// </summary>
        private int _ret_code = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag), XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }



    /* 查询已报名匹配内容 */
    [Serializable, XmlType(TypeName = "PBMsgMatchSignedUpRequest"), ProtoContract(Name = @"PBMsgMatchSignedUpRequest")]
    public class PBMsgMatchSignedUpRequest : IExtensible
    {
        /// <summary>
        /// Uses the same two-tag layout as the other matching requests.
        /// </summary>
        public PBMsgMatchSignedUpRequest() { }

        private uint _func_type = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_type")]
        [DefaultValue(default(uint))]
        public uint func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private uint _func_id = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_id")]
        [DefaultValue(default(uint))]
        public uint func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 查询已报名匹配内容应答 */
    [Serializable, XmlType(TypeName = "PBMsgMatchSignedUpResponse"), ProtoContract(Name = @"PBMsgMatchSignedUpResponse")]
    public class PBMsgMatchSignedUpResponse : IExtensible
    {
        public PBMsgMatchSignedUpResponse() { }

        /// <summary>
        /// Same ZigZag encoding as the other ret_code fields, so small negative codes stay one
        /// byte.
        /// </summary>
        private int _ret_code = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag), XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// A nested message that stays null unless set. A null value is not written at all, and
        /// when tag 2 is absent the receiver keeps null.
        /// </summary>
        private PBParam _code_param = null;
        /// <summary>
        /// Uses DataFormat.Default because it is a nested message and is written length-delimited,
        /// not as a varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"code_param", DataFormat = DataFormat.Default)]
        [XmlElement(Order = 2, ElementName = @"code_param"), DefaultValue(null)]
        public PBParam code_param
        {
            get { return _code_param; }
            set { _code_param = value; }
        }

        /// <summary>
        /// In this response func_type and func_id sit under tags 3 and 4, not 1 and 2 as in the
        /// request. Tags are fixed per message, not per name.
        /// </summary>
        private uint _func_type = default(uint);
        [ProtoMember(3, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_type")]
        [DefaultValue(default(uint))]
        public uint func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private uint _func_id = default(uint);
        [ProtoMember(4, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_id")]
        [DefaultValue(default(uint))]
        public uint func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 取消报名活动匹配 */
    [Serializable, XmlType(TypeName = "PBMsgMatchCancelRequest"), ProtoContract(Name = @"PBMsgMatchCancelRequest")]
    public class PBMsgMatchCancelRequest : IExtensible
    {
        /// <summary>
        /// Takes the same uint pair under tags 1 and 2 as the sign-up query.
        /// </summary>
        public PBMsgMatchCancelRequest() { }

        private uint _func_type = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_type")]
        [DefaultValue(default(uint))]
        public uint func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private uint _func_id = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("func_id")]
        [DefaultValue(default(uint))]
        public uint func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 取消报名活动匹配应答 */
    [Serializable, XmlType(TypeName = "PBMsgMatchCancelResponse"), ProtoContract(Name = @"PBMsgMatchCancelResponse")]
    public class PBMsgMatchCancelResponse : IExtensible
    {
        public PBMsgMatchCancelResponse() { }

        private int _ret_code = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag), XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// Here func_type and func_id are ZigZag ints under tags 2 and 3. In the cancel request
        /// they are uint two's complement under tags 1 and 2. A value of 3 therefore goes out as 6
        /// in this response, and each side has to encode it the way this contract states.
        /// </summary>
        private int _func_type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.ZigZag), XmlAttribute("func_type")]
        [DefaultValue(default(int))]
        public int func_type
        {
            get { return _func_type; }
            set { _func_type = value; }
        }

        private int _func_id = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.ZigZag), XmlAttribute("func_id")]
        [DefaultValue(default(int))]
        public int func_id
        {
            get { return _func_id; }
            set { _func_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }



    /*  匹配活动列表推送通知 */
    [Serializable, XmlType(TypeName = "PBMsgMatchListNotice"), ProtoContract(Name = @"PBMsgMatchListNotice")]
    public class PBMsgMatchListNotice : IExtensible
    {
        public PBMsgMatchListNotice() { }

        /// <summary>
        /// The same repeated activity list as in PBMsgMatchListResponse, but here it sits under tag
        /// 1 with XML order 1 because there is no ret_code.
        /// </summary>
        private List<PBMatchingActivity> _matchingList = new List<PBMatchingActivity>();
        [ProtoMember(1, Name = @"matchingList", DataFormat = DataFormat.Default)]
        [XmlElement(Order = 1, ElementName = @"matchingList")]
        public List<PBMatchingActivity> matchingList
        {
            get { return _matchingList; }
            set { _matchingList = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }



    /* 匹配活动入场通知 */
    [Serializable, XmlType(TypeName = "PBMsgMatchEnterNotice"), ProtoContract(Name = @"PBMsgMatchEnterNotice")]
    public class PBMsgMatchEnterNotice : IExtensible
    {
        public PBMsgMatchEnterNotice() { }

        /// <summary>
        /// Each string is written as a separate length-delimited entry under tag 1, in list order.
        /// An empty list produces no bytes, and a null list on the sender is treated the same way.
        /// </summary>
        private List<string> _act_sheet = new List<string>();
        [ProtoMember(1, Name = @"act_sheet", DataFormat = DataFormat.Default)]
        [XmlElement(Order = 1, ElementName = @"act_sheet")]
        public List<string> act_sheet
        {
            get { return _act_sheet; }
            set { _act_sheet = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
