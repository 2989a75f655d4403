/*
 * Holds the map configuration loaded from the "map_config" language config and answers per-map
 * questions by map id. Init only registers LoadMapConfig and ClearConfigData with
 * ConfigLoaderManager. That loader decodes the bytes as UTF-8 XML and refills a dictionary of map
 * entries keyed by id, plus a list of scene UI control entries. LoadMap copies the chosen map's
 * play type, mode change flag, ride flag and minimum height into fields that the parameterless
 * properties and checks such as IsMainCity report. The per-id getters leave that state alone and
 * fall back to fixed defaults for unknown ids.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;
using Common;
using Assets.Scripts.Logic.Utility;


namespace T3GameClient
{
    public class CMapManager : Singleton<CMapManager>
    {
        /// <summary>
        /// Static shortcut to the same instance GetInstance returns.
        /// </summary>
        public static CMapManager Singleton
        {
            get { return GetInstance(); }
        }

        // 地图id获取地图配置
        private Dictionary<ushort, PBGameMapConfig>  m_PBGameMapConfigList;
        // 场景UI控制配置
        private List<PBSeceneUIControl>           m_PBSeceneUIControlList;
        // 地图玩法类型
        private PBEScenePlayType                    m_CurScenePlayType = PBEScenePlayType.eSPT_MainCity;
        // 是否可以改变PK模式
        private bool                              m_IfAllowChangeMode ;
        // 是否使用默认PK模式
        private bool                              m_IsUseDefaultPkMode;
        // 是否可以骑乘
        private bool                              m_AllowRide;
        // y轴上最小高度
        private float                             m_HeightMin;

        /// <summary>
        /// Both collections are created here, so lookups work, returning defaults, even before any
        /// config is loaded.
        /// </summary>
        public CMapManager()
        {
            m_PBGameMapConfigList = new Dictionary<ushort, PBGameMapConfig>();
            m_PBSeceneUIControlList = new List<PBSeceneUIControl>();
        }

        public PBEScenePlayType CurScenePlayType
        {
            get { return m_CurScenePlayType; }
        }

        public bool AllowChangeMode
        {
            get { return m_IfAllowChangeMode; }
        }

        public bool IsUseDefaultPkMode
        {
            get { return m_IsUseDefaultPkMode;  }
        }

        public bool AllowRide
        {
            get { return m_AllowRide; }
        }

        public float HeightMin
        {
            get { return m_HeightMin; }
        }

        /// <summary>
        /// Reflects the map last passed to LoadMap. Before any LoadMap the play type starts as main
        /// city, so this returns true.
        /// </summary>
        public bool IsMainCity() 
        {
            return CurScenePlayType == PBEScenePlayType.eSPT_MainCity;
        }

        /// <summary> 是否需要处理自动战斗保存  切场景的时候有使用到 。</summary>
        public bool IsNeedSaveAutoBattleFlag()
        {
            // True only for the single PvE, team PvE and climb tower play types of the current
            // map.
            return CurScenePlayType == PBEScenePlayType.eSPT_SinglePvE ||
                   CurScenePlayType == PBEScenePlayType.eSPT_TeamPvE ||
                   CurScenePlayType == PBEScenePlayType.eSPT_ClimbTower;
        }

        /// <summary>
        /// Finalizer that empties and releases both collections.
        /// </summary>
        ~CMapManager()
        {
            if (null != m_PBGameMapConfigList)
            {
                m_PBGameMapConfigList.Clear();
                m_PBGameMapConfigList = null;
            }

            if (null != m_PBSeceneUIControlList)
            {
                m_PBSeceneUIControlList.Clear();
                m_PBSeceneUIControlList = null;
            }
        }
        
        #region 加载地图数据
        /// <summary>
        /// Loading happens later through the config loader; until then the dictionary stays empty.
        /// </summary>
        public void Init()
        {
            //读取地图配置
            ConfigLoaderManager.GetInstance().AddLoadLangFunction(ELangConfigID.eLCMap, "map_config", LoadMapConfig, ClearConfigData);
        }

        private void LoadMapConfig(byte[] bytes)
        {
            // Null bytes or a failed parse return early and keep the entries loaded before.
            if (null == bytes)
            {
                return;
            }
            string config = System.Text.Encoding.UTF8.GetString(bytes);

            PBConfigMap map_config = GenericXmlSerializer.ReadFromXmlString<PBConfigMap>(config);
            if (null == map_config)
            {
                return;
            }

            // Each section is replaced only when the new config has it, so a config without a map
            // section leaves the old map entries in place.
            if(null != map_config.map && null!=m_PBGameMapConfigList)
            {
                m_PBGameMapConfigList.Clear();
                PBGameMapConfig pbGameMapConfig = null;
                for(int i=0; i<map_config.map.Count; i++)
                {
                   
                    pbGameMapConfig = map_config.map[i];
                    // Null entries are skipped. After the id is cast to ushort, the first entry
                    // for a key wins and later duplicates are dropped.
                    if (null != pbGameMapConfig && !m_PBGameMapConfigList.ContainsKey((ushort)pbGameMapConfig.id))
                    {
                        m_PBGameMapConfigList.Add((ushort)pbGameMapConfig.id, pbGameMapConfig);
                    }
                }
            }
            // ui_control entries are stored in file order, with nulls skipped.
            if(null != map_config.ui_control && null != m_PBSeceneUIControlList)
            {
                m_PBSeceneUIControlList.Clear();
                PBSeceneUIControl sceneUIControl = null;
                for (int jj = 0; jj < map_config.ui_control.Count; jj++)
                {
                    sceneUIControl = map_config.ui_control[jj];
                    if(null != sceneUIControl)
                    {
                       m_PBSeceneUIControlList.Add(sceneUIControl);
                    }
                }
            }
        }

      
        /// <summary>
        /// Registered as the loader's clear callback. It empties both collections but keeps them
        /// allocated, so later lookups return defaults.
        /// </summary>
        private void ClearConfigData()
        {
            if (null != m_PBGameMapConfigList)
            {
                m_PBGameMapConfigList.Clear();
            }

            if (null != m_PBSeceneUIControlList)
            {
                m_PBSeceneUIControlList.Clear();
            }
        }        

        /// <summary>
        ///  根据地图id获取地图名字
        /// </summary>
        /// <param name="mapid"></param>
        /// <returns></returns>
        public string LoadMap(ushort mapid)
        {
            // An unknown id returns null without changing any current-scene field, so the previous
            // map's settings remain.
            if (!m_PBGameMapConfigList.ContainsKey(mapid) || null == m_PBGameMapConfigList[mapid])
            {
                return null;
            }
            string scene_name = m_PBGameMapConfigList[mapid].scene_name;
            // These fields feed CurScenePlayType, AllowChangeMode, AllowRide and HeightMin until
            // the next successful LoadMap.
            m_CurScenePlayType = m_PBGameMapConfigList[mapid].scene_type;

            m_IfAllowChangeMode = m_PBGameMapConfigList[mapid].allow_change_mode;
            m_AllowRide = m_PBGameMapConfigList[mapid].allow_ride;

            m_HeightMin = m_PBGameMapConfigList[mapid].min_height;

            return scene_name;
        }

        /// <summary>
        /// Unlike LoadMap, this only reads the name; the current-scene fields stay untouched.
        /// </summary>
        public string GetSceneName(ushort mapid)
        {
            bool ret = m_PBGameMapConfigList.ContainsKey(mapid);
            if(!ret)
            {
                return null;
            }
            if (null != m_PBGameMapConfigList[mapid])
            {
                return   m_PBGameMapConfigList[mapid].scene_name;
            }

            return null;
        }

        /// <summary>
        /// Unknown ids give an empty string here, whereas GetSceneName gives null. Known ids
        /// resolve show_name through the string manager.
        /// </summary>
        public string GetSceneShowName(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return GalsaTix.StringManagerParser.instance().GetStaticStringVal(m_PBGameMapConfigList[mapid].show_name);
            }

            return string.Empty;
        }
        
        /// <summary> 可能为null </summary> 
        public string GetDungeonSheet(ushort mapid)
        {
            // Unknown ids give an empty string, but a known map's dungeon value is returned as
            // stored and can be null.
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid].dungeon;
            }
            return string.Empty;
        }

        public PBEMapCameraType GetSceneMapType(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return   m_PBGameMapConfigList[mapid].camera;
            }
            return PBEMapCameraType.Default;
        }

        public PBEScenePlayType GetScenePlayType(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid].scene_type;
            }
            return PBEScenePlayType.eSPT_MainCity;
        }

        public string GetSceneMusic(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid].music;
            }
            return string.Empty;
        }

        /// <summary>
        /// Unknown ids default to allowing riding. IsAllowPet also defaults to true, while
        /// GetPathType defaults to 0.
        /// </summary>
        public bool IsAllowRide(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid].allow_ride;
            }
            return true;
        }

        public bool IsAllowPet(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid].allow_pet;
            }
            return true;
        }

        public int GetPathType(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid].path_type;
            }
            return 0;
        }

        public PBGameMapConfig GetMapConfig(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid];
            }

            return null;
        }

        /// <summary>
        /// Unknown ids report false.
        /// </summary>
        public bool GetSceneMapGoal(ushort mapid)
        {
            if (m_PBGameMapConfigList.ContainsKey(mapid) && null != m_PBGameMapConfigList[mapid])
            {
                return m_PBGameMapConfigList[mapid].show_start_target;
            }

            return false;
        }

        /// <summary>  是否可以换线   </summary>
        public bool IsCanChangeBranch()
        {
            // Uses the client's current map id, not the state recorded by LoadMap.
            ushort curID = GameClient.Instance.MapID;
            PBGameMapConfig mapConfig = Singleton<CMapManager>.GetInstance().GetMapConfig(curID); 
            if (null == mapConfig)
            {
                // Maps without config allow switching; only a dungeon creation type of
                // enGlobalStatic forbids it.
                return true;
            }

            if (mapConfig.dun_create_type == PBMapCreateDungeonType.enGlobalStatic)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
