using System.Collections.Generic;

namespace T3GameClient
{
 	/// <summary>
 	/// In a default instance m_roadList is null, so check it before iterating.
 	/// </summary>
 	internal struct CRegionChest
	{
        // 宝箱ID
		public int m_chestIndex;

		// 在地图上的ID
		public int m_pox;
		public int m_poy;

		// 地图类型	
		public int m_maptype;

		// 宝箱右面的路线
		public List<CRoadChest>	m_roadList;
	}

	// 区域表的结构
	internal struct CRegionInfo
	{
		// 条目索引
		public int m_mapIndex;

		// 场景名
		public string m_scenename;
		/// <summary>
		/// Name shown to players, kept apart from m_scenename.
		/// </summary>
		public string m_showname;
		/// 旧的副本名，使用需要改名
		public string m_dungeonname;


		// 地图坐标
		public int	m_pox;
		/// <summary>
		/// In a default instance m_RoadList is null until a list is assigned.
		/// </summary>
		public int	m_poy;

		// 路线表位置
		public List<CRegionRoad>	m_RoadList;
	}

	// 区域表中的路线表结构
	internal struct CRegionRoad
	{
		// 路线名
		public string m_name;

		// 路线角度
		public int		m_angle;

		// 绘制的X,Y坐标	
		public int		m_pox;
		public int		m_poy;
	}

	// 宝箱表的结构
	internal struct CRoadChest
	{
		// 宝箱ID
		public int	m_roadIndex;

		// 宝箱的图标坐标
		public int	m_pox;
		public int	m_poy;

		// 需要通过区域
		public string m_needPassedRegion;
	}
}
