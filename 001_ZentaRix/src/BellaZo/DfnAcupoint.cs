/*
 * Holds one acupoint row read from a sheet stream: a nested property block, a list of cost
 * entries, three integer limits and a display name. Serial has to read fields in exactly the
 * stream's order, because each read advances the shared stream position.
 */
using UnityEngine;

namespace BellaZo
{
	public class DfnAcupoint:SheetDfn
	{
		private DfnProperty _Property;
        private DfnCostOne[] _CostItem;
        private int _CdTime;
        private int _DujieLevel;
        private int _PlayerLevel;
        private string _PointName;

		
		public DfnAcupoint ()
		{	
		}
		
		override public void Serial (ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialDfn<DfnProperty>(ref memStream,ref _Property);
			SheetSerialCommon.SerialList <DfnCostOne>(ref memStream,ref _CostItem);

            // The stream order is CdTime, then PlayerLevel, then DujieLevel, which differs from
            // the field declaration order; swapping the two level reads would mix the levels up.
            SheetSerialCommon.SerialInt32(ref memStream, ref _CdTime);
            SheetSerialCommon.SerialInt32(ref memStream, ref _PlayerLevel);
            SheetSerialCommon.SerialInt32(ref memStream, ref _DujieLevel);
            SheetSerialCommon.SerialString(ref memStream, ref _PointName, true);
		}
		
		#region 属性
        public DfnProperty GetProperty { get { return _Property; } }
        public DfnCostOne[] GetCostItem { get { return _CostItem; } }
        public int GetCDTime { get { return _CdTime; } }
        public int DujieLevel { get { return _DujieLevel; } }
        public int PlayerLeve { get { return _PlayerLevel; } }
        public string PointName { get { return _PointName; } }
		
		#endregion 属性
	}
}
