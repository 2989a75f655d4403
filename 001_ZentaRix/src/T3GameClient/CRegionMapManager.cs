/*
 * Holds client-side region map data for the dungeon chapter screens. This covers chapter layout
 * parsed from XML, map and chest positions, chest claim states, sweep results and star totals. The
 * config loaders clear and refill the lists from XML text. The lookup methods then scan those
 * lists linearly and fall back to a zero vector, 0, "g1" or an empty string when nothing matches.
 * Chest state arrives from server responses through SetChestStatus and the Update…ChestStatus
 * methods, which change stored flags, hide reward objects and raise client events so listeners can
 * refresh. Several lookups also compare against DungeonManager's current dungeon group type, so
 * their answers change when that type changes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZentaRix;
using UnityEngine;
using Common;
using BellaZo;
using System.IO;
using LorvoNor;
using T3GameClient;
using GalsaTix;

namespace T3GameClient
{
    /// <summary>
    /// Singleton, so the lists and fields below are one shared copy, written by the XML loaders and
    /// the response handlers and read by every caller. A reload or a new response replaces what
    /// earlier callers saw.
    /// </summary>
    class CRegionMapManager : Singleton<CRegionMapManager>
    {
        /// <summary>
        /// Set by SetCurChapter and by GetOpenChapter; it stays null until one of them runs.
        /// </summary>
        private CRegionChapterDetail m_RegionDetail;

        /// <summary>
        /// Filled by LoadMapConfig from map elements and searched by map index or by dungeon sheet
        /// name.
        /// </summary>
        private List<CRegionInfo> m_RegionInfoList = new List<CRegionInfo>();
        /// <summary>
        /// Filled by LoadMapConfig from mapchest elements, each carrying its own list of road
        /// chests.
        /// </summary>
        private List<CRegionChest> m_RegionChestList = new List<CRegionChest>();
        /// <summary>
        /// Chest claim flags per region sheet. The response handlers in this class only update
        /// entries already present and never add new ones.
        /// </summary>
        public List<CChestStatus> m_ChestStatusList = new List<CChestStatus>();
        public List<CRegionRush> m_RushList = new List<CRegionRush>();
        /// <summary>
        /// Reward objects per region sheet; the Update…ChestStatus methods hide the entries whose
        /// sheetId matches the claimed region.
        /// </summary>
        public List<CObjList> m_TeleAwardList = new List<CObjList>();

        /// <summary>
        /// Searched by GetStarNum on index together with dungeon group type.
        /// </summary>
        public List<CStarNum> m_StarNumList = new List<CStarNum>();

        public string m_LoseOpenUI = string.Empty;

        /// <summary>
        /// Chapter buttons parsed from Chapter elements; a chapter's position in this list is the
        /// number GetCurChapter(int) returns.
        /// </summary>
        public List<CChapterInfo> m_ChapterList = new List<CChapterInfo>();
        /// <summary>
        /// Chapter header rows from Chapternode elements, matched on ChapterId together with the
        /// Common attribute stored as hardType.
        /// </summary>
        public List<CChapterHeadInfo> mChapterHead = new List<CChapterHeadInfo>();

        /// <summary>
        /// Rewards shown as tips when a region chest claim response is handled; it is read there
        /// and left unchanged afterwards.
        /// </summary>
        public List<RewarBoxItem> rewardList;

        /// <summary>
        /// Written from the sweep response's sheet id in SetRushList.
        /// </summary>
        public uint m_CurWipeRegionSheetID = 0; // 当前行动力的录像副本id

        public CRegionMapManager()
        {
        }

        /// <summary>
        /// Registers LoadChapterConfig with the config loader under the chapter_config name; the
        /// parsing itself happens when that loader delivers the XML text, not during this call.
        /// </summary>
        public void Init()
        {
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(
                EConfigID.eCRegionMap,
                "chapter_config",
                LoadChapterConfig,
                null);
        }

        /// <summary>
        /// Rebuilds both region lists from XML text. Each map element becomes a CRegionInfo whose
        /// node children are its roads, and each mapchest element becomes a CRegionChest whose
        /// roadchest children are its road chests.
        /// </summary>
        private void LoadMapConfig(string xmlText)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlText));
            if (reader == null)
            {
                return;
            }
            // The lists are recreated if they were set to null, so the Clear calls below always
            // have an object to work on.
            if (m_RegionInfoList == null)
            {
                m_RegionInfoList = new List<CRegionInfo>();
            }
            if (m_RegionChestList == null)
            {
                m_RegionChestList = new List<CRegionChest>();
            }

            // Cleared before parsing, so a reload replaces the old regions instead of appending
            // duplicates.
            m_RegionInfoList.Clear();
            m_RegionChestList.Clear();

            while (reader.Read())
            {
                // MoveToContent skips whitespace, comments and processing instructions, so the
                // name test sees the next element.
                if (reader.MoveToContent() == XmlNodeType.Element &&
                    reader.Name == "map" &&
                    reader.HasAttributes)
                {
                    CRegionInfo rInfo = new CRegionInfo();
                    ushort mapIndex = 0;
                    string mapIndexNode = reader.GetAttribute("mapIndex");
                    // A map without mapIndex is skipped entirely; the continue also skips the
                    // mapchest test for this pass of the loop.
                    if (String.IsNullOrEmpty(mapIndexNode))
                    {
                        continue;
                    }
                    // A non-numeric or out-of-range mapIndex leaves 0, so "70000", which exceeds
                    // ushort, is stored as map index 0.
                    UInt16.TryParse(mapIndexNode, out mapIndex);
                    rInfo.m_mapIndex = mapIndex;
                    rInfo.m_scenename = reader.GetAttribute("scenename");
                    rInfo.m_showname = reader.GetAttribute("showname");
                    rInfo.m_dungeonname = reader.GetAttribute("dungeonSheet");

                    // Parse errors in the position are logged and leave the field at its default,
                    // so one bad attribute does not stop the whole load.
                    if (!string.IsNullOrEmpty(reader.GetAttribute("pox")))
                    {
                        try
                        {
                            rInfo.m_pox = Convert.ToInt32(reader.GetAttribute("pox"));
                        }
                        catch (Exception err)
                        {
                            DebugLog.LogException(err.Message);
                        }
                    }

                    if (!string.IsNullOrEmpty(reader.GetAttribute("poy")))
                    {
                        try
                        {
                            rInfo.m_poy = Convert.ToInt32(reader.GetAttribute("poy"));
                        }
                        catch (Exception err)
                        {
                            DebugLog.LogException(err.Message);
                        }
                    }

                    rInfo.m_RoadList = new List<CRegionRoad>();
                    // ReadSubtree yields the map element and its descendants. The map element
                    // itself is not named node, so only its node children become roads.
                    XmlReader roadReader = reader.ReadSubtree();
                    while (roadReader != null && roadReader.Read())
                    {
                        if (roadReader.MoveToContent() != XmlNodeType.Element)
                        {
                            continue;
                        }
                        if (roadReader.Name == "node" && roadReader.HasAttributes)
                        {
                            CRegionRoad road = new CRegionRoad();
                            road.m_name = roadReader.GetAttribute("name");
                            // A missing road attribute gives 0 because Convert.ToInt32 returns 0
                            // for a null string, while a non-numeric value throws out of the
                            // loader because these calls have no try.
                            road.m_angle = Convert.ToInt32(roadReader.GetAttribute("angle"));
                            road.m_pox = Convert.ToInt32(roadReader.GetAttribute("pox"));
                            road.m_poy = Convert.ToInt32(roadReader.GetAttribute("poy"));
                            
                            rInfo.m_RoadList.Add(road);
                        }
                    }
                    // The region is added even when it has no roads.
                    m_RegionInfoList.Add(rInfo);
                }

                // Tested against the reader's current node in the same loop pass as the map test.
                if (reader.MoveToContent() == XmlNodeType.Element &&
                    reader.Name == "mapchest" &&
                    reader.HasAttributes)
                {
                    CRegionChest rInfo = new CRegionChest();
                    string chestIndex = reader.GetAttribute("chestIndex");
                    // A mapchest without chestIndex is skipped together with its road chests.
                    if (String.IsNullOrEmpty(chestIndex))
                    {
                        continue;
                    }
                    // TryParse writes directly into the field, and a failed parse sets it to 0.
                    Int32.TryParse(chestIndex, out rInfo.m_chestIndex);
                    if (!string.IsNullOrEmpty(reader.GetAttribute("pox")))
                    {
                        try
                        {
                            rInfo.m_pox = Convert.ToInt32(reader.GetAttribute("pox"));
                        }
                        catch (Exception err)
                        {
                            DebugLog.LogException(err.Message);
                        }
                    }
                    if (!string.IsNullOrEmpty(reader.GetAttribute("poy")))
                    {
                        try
                        {
                            rInfo.m_poy = Convert.ToInt32(reader.GetAttribute("poy"));
                        }
                        catch (Exception err)
                        {
                            DebugLog.LogException(err.Message);
                        }
                    }
                    // A missing or non-numeric maptype becomes 0.
                    string maptype = reader.GetAttribute("maptype");
                    Int32.TryParse(maptype, out rInfo.m_maptype);
                    
                    rInfo.m_roadList = new List<CRoadChest>();
                    XmlReader roadReader = reader.ReadSubtree();
                    while (roadReader != null && roadReader.Read())
                    {
                        if (roadReader.MoveToContent() != XmlNodeType.Element)
                        {
                            continue;
                        }
                        if (roadReader.Name == "roadchest" && roadReader.HasAttributes)
                        {
                            CRoadChest road = new CRoadChest();
                            string roadIndex = roadReader.GetAttribute("roadIndex");
                            // A roadchest without roadIndex is skipped, but its sibling road
                            // chests are still read.
                            if (String.IsNullOrEmpty(roadIndex))
                            {
                                continue;
                            }
                            Int32.TryParse(roadIndex, out road.m_roadIndex);
                            
                            if (!string.IsNullOrEmpty(roadReader.GetAttribute("pox")))
                            {
                                try
                                {
                                    road.m_pox = Convert.ToInt32(roadReader.GetAttribute("pox"));
                                }
                                catch (Exception err)
                                {
                                    DebugLog.LogException(err.Message);
                                }
                            }
                            if (!string.IsNullOrEmpty(roadReader.GetAttribute("poy")))
                            {
                                try
                                {
                                    road.m_poy = Convert.ToInt32(roadReader.GetAttribute("poy"));
                                }
                                catch (Exception err)
                                {
                                    DebugLog.LogException(err.Message);
                                }
                            }
                            // GetAttribute returns null when the attribute is absent, and that
                            // null is stored as it is.
                            road.m_needPassedRegion = roadReader.GetAttribute("dungeonSheet");
                            rInfo.m_roadList.Add(road);
                        }
                    }
                    m_RegionChestList.Add(rInfo);
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Rebuilds the chapter lists from XML. Chapter elements with Btn children go to
        /// m_ChapterList and Chapternode elements go to mChapterHead, and both lists are cleared
        /// first.
        /// </summary>
        private void LoadChapterConfig(string xmlText)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlText));
            if (reader == null)
            {
                return;
            }
            if (m_ChapterList == null)
            {
                m_ChapterList = new List<CChapterInfo>();
            }
            if (mChapterHead == null)
            {
                mChapterHead = new List<CChapterHeadInfo>();
            }
            // Clearing here means a second delivery of chapter_config replaces the earlier rows
            // instead of adding to them.
            m_ChapterList.Clear();
            mChapterHead.Clear();

            while (reader.Read())
            {
                if (reader.MoveToContent() == XmlNodeType.Element &&
                    reader.Name == "Chapter" &&
                    reader.HasAttributes)
                {
                    CChapterInfo cInfo = new CChapterInfo();
                    string chapterIndex = reader.GetAttribute("ChapterIndex");
                    // Chapters without ChapterIndex are dropped, and a non-numeric value leaves
                    // mChapterIndex at 0.
                    if (String.IsNullOrEmpty(chapterIndex))
                    {
                        continue;
                    }
                    Int32.TryParse(chapterIndex, out cInfo.mChapterIndex);
                    cInfo.mMapName = reader.GetAttribute("mapname");
                    cInfo.mShowName = reader.GetAttribute("showname");
                    cInfo.mSubChapter = new List<CSubChapterInfo>();
                    XmlReader subReader = reader.ReadSubtree();
                    while (subReader != null && subReader.Read())
                    {
                        if (subReader.MoveToContent() != XmlNodeType.Element)
                        {
                            continue;
                        }
                        if (subReader.Name == "Btn" && subReader.HasAttributes)
                        {
                            CSubChapterInfo cSubInfo = new CSubChapterInfo();
                            // index, pox and poy are parsed without a try: a missing attribute
                            // gives 0 and a malformed one throws out of the loader.
                            cSubInfo.mSubIndex = Convert.ToInt32(subReader.GetAttribute("index"));
                            cSubInfo.mBgName = subReader.GetAttribute("bgname");
                            cSubInfo.mDename = subReader.GetAttribute("dename");
                            cSubInfo.mPox = Convert.ToInt32(subReader.GetAttribute("pox"));
                            cSubInfo.mPoy = Convert.ToInt32(subReader.GetAttribute("poy"));
                            cInfo.mSubChapter.Add(cSubInfo);
                        }
                    }
                    m_ChapterList.Add(cInfo);
                }

                if (reader.MoveToContent() == XmlNodeType.Element &&
                    reader.Name == "Chapternode" &&
                    reader.HasAttributes)
                {
                    CChapterHeadInfo cInfo = new CChapterHeadInfo();
                    // A header row needs both ChapterId and Common; missing either skips the row,
                    // so lookups for that chapter fall back to their defaults.
                    string index = reader.GetAttribute("ChapterId");
                    if (String.IsNullOrEmpty(index))
                    {
                        continue;
                    }
                    Int32.TryParse(index, out cInfo.Id);
                    cInfo.altas = reader.GetAttribute("Altas");
                    cInfo.sprite = reader.GetAttribute("Sprite");
                    index = reader.GetAttribute("Common");
                    if (String.IsNullOrEmpty(index))
                    {
                        continue;
                    }
                    // Common becomes hardType, which the Get…Str lookups compare with the current
                    // dungeon group type.
                    Int32.TryParse(index, out cInfo.hardType);
                    cInfo.chapterName = reader.GetAttribute("ChapterName");
                    cInfo.chapterNameInfo = reader.GetAttribute("ChapterNameInfo");
                    cInfo.BossSheet = reader.GetAttribute("BossSheetID");

                    mChapterHead.Add(cInfo);
                }
            }
            reader.Close();
        }

        // 获取文件头相关配置
        public string GetHeadStr(int Id)
        {
            // Returns the header sprite for chapter Id in the current dungeon group type. The
            // first matching row wins, and "g1" is returned when the list is null or nothing
            // matches. Example: with rows (Id 2, hardType 0) and (Id 2, hardType 1) and group type
            // 1, the second row's sprite is returned.
            if (mChapterHead == null)
            {
                return "g1";
            }

            for (int i = 0; i < mChapterHead.Count; ++i)
            {
                if (mChapterHead[i] == null)
                {
                    continue;
                }

                // DungeonManager is asked on every row; the group type cast to int must equal the
                // Common value loaded into hardType.
                if (mChapterHead[i].hardType == (int)DungeonManager.GetInstance().GetDungeonGroupType() &&
                    mChapterHead[i].Id == Id)
                {
                    return mChapterHead[i].sprite;
                }
            }

            return "g1";
        }

        /// <summary>
        /// Uses the same match rule as GetHeadStr but returns chapterName, with an empty string as
        /// fallback; a matched row without the attribute returns null.
        /// </summary>
        public string GetChapterStr(int Id)
        {
            if (mChapterHead == null)
            {
                return string.Empty;
            }

            for (int i = 0; i < mChapterHead.Count; ++i)
            {
                if (mChapterHead[i] == null)
                {
                    continue;
                }

                if (mChapterHead[i].hardType == (int)DungeonManager.GetInstance().GetDungeonGroupType() &&
                    mChapterHead[i].Id == Id)
                {
                    return mChapterHead[i].chapterName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same match rule and returns chapterNameInfo.
        /// </summary>
        public string GetChapterInfoStr(int Id)
        {
            if (mChapterHead == null)
            {
                return string.Empty;
            }

            for (int i = 0; i < mChapterHead.Count; ++i)
            {
                if (mChapterHead[i] == null)
                {
                    continue;
                }

                if (mChapterHead[i].hardType == (int)DungeonManager.GetInstance().GetDungeonGroupType() &&
                    mChapterHead[i].Id == Id)
                {
                    return mChapterHead[i].chapterNameInfo;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same match rule and returns the BossSheetID text as stored, without parsing it.
        /// </summary>
        public string GetBossStr(int Id)
        {
            if (mChapterHead == null)
            {
                return string.Empty;
            }

            for (int i = 0; i < mChapterHead.Count; ++i)
            {
                if (mChapterHead[i] == null)
                {
                    continue;
                }

                if (mChapterHead[i].hardType == (int)DungeonManager.GetInstance().GetDungeonGroupType() &&
                    mChapterHead[i].Id == Id)
                {
                    return mChapterHead[i].BossSheet;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the position of the region whose mapIndex equals nIndex. Vector2.zero is
        /// returned when there is no match, which callers cannot tell apart from a region really
        /// placed at (0, 0).
        /// </summary>
        public Vector2 GetMapVector2(int nIndex)
        {
            if (m_RegionInfoList == null || m_RegionInfoList.Count == 0)
            {
                return Vector2.zero;
            }
            int nCount = m_RegionInfoList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                // nIndex is compared with a ushort field, so a negative index or one above 65535
                // never matches.
                if (nIndex == m_RegionInfoList[i].m_mapIndex)
                {
                    Vector2 vec2 = new Vector2(m_RegionInfoList[i].m_pox, m_RegionInfoList[i].m_poy);
                    return vec2;
                }
            }
            return Vector2.zero;
        }

        /// <summary>
        /// Same lookup keyed by dungeonSheet name; the first region with that name wins.
        /// </summary>
        public Vector2 GetMapVector2(string sheetName)
        {
            if (m_RegionInfoList == null || m_RegionInfoList.Count == 0)
            {
                return Vector2.zero;
            }
            int nCount = m_RegionInfoList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                if (sheetName == m_RegionInfoList[i].m_dungeonname)
                {
                    Vector2 vec2 = new Vector2(m_RegionInfoList[i].m_pox, m_RegionInfoList[i].m_poy);
                    return vec2;
                }
            }
            return Vector2.zero;
        }

        /// <summary>
        /// Returns the stored road list object itself, so changes made by the caller alter the
        /// loaded config; returns null when nothing matches.
        /// </summary>
        public List<CRegionRoad> RoadList(string sheetName)
        {
            if (m_RegionInfoList == null || m_RegionInfoList.Count == 0)
            {
                return null;
            }
            int nCount = m_RegionInfoList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                if (sheetName == m_RegionInfoList[i].m_dungeonname)
                {
                    return m_RegionInfoList[i].m_RoadList;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the position of the first region chest with this chestIndex, or Vector2.zero.
        /// </summary>
        public Vector2 GetRegionChestVector2(int nIndex)
        {
            if (m_RegionChestList == null || m_RegionChestList.Count == 0)
            {
                return Vector2.zero;
            }
            int nCount = m_RegionChestList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                if (nIndex == m_RegionChestList[i].m_chestIndex)
                {
                    Vector2 vec2 = new Vector2(m_RegionChestList[i].m_pox, m_RegionChestList[i].m_poy);
                    return vec2;
                }
            }
            return Vector2.zero;
        }

        /// <summary>
        /// Scans every chest whose chestIndex is nIndex and returns the first road chest whose
        /// roadIndex is subIndex, or Vector2.zero. Example: if chest 3 has road 0 at (10, 20) and
        /// road 1 at (30, 40), (3, 1) gives (30, 40).
        /// </summary>
        public Vector2 GetRoadChestVector2(int nIndex, int subIndex)
        {
            if (m_RegionChestList == null || m_RegionChestList.Count == 0)
            {
                return Vector2.zero;
            }
            int nCount = m_RegionChestList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                if (nIndex == m_RegionChestList[i].m_chestIndex)
                {
                    for (int j = 0; j < m_RegionChestList[i].m_roadList.Count; ++j)
                    {
                        if (subIndex == m_RegionChestList[i].m_roadList[j].m_roadIndex)
                        {
                            Vector2 vec2 = new Vector2(m_RegionChestList[i].m_roadList[j].m_pox, m_RegionChestList[i].m_roadList[j].m_poy);
                            return vec2;
                        }
                    }
                }
            }
            return Vector2.zero;
        }

        /// <summary>
        /// Maps a dungeon sheet name to its mapIndex. The result is 0 both for a region at index 0
        /// and for a name that is not found.
        /// </summary>
        public int GetDungeonListIndex(string sheetName)
        {
            if (m_RegionInfoList == null || m_RegionInfoList.Count == 0)
            {
                return 0;
            }
            for (int i = 0; i < m_RegionInfoList.Count; ++i)
            {
                if (sheetName == m_RegionInfoList[i].m_dungeonname)
                {
                    return m_RegionInfoList[i].m_mapIndex;
                }
            }
            return 0;
        }

        /// <summary>
        /// Only sends the region chest request; no local state changes here.
        /// </summary>
        public void GetRegionChest(uint regionId)
        {
            MsgDungeon.SendDungeonRegionChest(regionId);
        }

        /// <summary>
        /// Only sends the road chest request with its index; no local state changes here.
        /// </summary>
        public void GetRoadChest(uint regionId, int nindex)
        {
            MsgDungeon.SendDungeonRoadChest(regionId, nindex);
        }

        public void SetCurChapter(CRegionChapterDetail node)
        {
            m_RegionDetail = node;
        }

        public CRegionChapterDetail GetCurChapter()
        {
            return m_RegionDetail;
        }

        // 章节副本链表
        public uint mRegionMapSheetId = 0; // 当前章节表ID
        public int mMapIndex = 0; // 地图链表
        public int mCurAllStar = 0; //当前章节所有星
        public int mCurStar = 0; // 当前副本的百分比
        public uint mCutActiveSheetID = 0; // 当前的活动副本ID
        
        /// <summary>
        /// Copies server chest states onto the existing m_ChestStatusList entries, matched by chest
        /// sheet id; server entries with no local match are ignored. Road states are written by
        /// position and any extra ones are appended: local [0, 1] with server [1, 1, 0] becomes [1,
        /// 1, 0], while local entries past the end of the server list are kept.
        /// </summary>
        public void SetChestStatus(PBMsgDungeonListResponse response)
        {
            if (response == null || response.dungeon_chests == null)
            {
                return;
            }
            for (int i=0,count=response.dungeon_chests.Count;i<count;++i)
            {
                // A null entry ends the whole update through return, so later entries are not
                // applied and the refresh event below is not raised.
                if (response.dungeon_chests[i] == null)
                {
                    return;
                }
                // There is no break, so every local entry with the same sheet id is updated.
                for (int j = 0; j < m_ChestStatusList.Count; ++j)
                {
                    if (m_ChestStatusList[j].m_sheetId == response.dungeon_chests[i].chest_sheet_id)
                    {
                        m_ChestStatusList[j].m_status = response.dungeon_chests[i].region_chest_state;
                        for (int k = 0; k < response.dungeon_chests[i].road_chest_state_list.Count; ++k)
                        {
                            if (k < m_ChestStatusList[j].m_roadstatusList.Count)
                            {
                                m_ChestStatusList[j].m_roadstatusList[k] = response.dungeon_chests[i].road_chest_state_list[k];
                            }
                            else
                            {
                                m_ChestStatusList[j].m_roadstatusList.Add(response.dungeon_chests[i].road_chest_state_list[k]);
                            }
                        }
                    }
                }
            }
            // Raised once, after all entries are applied.
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshRegionBoxRed);
        }

        /// <summary>
        /// Marks the claimed region chest as taken, hides its reward object, queues reward tips,
        /// sets DungeonManager's mIsResetRed and raises three refresh events.
        /// </summary>
        public void UpdateRegionChestStatus(PBMsgDungeonGetRegionChestResponse response)
        {
            if (response == null || m_ChestStatusList == null)
            {
                return;
            }

            for (int j = 0; j < m_ChestStatusList.Count; ++j)
            {
                if (m_ChestStatusList[j].m_sheetId == response.region_sheet_id)
                {
                    // Stores 1, which IsRegionChest reads as claimed because it treats any
                    // non-zero status that way.
                    m_ChestStatusList[j].m_status = 1;
                }
            }

            for (int j = 0; j < m_TeleAwardList.Count; ++j)
            {
                if (m_TeleAwardList[j] == null)
                {
                    continue;
                }
                if (m_TeleAwardList[j].sheetId == response.region_sheet_id)
                {
                    if (null != m_TeleAwardList[j].regionAward)
                    {
                        m_TeleAwardList[j].regionAward.SetActive(false);
                    }
                }
            }

            // Each item of rewardList is passed to the tips manager with its count cast to uint.
            if (rewardList != null)
            {
                for (int i = 0; i < rewardList.Count; ++i)
                {
                    RewardTipsManager.GetInstance().AddReward(rewardList[i].m_sheetId, (uint)rewardList[i].m_Count);
                }
            }

            DungeonManager.GetInstance().mIsResetRed = true;

            // Raised after all state changes, so handlers of any of the three events see the new
            // status.
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshRegionBox);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshRegionBoxRed);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshRegionBoxEx);
        }

        /// <summary>
        /// Marks one road chest as claimed and hides its reward object; unlike the region handler,
        /// it raises no events.
        /// </summary>
        public void UpdateRoadChestStatus(PBMsgDungeonGetRoadChestResponse response)
        {
            if (response == null || m_ChestStatusList == null)
            {
                return;
            }

            for (int j = 0; j < m_ChestStatusList.Count; ++j)
            {
                if (m_ChestStatusList[j].m_sheetId == response.region_sheet_id)
                {
                    // Only position chest_index is set, and only if that position exists, so an
                    // out-of-range index changes nothing. The break stops at the first matching
                    // sheet.
                    for (int k = 0; k < m_ChestStatusList[j].m_roadstatusList.Count; ++k)
                    {
                        if (k == response.chest_index)
                        {
                            m_ChestStatusList[j].m_roadstatusList[k] = 1;
                        }
                    }
                    break;
                }
            }

            for (int j = 0; j < m_TeleAwardList.Count; ++j)
            {
                if (m_TeleAwardList[j] == null)
                {
                    continue;
                }
                if (m_TeleAwardList[j].sheetId == response.region_sheet_id)
                {
                    // The same position rule applies to award objects: only awardList[chest_index]
                    // is hidden, and only when it exists and is non-null.
                    for (int k = 0; k < m_TeleAwardList[j].awardList.Count; ++k)
                    {
                        if (k == response.chest_index)
                        {
                            if (null != m_TeleAwardList[j].awardList[k])
                            {
                                m_TeleAwardList[j].awardList[k].SetActive(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when the first entry for sheetId has a non-zero status, and unknown sheets
        /// count as unclaimed. Example: status 0 gives false and status 1 gives true.
        /// </summary>
        public bool IsRegionChest(uint sheetId)
        {
            if (m_ChestStatusList == null)
            {
                return false;
            }

            int nCount = m_ChestStatusList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                if (m_ChestStatusList[i].m_sheetId == sheetId)
                {
                    if (m_ChestStatusList[i].m_status == 0)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// False for an unknown sheet, for an index at or past the end of the status list, or for a
        /// stored 0. index must be non-negative, because a negative value passes the bound test and
        /// the list indexer then throws.
        /// </summary>
        public bool IsRoadChest(uint sheetId, int index)
        {
            if (m_ChestStatusList == null)
            {
                return false;
            }

            int nCount = m_ChestStatusList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                if (m_ChestStatusList[i].m_sheetId == sheetId)
                {
                    if (index < m_ChestStatusList[i].m_roadstatusList.Count)
                    {
                        if (m_ChestStatusList[i].m_roadstatusList[index] == 0)
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores a sweep result: keeps the sheet id, rebuilds m_RushList from the server results,
        /// raises the score and dungeon-count events and opens the wipe_panel1 window.
        /// </summary>
        public void SetRushList(PBMsgDungeonRushResponse response)
        {
            if (response == null || response.rush_result == null)
            {
                return;
            }

            m_CurWipeRegionSheetID = response.sheet_id;
            
            int nCount = response.rush_result.Count;
            // Cleared after the null check, so a present but empty result still clears the
            // previous sweep.
            m_RushList.Clear();
            for (int i=0;i< nCount;++i)
            {
                if (response.rush_result[i] == null)
                {
                    continue;
                }
                CRegionRush Rush = new CRegionRush();
                // The server num is shifted up by one, so num 0 is stored as 1.
                Rush.m_Num = response.rush_result[i].num + 1;
                for (int j=0;j< response.rush_result[i].rush_reward.Count;++j)
                {
                    // Null reward items are skipped; every other item has its id and count copied.
                    if (response.rush_result[i].rush_reward[j] == null)
                    {
                        continue;
                    }
                    RewarBoxItem Awarditem = new RewarBoxItem();
                    Awarditem.m_sheetId = response.rush_result[i].rush_reward[j].draw_sheed_id;
                    Awarditem.m_Count = response.rush_result[i].rush_reward[j].num;

                    Rush.m_AwardList.Add(Awarditem);
                }
				m_RushList.Add(Rush);
            }
			ClientEventManager.GetInstance ().AddEvent (GameEventID.GEBattleScoreChanged);	
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
            // Opened only after m_RushList is rebuilt and the events are queued.
            GameUIManager.instance.ShowWindow("wipe_panel1", true, null);
        }

        //总星数
        public int GetStarNum(int index,TDungeonGroupType type)
        {
            // Returns StarNum of the first non-null entry with this index and group type. The
            // result is 0 when none matches, which is also the answer for a real zero.
            for(int i=0;i<m_StarNumList.Count;++i)
            {
                if(m_StarNumList[i]==null)
                {
                    continue;
                }
                if(m_StarNumList[i].index==index&&type==m_StarNumList[i].type)
                {
                    return m_StarNumList[i].StarNum;
                }
            }

            return 0;
        }

        /// <summary>
        /// Fills the dun_Times format with a word looked up by num. The values 1 to 10 each choose
        /// their own key, and every other value, including 0, negatives and 11, uses the WipeTen
        /// word. Example: 3 selects WipeThree.
        /// </summary>
        public string GetWipeNum(int num)
        {
            switch (num)
            {
                case 1:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeOne"));
                case 2:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeTwo"));
                case 3:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeThree"));
                case 4:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeFour"));
                case 5:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeFive"));
                case 6:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeSix"));
                case 7:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeSeven"));
                case 8:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeEight"));
                case 9:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeNine"));
                case 10:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeTen"));
                default:
                    return string.Format(StringManagerParser.instance().GetStaticStringVal("dun_Times"), StringManagerParser.instance().GetStaticStringVal("WipeTen"));
            }
        }

        /// <summary>
        /// Finds the first map with no stars (BestStar 0 or less), scanning chapters and then maps
        /// in list order. It writes their list positions to the ref parameters and makes that
        /// chapter current. If every map has a star or the list is null, the ref values and the
        /// current chapter stay as they were. Example: chapter 0 fully starred and chapter 1 map 2
        /// unstarred gives ChapterIndex 1 and MapIndex 2.
        /// </summary>
        public void GetOpenChapter(TDungeonGroupType type,ref int ChapterIndex,ref int MapIndex)
        {
            List <CRegionChapterDetail> ChapterList = DungeonManager.GetInstance().GetRegionListbyType(type);
            if(ChapterList==null)
            {
                return;
            }
            for(int i=0;i< ChapterList.Count;++i)
            {
                if(ChapterList[i]==null)
                {
                    continue;
                }
                for(int j=0;j< ChapterList[i].RegionDetailList.Count;++j)
                {
                    if(ChapterList[i].RegionDetailList[j]==null)
                    {
                        continue;
                    }
                    if(ChapterList[i].RegionDetailList[j].BestStar <=0)
                    {
                        ChapterIndex = i;
                        MapIndex = j;

                        SetCurChapter(ChapterList[i]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the position in m_ChapterList of the chapter that owns a Btn whose mSubIndex
        /// equals index. -1 is passed through unchanged, and a miss gives 0, the same as the first
        /// chapter.
        /// </summary>
        public int GetCurChapter(int index)
        {
            if(index==-1)
            {
                return -1;
            }
            if(m_ChapterList==null)
            {
                return 0;
            }
            for(int i=0;i< m_ChapterList.Count;++i)
            {
                if(m_ChapterList[i]==null||m_ChapterList[i].mSubChapter==null)
                {
                    continue;
                }
                for(int j =0;j< m_ChapterList[i].mSubChapter.Count;++j)
                {
                    if(m_ChapterList[i].mSubChapter[j]==null)
                    {
                        continue;
                    }
                    if(index==m_ChapterList[i].mSubChapter[j].mSubIndex)
                    {
                        return i;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns 1 when any chapter of the current group type that has an unclaimed region chest
        /// has every map at full stars, and 0 otherwise; it never counts above 1.
        /// </summary>
        public uint GetAwardCount()
        {
            List<CRegionChapterDetail> ChapterInfo = DungeonManager.GetInstance().GetRegionListbyType(DungeonManager.GetInstance().GetDungeonGroupType());
            if (ChapterInfo == null)
            {
                return 0;
            }

            int nAllStar = 0;
            for (int i = 0; i < ChapterInfo.Count; ++i)
            {
                if (ChapterInfo[i] == null)
                {
                    continue;
                }

                // Chapters whose region chest is already claimed are skipped.
                if (CRegionMapManager.GetInstance().IsRegionChest(ChapterInfo[i].RegionMapSheetId))
                {
                    continue;
                }

                // Full score is 3 stars per map slot: 4 maps give 12, and stars 3, 3, 3, 3 sum to
                // 12, which matches. A null map slot still counts toward the total but adds no
                // stars, so that chapter cannot match.
                nAllStar = 3 * ChapterInfo[i].RegionDetailList.Count;

                // 每个章节二段星数据
                int nSmallStar = 0;
                for (int j = 0; j < ChapterInfo[i].RegionDetailList.Count; ++j)// 每个地图的星级
                {
                    if (ChapterInfo[i].RegionDetailList[j] == null)
                    {
                        continue;
                    }
                    nSmallStar += ChapterInfo[i].RegionDetailList[j].GetScoreStar();
                }

                // The nSmallStar != 0 test keeps a chapter with no maps (0 == 0) from qualifying.
                if (nAllStar == nSmallStar && nSmallStar != 0)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Same full-star test as GetAwardCount, but only for the chapter whose RegionMapSheetId is
        /// sheetId; false if that chapter is absent, already claimed or short of stars.
        /// </summary>
        public bool GetAwardCountFlag(uint sheetId)
        {
            List<CRegionChapterDetail> ChapterInfo = DungeonManager.GetInstance().GetRegionListbyType(DungeonManager.GetInstance().GetDungeonGroupType());
            if (ChapterInfo == null)
            {
                return false;
            }

            int nAllStar = 0;
            for (int i = 0; i < ChapterInfo.Count; ++i)
            {
                if (ChapterInfo[i] == null)
                {
                    continue;
                }

                if (sheetId == ChapterInfo[i].RegionMapSheetId)
                {
                    // 每个章节二段星数据
                    if (CRegionMapManager.GetInstance().IsRegionChest(ChapterInfo[i].RegionMapSheetId))
                    {
                        return false;
                    }

                    nAllStar = 3 * ChapterInfo[i].RegionDetailList.Count;
                    int nSmallStar = 0;// 每个章节二段星数据
                    for (int j = 0; j < ChapterInfo[i].RegionDetailList.Count; ++j)// 每个地图的星级
                    {
                        if (ChapterInfo[i].RegionDetailList[j] == null)
                        {
                            continue;
                        }
                        nSmallStar += ChapterInfo[i].RegionDetailList[j].GetScoreStar();
                    }

                    if (nAllStar == nSmallStar && nSmallStar != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 通关评价文本
        /// </summary>
        /// <param name="type"></param>
        public ZentaRix.EStarRating_State GetStarRatingType(string type)
        {
            // Finish is the fallback value whenever parsing fails.
            ZentaRix.EStarRating_State eStarRatingState = ZentaRix.EStarRating_State.enStarRatingState_Finish;
            try
            {
                // Enum.Parse is case-sensitive in this overload and also accepts numeric strings;
                // a null or unknown name throws, the exception is swallowed below, and the
                // fallback is kept.
                eStarRatingState = (ZentaRix.EStarRating_State)Enum.Parse(typeof(ZentaRix.EStarRating_State), type);
            }
            catch (Exception)
            {

            }
            return eStarRatingState;
        }
    }
}
