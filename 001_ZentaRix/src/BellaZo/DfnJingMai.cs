/*
 * Reads one jing mai entry: its list of DfnAcupoint rows, then name, atlas and sprite strings.
 */
using UnityEngine;

namespace BellaZo
{
	public class DfnJingMai : SheetDfn
	{
        private string _Name;
        private DfnAcupoint[] _DfnAcupointList;
        private string _AtlasName;
        private string _SpriteName;

		
		public DfnJingMai ()
		{	
		}
		
		override public void Serial (ref ZenraLix.MemStream memStream)
		{
			// The acupoint list comes first in the stream, ahead of the name, although the name
			// field is declared first; reordering these reads would misalign every string after
			// it.
			SheetSerialCommon.SerialList <DfnAcupoint>(ref memStream,ref _DfnAcupointList);
            SheetSerialCommon.SerialString(ref memStream, ref _Name, true);
            SheetSerialCommon.SerialString(ref memStream, ref _AtlasName, true);
            SheetSerialCommon.SerialString(ref memStream, ref _SpriteName, true);
		}
		
		#region 属性
		
        /// <summary>
        /// 穴位列表
        /// </summary>
        public DfnAcupoint[] AcupointList { get { return _DfnAcupointList; } }

        /// <summary>
        /// 经络名称
        /// </summary>
        public string JingMaiName { get { return _Name; } }

        /// <summary>
        /// 贴图路径
        /// </summary>
        public string AtlasName { get { return _AtlasName; } }

        /// <summary>
        /// 贴图名称
        /// </summary>
        public string SpriteName { get { return _SpriteName; } }
		

		#endregion 属性
	}
}
