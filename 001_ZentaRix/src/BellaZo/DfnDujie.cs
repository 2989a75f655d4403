/*
 * Reads one dujie stage in stream order: its cost entries, a list of jing mai name strings, a list
 * of property blocks and a name.
 */
using UnityEngine;

namespace BellaZo
{
	public class DfnDujie:SheetDfn
	{
        private DfnCostOne[] _CostOne;
        private string[] _JingMaiList;
        private DfnProperty[] _JingMaiPropertyList;
        private string _Name;

		
		public DfnDujie ()
		{	
		}
		
		override public void Serial (ref ZenraLix.MemStream memStream)
		{
			// Each list element is length-prefixed and read through SerialDfn, so a list left null
			// means the stream count was zero or less.
			SheetSerialCommon.SerialList<DfnCostOne>(ref memStream,ref _CostOne);
            SheetSerialCommon.SerialList (ref memStream, ref _JingMaiList);
            SheetSerialCommon.SerialList<DfnProperty> (ref memStream, ref _JingMaiPropertyList);
            SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
		}
		
		#region 属性

        public DfnCostOne[] GetCostOne { get { return _CostOne; } }
        public string[] JingMaiList { get { return _JingMaiList; } }
        public DfnProperty[] JingMaiPropertyList { get { return _JingMaiPropertyList; } }

        #endregion 属性
	}
}
