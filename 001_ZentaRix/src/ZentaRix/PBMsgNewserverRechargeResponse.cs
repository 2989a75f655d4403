/*
 * Declares a three-field reply of ZigZag ints, ret_code, id and state, at tags 1 to 3, all as XML
 * attributes. Tag 1 is ret_code here and day in PBMsgNewserverRechargeRequest, so a request's
 * bytes decoded as this type would put day into ret_code.
 */
using System;
using ProtoBuf;
using ZentaRix;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    [Serializable, ProtoContract(Name = @"PBMsgNewserverRechargeResponse")]
    [XmlType(TypeName = @"PBMsgNewserverRechargeResponse")]
    public class PBMsgNewserverRechargeResponse : IExtensible
    {

        public PBMsgNewserverRechargeResponse() {    }

        private int _ret_code;
        /// <summary>
        /// A value of -1 goes on the wire as 1, and 0 is not written at all, so a reply whose
        /// fields are all 0 is empty.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private int _id;
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("id")]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Unchecked int; the class assigns no meaning to particular values and omits 0 when
        /// writing.
        /// </summary>
        private int _state;
        [ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("state")]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
