using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// Sheet for one dungeon map record; it only exposes the deserialized fields and tags its sheet
    /// type.
    /// </summary>
    public class RegionMapSheet : EntitySheet
    {
        private DfnRegionMap m2RegionMap = new DfnRegionMap();

        public RegionMapSheet()
        {
        }

        /// <summary>
        /// Build categorized sheet information.
        /// </summary>
        protected override bool BuildSheet()
        {
            // The sheet type is set at build time, so it is unset before BuildSheet runs.
            mSheetType = ESheetType.eST_RegionMap;
            return true;
        }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2RegionMap.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        /// <summary>
        /// 副本名-X级
        /// e.g 黑森林-10级
        /// </summary>
        public string RegionMapName
        {
            get { return m2RegionMap.RegionMapName; }
        }

        /// <summary>
        /// 0：主线 （同一时间只开启一个）
        /// 1：小副本
        /// 2：金币本
        /// 3：经验本
        /// 4：装备本
        /// 5：材料本
        /// 6：符文本
        /// 7：附魔本
        /// 8：任务副本
        /// </summary>
        public uint RegionMapType
        {
            get { return m2RegionMap.RegionMapType; }
        }

        /// <summary>
        /// 副本描述
        /// </summary>
        public string RegionMapLevelDesc
        {
            get { return m2RegionMap.RegionMapLevelDesc; }
        }

        /// <summary>
        /// 子列表， 该列表才在地图显示
        /// </summary>
        public string[] SubList
        {
            // These arrays are returned as held by the record, so callers that change them change
            // the sheet data too.
            get { return m2RegionMap.SubList; }
        }

        /// <summary>
        /// 寻径子列表
        /// </summary>
        public string[] SeekSubList
        {
            get { return m2RegionMap.SeekSubList; }
        }

        /// <summary>
        /// 自己再地图的标示
        /// </summary>
        public int RegionMapId
        {
            get { return m2RegionMap.RegionMapId; }
        }

        /// <summary>
        /// 临时的，不考虑多种箱子
        /// </summary>
        public DfnDungeonChest[] ChestList
        {
            get { return m2RegionMap.ChestList; }
        }

        public DfnDungeonChest RegionChest
        {
            get { return m2RegionMap.RegionChest; }
        }
    }
}
