/*
 * Holds five settings, three zig-zag integers and two fixed-size floats, as a protobuf-net
 * contract that XmlSerializer can also write as attributes. The field numbers 1 to 5 are the wire
 * identity. A property can be renamed safely, but changing a number makes earlier serialized data
 * decode into the wrong member. Fields in the input that this class does not declare go into the
 * extension object and are written back on the next serialize.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;
namespace ZentaRix
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBOffExpBase")]
    [XmlType(TypeName = "PBOffExpBase")]
    public class PBOffExpBase : global::ProtoBuf.IExtensible
    {
        public PBOffExpBase() {}
        
        private int _push_level = default(int);
        /// <summary>
        /// ZigZag maps signed values to small varints (0→0, -1→1, 1→2, -2→3), so negative numbers
        /// take one or two bytes instead of the ten a plain negative int needs. With DefaultValue
        /// 0, a zero is left out of the output and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"push_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("push_level")]
        public int push_level
        {
            get { return _push_level; }
            set { _push_level = value; }
        }
        private int _max_off_exp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_off_exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("max_off_exp")]
        public int max_off_exp
        {
            get { return _max_off_exp; }
            set { _max_off_exp = value; }
        }
        private int _monster_num = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monster_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("monster_num")]
        public int monster_num
        {
            get { return _monster_num; }
            set { _monster_num = value; }
        }
        private float _computeA = default(float);
        /// <summary>
        /// FixedSize writes the float as exactly four bytes whatever its value. Because it matches
        /// the declared default, 0.0 is skipped entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"computeA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        [XmlAttribute("computeA")]
        public float computeA
        {
            get { return _computeA; }
            set { _computeA = value; }
        }
        private float _computeB = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"computeB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        [XmlAttribute("computeB")]
        public float computeB
        {
            get { return _computeB; }
            set { _computeB = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the unknown-field store in extensionObject only when createIfMissing is true, so
        /// instances that never meet extra fields carry no store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
