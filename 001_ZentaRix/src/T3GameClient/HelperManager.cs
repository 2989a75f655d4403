/*
 * Keeps the help config, the current help selection and a set of dynamic help flags. Help groups
 * come from the help_config language file, decoded as UTF-8 and deserialized into
 * m_HelpGroupCfgList, and the UI reads and selects them through the getters and setters. Handlers
 * for help refresh, pet, level and quest events set flags in m_ShowStatus. Each handler then calls
 * OnDynamicHelpNotice, which tells the state tip manager whether any flag is set. OldInit and Free
 * add and remove the handlers that show tooltips and open or close windows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Logic.Utility;
using T3GameClient;
using Common;
using System.Text;

namespace T3GameClient
{
    internal class HelperManager : Singleton<HelperManager>
    {
        /// <summary>
        /// Values are compared with CHelpGroupCfg.m_Type as integers in GetHelpGroupInfo; eHT_Count
        /// is not a group.
        /// </summary>
        public enum EHelpGroupType
        {
            eHT_Recommend = 0,              // 经验推荐
            eHT_GetExp    = 1,              // 怎样获得经验
            eHT_GetEquip  = 2,              // 怎样获得装备
            eHT_GetMoney  = 3,              // 怎样获得金钱
            eHT_GetLingQi = 4,              // 怎样获得灵气
            eHT_GetVcoin  = 5,              // 怎样获得通宝
            eHT_GetZhenQi = 6,              // 怎样获得真气
            eHT_GetMedicine = 7,            // 怎样获得丹药
            eHT_GetJewel    = 8,            // 怎样获得宝石
            eHT_GetPet      = 9,            // 获得宠物
            eHT_ScoreException = 10,        // 怎样处理异常积分
            eHT_Count
        }

        /// <summary>
        /// Null until a config loads, and again after a clear or a failed load; each load replaces
        /// the whole list.
        /// </summary>
        private List<CHelpGroupCfg>     m_HelpGroupCfgList;                 // 帮助信息列表
        private EHelpGroupType          m_CurHelpGroupType;                 // 当前选择的帮助类型
        /// <summary>
        /// Each value is an index into m_ShowStatus. eDHT_Count (7) sizes that array, and
        /// eDHT_Invalid at 0 is a slot too.
        /// </summary>
        public enum EDynamicHelpType
        {
            eDHT_Invalid = 0,
            eDHT_SkillUp,                   // 技能升级
            eDHT_Pet,                       // 宠物
            eDHT_Task_Main,                 // 给主线任务
            eDHT_Task_ZhiXian,              // 给支线任务
            eDHT_Task_Daily,                // 给角色日常任务 
            eDHT_Task_ShiMen,               // 给角色师门任务
            eDHT_Count,
        }
        private bool[]                  m_ShowStatus = new bool[(int)EDynamicHelpType.eDHT_Count];


        private CHelpGroupCfg           m_CurHelpGroup;                 // 当前选择的帮助组
        /// <summary>
        /// A position in m_HelpGroupCfgList, not the group's m_Type.
        /// </summary>
        public int                      m_CurSelHelpGroupIndex;         // 当前选择的帮助信息大类索引
        public int                      m_CurSelHelpIndex;              // 当前选择的帮助信息的索引

        public string                   mContentId = string.Empty;      // 单信息面板id
        /// <summary>
        /// OnShowHelpPanel overwrites this with the event's first parameter.
        /// </summary>
        public string                   mPanelHelpId = "main_help";     // 用面板收到帮助消息的id

        public uint                     mSheetid;                       // 申请客服的项目ID
        public bool                     mShoutAlreadySet = false;

        /// <summary>
        /// ClearConfigData registers these four handlers again, so after the help config is cleared
        /// the dynamic help flags still change.
        /// </summary>
        public void Init()
        {
            // AddLoadLangFunction hands LoadHelpConfig raw bytes. Apart from Clear, the four
            // handlers below are the only code here that writes m_ShowStatus.
            Singleton<ConfigLoaderManager>.instance.AddLoadLangFunction(Common.ELangConfigID.eLCHelp, "help_config", LoadHelpConfig, ClearConfigData);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GERefreshHelpInfo, RefreshHelpInfo);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GEBattlePetRefresh, RefreshPet);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GELevelChanged, OnLevelChanged);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GEFlushQuestState, OnRefreshTaskInfo);
        }

        /// <summary>
        /// Resets the selection and all dynamic flags but keeps m_HelpGroupCfgList and
        /// m_CurHelpGroupType. It does not call OnDynamicHelpNotice, so the guidance tip is left as
        /// it was.
        /// </summary>
        public void Clear()
        {
            m_CurHelpGroup = null;
            m_CurSelHelpGroupIndex = 0;
            m_CurSelHelpIndex = 0;
            if(m_ShowStatus != null)
            {
                Array.Clear(m_ShowStatus, 0, m_ShowStatus.Length);
            }
        }

        public void Free()
        {
            // Removes the two tooltip handlers that OldInit adds; the handlers Init registers stay
            // in place.
            Singleton<ClientEventManager>.instance.RemoveProcessFunction(GameEventID.GEUIShowHelpTips, OnShowHelpTips);
            Singleton<ClientEventManager>.instance.RemoveProcessFunction(GameEventID.GEUIHideTips, OnShowOrHideTips);
        }

        /// <summary>
        /// 加载帮助配置文件
        /// </summary>
        private void LoadHelpConfig(byte[] helpBytes)
        {
            // Null input returns before the current list is touched.
            if (helpBytes == null)
            {
                return;
            }

            string xmlText = Encoding.UTF8.GetString(helpBytes);

            try
            {
                // The old list is dropped before parsing. A parse that throws or returns null
                // therefore leaves the list null rather than keeping the previous help data.
                if (m_HelpGroupCfgList != null)
                {
                    m_HelpGroupCfgList.Clear();
                    m_HelpGroupCfgList = null;
                }

                CHelpCfg cfg = GenericXmlSerializer.ReadFromXmlString<CHelpCfg>(xmlText);
                if (cfg != null)
                {
                    m_HelpGroupCfgList = cfg.m_HelpGroupCfgList;
                }
            }
            catch (Exception e)
            {
                // Errors are only logged; callers get no sign of failure.
                Debug.LogWarning("LoadHelpConfig error : " + e.ToString());
            }
        }

        /// <summary>
        /// 清空配置数据
        /// </summary>
        void ClearConfigData()
        {
            if (m_HelpGroupCfgList != null)
            {
                // Clear empties the list object itself, so a reference obtained earlier from
                // GetHelpGroupCfgList also becomes empty.
                m_HelpGroupCfgList.Clear();
                m_HelpGroupCfgList = null;
            }

            // Clearing the config re-registers the dynamic help handlers that Init added, so they
            // stay registered exactly once.
            Singleton<ClientEventManager>.instance.RemoveProcessFunction(GameEventID.GERefreshHelpInfo, RefreshHelpInfo);
            Singleton<ClientEventManager>.instance.RemoveProcessFunction(GameEventID.GEBattlePetRefresh, RefreshPet);
            Singleton<ClientEventManager>.instance.RemoveProcessFunction(GameEventID.GELevelChanged, OnLevelChanged);
            Singleton<ClientEventManager>.instance.RemoveProcessFunction(GameEventID.GEFlushQuestState, OnRefreshTaskInfo);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GERefreshHelpInfo, RefreshHelpInfo);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GEBattlePetRefresh, RefreshPet);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GELevelChanged, OnLevelChanged);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GEFlushQuestState, OnRefreshTaskInfo);
        }

        ///////////////////////////////////////////////////////////
        /// 外部管理接口
        ///////////////////////////////////////////////////////////

        /// <summary>
        /// 获取帮助配置列表
        /// </summary>
        public List<CHelpGroupCfg> GetHelpGroupCfgList()
        {
            // Returns the live list, not a copy, and it may be null.
            return m_HelpGroupCfgList;
        }

        /// <summary>
        /// 获取当前帮助信息类别
        /// </summary>
        public EHelpGroupType GetCurHelpGroupType()
        {
            return m_CurHelpGroupType;
        }

        /// <summary>
        /// 设置帮助信息的类别
        /// </summary>
        public void SetCurHelpGroupType(EHelpGroupType type)
        {
            m_CurHelpGroupType = type;
        }

        /// <summary>
        /// 获取帮助信息组
        /// </summary>
        public CHelpGroupCfg GetHelpGroupInfo(EHelpGroupType helpType)
        {
            if (m_HelpGroupCfgList == null)
            {
                return null;
            }

            for (int i = 0; i < m_HelpGroupCfgList.Count; i++)
            {
                if (m_HelpGroupCfgList[i] == null)
                {
                    continue;
                }

                // The first group whose m_Type equals the enum's integer wins. The result is null
                // if nothing matches or no config is loaded.
                if (m_HelpGroupCfgList[i].m_Type == (int)helpType)
                {
                    return m_HelpGroupCfgList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 是否显示动态帮助
        /// </summary>
        public bool IsShowDynamicHelp(Int32 id)
        {
            // Valid ids run from 0 to 6; for example, id 7 or -1 returns false.
            if (id < 0 || id >= (int)EDynamicHelpType.eDHT_Count)
            {
                return false;
            }

            if (m_ShowStatus == null)
            {
                return false;
            }

            return m_ShowStatus[id];
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        ///    UI 相关
        ///////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 设置当前帮助信息组
        /// </summary>
        public void SetCurHelpGroup(CHelpGroupCfg helpGroup)
        {
            m_CurHelpGroup = helpGroup;
        }

        /// <summary>
        /// 获取当前帮助信息
        /// </summary>
        public CHelpGroupCfg GetCurHelpGroup()
        {
            return m_CurHelpGroup;
        }

        /// <summary>
        /// 设置当前选择的信息
        /// </summary>
        public void SetCurSelHelpInfo(int type, int index)
        {
            if(m_HelpGroupCfgList == null)
            {
                return;
            }

            for(int i = 0; i < m_HelpGroupCfgList.Count; i ++)
            {
                if(m_HelpGroupCfgList[i] == null)
                {
                    continue;
                }

                // Example: for groups with m_Type 3, 0 and 5, type 5 gives index 2 and resets the
                // item index to 0. If no group matches, both indices keep their earlier values.
                if(m_HelpGroupCfgList[i].m_Type == type)
                {
                     m_CurSelHelpGroupIndex = i;
                     m_CurSelHelpIndex = 0;
                     break;
                }
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        /// 事件相关
        ///////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 刷新宠物状态
        /// </summary>
        public void RefreshPet(ClientEvent eve)
        {
            // This handler only sets the pet flag, never clears it, and sends the notice only when
            // it sets the flag.
            if (Singleton<PetManager>.instance.IsActivePet())
            {
                m_ShowStatus[(int)EDynamicHelpType.eDHT_Pet] = true;
                OnDynamicHelpNotice();
            }
        }

        /// <summary>
        /// 刷新动态帮助信息
        /// </summary>
        public void RefreshHelpInfo(ClientEvent eve)
        {
            if (eve == null)
            {
                return;
            }

            EDynamicHelpType type = EDynamicHelpType.eDHT_Invalid;
            // Parameter 0 is the help type and parameter 1 the show flag. type starts as
            // eDHT_Invalid, so if GetParameter leaves it unchanged the write lands in slot 0,
            // which OnDynamicHelpNotice still counts.
            eve.GetParameter<EDynamicHelpType>(ref type, 0);

            bool bShow = false;
            eve.GetParameterBool(ref bShow, 1);

            m_ShowStatus[(int)type] = bShow;
            OnDynamicHelpNotice();
        }

        public void OnLevelChanged(ClientEvent eve)
        {
            if (eve == null)
            {
                return;
            }

            string val = string.Empty;
            // The level arrives as a string parameter; a non-numeric value changes nothing.
            eve.GetParameterString(ref val, 0);

            int nLevel = 0;
            if (!int.TryParse(val, out nLevel))
            {
                return;
            }

            // Main-quest help shows below level 46: level 45 sets the flag and level 46 clears it.
            m_ShowStatus[(int)EDynamicHelpType.eDHT_Task_Main] = nLevel < 46;
            OnDynamicHelpNotice();
        }

        public void OnRefreshTaskInfo(ClientEvent eve)
        {
            UserEntity localUser = Singleton<EntityManager>.instance.GetUserEntity();
            if(localUser == null)
            {
                return;
            }

            int nLevel = localUser.GetLevelValue();

            // The three task flags are recomputed from whether QuestMgrEx holds a task of each
            // type, so, unlike the pet flag, they can switch off here.
            m_ShowStatus[(int)EDynamicHelpType.eDHT_Task_ZhiXian] = Singleton<QuestMgrEx>.instance.IsHasTask(Common.enQuestType.MISSION_TYPE_ZHIXIAN);
            m_ShowStatus[(int)EDynamicHelpType.eDHT_Task_Daily] = Singleton<QuestMgrEx>.instance.IsHasTask(Common.enQuestType.MISSION_TYPE_DAILY);
            m_ShowStatus[(int)EDynamicHelpType.eDHT_Task_ShiMen] = Singleton<QuestMgrEx>.instance.IsHasTask(Common.enQuestType.MISSION_TYPE_SHIMEN);
            OnDynamicHelpNotice();
        }

        public void OnDynamicHelpNotice()
        {
            if(m_ShowStatus == null)
            {
                return;
            }

            bool bShow = false;
            // Any true flag, slot 0 included, makes bShow true; with all flags false, ChangeState
            // receives false. Example: with only eDHT_Pet set, the result is true.
            for(int i = 0; i < (int)EDynamicHelpType.eDHT_Count; i ++)
            {
                if (m_ShowStatus[i])
                {
                    bShow = true;
                    break;
                }
            }

            Singleton<StateTipManager>.instance.ChangeState(bShow, Common.StateTipType.Guidance, Common.StateTipStatus.Open, 0);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        ///    ugui弹tips相关
        //////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 初始化
        /// </summary>
        public void OldInit()
        {
            // These two handlers are registered separately from Init, and Free is their matching
            // removal.
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GEUIShowHelpTips, OnShowHelpTips);
            Singleton<ClientEventManager>.instance.AddProcessFunction(GameEventID.GEUIHideTips, OnShowOrHideTips);
        }

        /// <summary>
        /// 显示tips
        /// </summary>
        private void OnShowHelpTips(ClientEvent eve)
        {
            string id = string.Empty;
            eve.GetParameterString(ref id, 0);

            // Parameter 0 is a string id; its static string text is shown as a label tooltip.
            string strEle = GalsaTix.StringManagerParser.instance().GetStaticStringVal(id);
            GameUITooltip.ShowELabelTooltip(strEle);
        }

        /// <summary>
        /// 显示帮助界面
        /// </summary>
        private void OnShowHelpPanel(ClientEvent eve)
        {
            string id = string.Empty;
            eve.GetParameterString(ref id, 0);

            // The id is stored even when the panel is already visible; the panel opens on its Help
            // tab only when it is not.
            mPanelHelpId = id;

            if (!GameUIManager.instance.IsPanelVisible("service_bulletins_panel"))
            {
                List<string> tabNames = new List<string>();
                string tabStr = TabType.Help.ToString();
                tabNames.Add(tabStr);

                GameUIManager.instance.ShowWindow("service_bulletins_panel", true, tabNames, null);
            }
        }

        /// <summary>
        /// 显示\隐藏tips
        /// </summary>
        private void OnShowOrHideTips(ClientEvent eve)
        {
            // With no parameters the tooltip is hidden. Otherwise parameter 0 names the window and
            // parameter 1 is expected to be "open" or "close".
            if (eve.GetParametersCout() == 0)
            {
                GameUITooltip.HideUITooltip();
            }
            else
            {
                string strWindowId = string.Empty;
                eve.GetParameterString(ref strWindowId, 0);
                string strShow = string.Empty;
                eve.GetParameterString(ref strShow, 1);

                // 关闭
                if (strShow == "close")
                {
                    GameUIManager.instance.CloseWindowToRollback(strWindowId);
                }
                // 打开
                else if (strShow == "open")
                {
                    GameUIManager.instance.ShowWindow(strWindowId, true, null, null);
                }
                else
                {
                    // Any other value only logs, and no window changes.
                    DebugLog.Log(strWindowId + "is not open or close!");
                }
            }
        }

    }
}
