/*
 * Reads a xiuxian role row in order: a role type string, a list of DfnDujie stages (each with its
 * own costs and jing mai data), then a maximum cooldown time.
 */
using UnityEngine;

namespace BellaZo
{
	public class DfnXiuxianRole:SheetDfn
	{
        private string _RoleType;
		private DfnDujie[] _DujieList;
		
		private int _MaxCDTime;
		
		public DfnXiuxianRole ()
		{	
		}
		
		override public void Serial (ref ZenraLix.MemStream memStream)
		{
            SheetSerialCommon.SerialString(ref memStream, ref _RoleType, true);
			SheetSerialCommon.SerialList <DfnDujie>(ref memStream,ref _DujieList);

            SheetSerialCommon.SerialInt32(ref memStream, ref _MaxCDTime);
		}
		
		#region 属性

        public DfnDujie[] DujieList { get { return _DujieList; } }
        public int MaxCDTime { get { return _MaxCDTime; } }
        public string RoleType { get { return _RoleType; } }

        #endregion 属性
	}
}
