/*
 * Sheet rows for a levelled progression. Three wrapper rows each read one list (of
 * DfnxiuxianDetail, DfnXiuxianLevelReqDetail and DfnXiuxianAdvanceDetail). Each advance row in
 * turn reads a list of DfnXiuxianRequestItem entries. Serial on a wrapper drives the reads of
 * every nested row in stream order, and the getters return the filled arrays and values unchanged.
 * Only the request item's sheet name passes through KeyToValue; every other value is numeric and
 * returned as read.
 */
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// Wrapper whose whole layout is one list of DfnxiuxianDetail rows.
    /// </summary>
    public class DfnXiuxian : SheetDfn
    {
        private DfnxiuxianDetail[] _xiuxianDetail;

        public DfnXiuxian()
        {
        }
            public override void Serial(ref MemStream memStream)
            {
                SheetSerialCommon.SerialList<DfnxiuxianDetail>(ref memStream, ref _xiuxianDetail);
            }

           public DfnxiuxianDetail[] XiuxianDetail
           {
               get
               {
                   return _xiuxianDetail;
               }
           }

    }
    /// <summary>
    /// Ten numeric columns that mix Int32 and UInt32, so each call's width must match its column or
    /// every later column is out of step.
    /// </summary>
    public class DfnxiuxianDetail : SheetDfn
    {
        private int _Request_zhenqi;
        private int _Request_money;
        private uint _Line_quality;
        private uint _Xiuxian_level;
        private int _Xiuxian_point;
        private uint _Increment_property;
        private int _Increment_point;
        private int _All_attribute;
        private int _Cut_down_time;
        private int _AttributeType;
        public DfnxiuxianDetail()
        { }

        /// <summary>
        /// Here the read order matches declaration order: zhenqi and money requests, quality,
        /// level, point, property and point increments, all-attribute, cut-down time, then
        /// attribute type.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream,ref _Request_zhenqi);
            SheetSerialCommon.SerialInt32(ref memStream,ref _Request_money);
            SheetSerialCommon.SerialUInt32(ref memStream,ref _Line_quality);
            SheetSerialCommon.SerialUInt32(ref memStream,ref _Xiuxian_level);
            SheetSerialCommon.SerialInt32(ref memStream,ref _Xiuxian_point);
            SheetSerialCommon.SerialUInt32(ref memStream,ref _Increment_property);
            SheetSerialCommon.SerialInt32(ref memStream,ref _Increment_point);
            SheetSerialCommon.SerialInt32(ref memStream,ref _All_attribute);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Cut_down_time);
            SheetSerialCommon.SerialInt32(ref memStream, ref _AttributeType);
        }
           
        public int Request_zhenqi
        {
            get{return _Request_zhenqi;}
        }

        /// <summary>
        /// Request_monty returns _Request_money, the second value read.
        /// </summary>
        public int Request_monty
        {
            get{return _Request_money;}
        }
        public uint Line_quality
        {
            get{return _Line_quality;}
        }
        public uint Xiuxian_level
        {
            get{return _Xiuxian_level;}
        }
        public int Xiuxian_point
        {
            get{return _Xiuxian_point;}
        }

        public uint Increment_property
        {
            get{return _Increment_property;}
        }
        public int Increment_point
        {
            get { return _Increment_point; }
        }
        public int All_attribute
        {
            get { return _All_attribute; }
        }
        public int Cut_down_time
        {
            get { return _Cut_down_time; }
        }
        public int AttributeType
        {
            get { return _AttributeType; }
        }
    }

    /// <summary>
    /// Wrapper whose whole layout is one list of DfnXiuxianLevelReqDetail rows.
    /// </summary>
    public class DfnXiuxianLevelReq : SheetDfn
    {
        private DfnXiuxianLevelReqDetail[] _XiuxianReqDetail;

        public DfnXiuxianLevelReq()
        { }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnXiuxianLevelReqDetail>(ref memStream,ref _XiuxianReqDetail);
        }
            

        public DfnXiuxianLevelReqDetail[] XiuxianReqDetail
        {
            get { return _XiuxianReqDetail; }
        }
    }

    /// <summary>
    /// Pairs a level with its required level, both read as Int32, whereas DfnXiuxianAdvanceDetail
    /// reads its XiuxianLevel as UInt32.
    /// </summary>
    public class DfnXiuxianLevelReqDetail : SheetDfn
    {
        private int _XiuxianLevel;
        private int _RequestLevel;

        public DfnXiuxianLevelReqDetail()
        { }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _XiuxianLevel);
            SheetSerialCommon.SerialInt32(ref memStream, ref _RequestLevel);
        }

        public int XiuxianLevel
        {
            get { return _XiuxianLevel; }
        }

        /// <summary>
        /// RequestLeve returns _RequestLevel, the second value read.
        /// </summary>
        public int RequestLeve
        {
            get { return _RequestLevel; }
        }

    }
    public class DfnXiuxianAdvance : SheetDfn
    {
        private DfnXiuxianAdvanceDetail[] _DfnXiuxianAdvanceDetail;

        public DfnXiuxianAdvance () {}
        /// <summary>
        /// ZenraLix.MemStream is the same type the other overrides reach through the using
        /// directive.
        /// </summary>
        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialList<DfnXiuxianAdvanceDetail>(ref memStream, ref _DfnXiuxianAdvanceDetail);
        }
    public DfnXiuxianAdvanceDetail[] XiuxianAdvanceDetail
    {
     get{return _DfnXiuxianAdvanceDetail;}
    }
    }

    /// <summary>
    /// One advance step: level and line-quality keys, the items it asks for, currency costs, extra
    /// increments and an attribute type.
    /// </summary>
    public class DfnXiuxianAdvanceDetail :SheetDfn
    {
        private uint _XiuxianLevel;
        private uint _LineQuality;
        private int _Request_money;
        private int _Request_zhenqi;
        private int _Extra_increment_point;
        private uint _Extra_incremnet_property;
        private DfnXiuxianRequestItem[] _XiuxianRequestItem;
        private int _AttributeType;
        public DfnXiuxianAdvanceDetail()
        {
        }
        /// <summary>
        /// The request-item list is read third, right after the two UInt32 keys and before the
        /// money and zhenqi requests, even though it is declared later. All columns after the list
        /// depend on its full layout.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialUInt32(ref memStream, ref _XiuxianLevel);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _LineQuality);
            SheetSerialCommon.SerialList<DfnXiuxianRequestItem>(ref memStream, ref _XiuxianRequestItem);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Request_money);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Request_zhenqi);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Extra_increment_point);
            // Read into _Extra_incremnet_property and exposed as Extra_increment_property.
            SheetSerialCommon.SerialUInt32(ref memStream, ref _Extra_incremnet_property);
            SheetSerialCommon.SerialInt32(ref memStream, ref _AttributeType);
        }
        
        //当前修为等级
        public uint XiuxianLevel
        {
            get { return this._XiuxianLevel; }
        }
        public uint MyLineQuality
        {
            // MyLineQuality returns _LineQuality, the second value read.
            get { return this._LineQuality; }
        }
        public int Request_money
        {
            get { return this._Request_money; }
        }
        public int Request_zhenqi
        {
            get { return this._Request_zhenqi; }
        }
        public int Extra_increment_point
        {
            get { return this._Extra_increment_point; }
        }
        public uint Extra_increment_property
        {
            get { return this._Extra_incremnet_property; }
        }
        public DfnXiuxianRequestItem[]  XiuxianRequestItem
        {
            get {return this._XiuxianRequestItem;}
        }
        public int AttributeType
        {
            get { return _AttributeType; }
        }
    }

    /// <summary>
    /// Also implements DfnReqItem. Its layout is a sheet name string followed by an Int32 count.
    /// </summary>
    public class DfnXiuxianRequestItem : SheetDfn, DfnReqItem
    {
        private string _Request_sheetname;
        private int _Count;
        public DfnXiuxianRequestItem()
        {
        }
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Request_sheetname, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _Count);
        }
       
        public string Request_sheetname
        {
            // Converts the stored key through KeyToValue on each read; Count is returned as
            // stored.
            get { return SheetSerialCommon.KeyToValue(_Request_sheetname);}
         
        }
        public int Count
        {
            get { return this._Count; }
        }
    }
}
