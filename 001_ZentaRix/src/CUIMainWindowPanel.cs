/*
 * Manages the main game HUD. Awake collects six named child windows, InitGameUIPanelBase attaches
 * each window's panel script by name and registers it with GameUIManager, and OnShow and OnClose
 * then show or close those sub-panels together. In guild battle, CangQiongPK and battlefield
 * scenes, a melee or battle dungeon window takes the place of the quest tracking window. While
 * listening, a main-interface-change event toggles the tracked windows through ShowAll. A map
 * change removes from the tracked list any window that SceneUiManager lists for the new map, so
 * ShowAll no longer touches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using ZentaRix;
using Common;

public class CUIMainWindowPanel :GameUIPanelBase
{
    /// <summary>
    /// Position in m_MainWindows reached by InitGameUIPanelBase; it persists across calls, so a
    /// later call never revisits a window already passed.
    /// </summary>
    private int m_CurInstantiateIndex;
    /// <summary>
    /// True while the two handlers are registered.
    /// </summary>
    private bool mEveListen;
    //主界面数据
    private List<GameObject> m_MainWindows = new List<GameObject>();
    //子窗口数据
    private EInterfaceType m_InterfaceType;
    /// <summary>
    /// Panel scripts added by InitGameUIPanelBase, in the order of m_MainWindows; a failed
    /// AddComponent is stored as null.
    /// </summary>
    private List<GameUIPanelBase> m_WindowGameUIPanelBaseList = new List<GameUIPanelBase>();
    private void Awake()
    {
        // The order of these six windows is the order their scripts are attached and shown.
        GameObject child = ObjectCommon.GetChild(gameObject, "rocker_panel");
        m_MainWindows.Add(child);
        child = ObjectCommon.GetChild(gameObject, "head_panel");
        m_MainWindows.Add(child);
        child = ObjectCommon.GetChild(gameObject, "radar_panel");
        m_MainWindows.Add(child);
        child = ObjectCommon.GetChild(gameObject, "menu_panel");
        m_MainWindows.Add(child);
        child = ObjectCommon.GetChild(gameObject, "quest_tracking_panel");
        m_MainWindows.Add(child);
        child = ObjectCommon.GetChild(gameObject, "scenes_panel");
        m_MainWindows.Add(child);
    }  
    public override void OnShow(object showParam = null)
    {
		if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
            Singleton<MiniClientControl>.GetInstance().ShowMiniMainUI(true);

        if (m_WindowGameUIPanelBaseList == null) return;
        // The melee panel is closed first; the loop may show it again in guild battle or
        // CangQiongPK scenes.
        GameUIManager.instance.CloseWindowToRollback("melee_battle_panel");
        for (int index = 0; index < m_WindowGameUIPanelBaseList.Count; index++ )
        {
            if(m_WindowGameUIPanelBaseList[index] == null)
                continue;
            // Only the quest tracking sub-panel depends on the scene. Guild battle and CangQiongPK
            // show the melee panel instead, and battlefield shows the battle dungeon panel; in
            // those scenes the quest tracking panel is neither activated nor shown.
            if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_GuildBattle && m_WindowGameUIPanelBaseList[index].name.Equals("quest_tracking_panel"))
            {
                GameUIManager.instance.ShowWindow("melee_battle_panel", true);
            }else if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_CangQiongPK && m_WindowGameUIPanelBaseList[index].name.Equals("quest_tracking_panel"))
            {
                GameUIManager.instance.ShowWindow("melee_battle_panel", true);
            }
            else if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Battlefield && m_WindowGameUIPanelBaseList[index].name.Equals("quest_tracking_panel"))
            {
                GameUIManager.instance.ShowWindow("battle_dungeon_panel", true);
            }
            else
            {
                m_WindowGameUIPanelBaseList[index].gameObject.SetActive(true);
                m_WindowGameUIPanelBaseList[index].OnShow();
            }
        }
        // Handlers are registered here but removed only in OnRemove, so events still arrive while
        // the panel is closed.
        SetEventListen(true);
    }

    public override void OnClose()
    {
		if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
            Singleton<MiniClientControl>.GetInstance().ShowMiniMainUI(false);

        if (m_WindowGameUIPanelBaseList != null)
        {
            for (int index = 0; index < m_WindowGameUIPanelBaseList.Count; index++)
            {
                if(m_WindowGameUIPanelBaseList[index] == null)
                    continue;
                // Sub-panels receive OnClose first; then every tracked window is deactivated.
                m_WindowGameUIPanelBaseList[index].OnClose();
            }
        }
        if (m_MainWindows != null)
        {
            for (int index = 0; index < m_MainWindows.Count; index++ )
            {
                if (m_MainWindows[index] == null)
                    continue;
                m_MainWindows[index].SetActive(false);
            }
        }
    }

    public override void OnRemove()
    {
        SetEventListen(false);
    }

    void SetEventListen(bool bListen)
    {
        // A call with the current value does nothing, which prevents double registration.
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMainInterfaceChange, OnMainInterfaceChange);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMapIdChange, OnChangeMapId);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMainInterfaceChange, OnMainInterfaceChange);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMapIdChange, OnChangeMapId);
        }

        mEveListen = bListen;
    }

    void OnMainInterfaceChange(ClientEvent eve)
    {
        if (eve == null)
            return;
        // Defaults are show with no window exempted. Parameter 0 is the show flag, and parameter
        // 1, when present, names a window kept visible while hiding.
        bool state = true;
        string showName = string.Empty;
        eve.GetParameterBool(ref state, 0);
        if(eve.GetParametersCout() > 1)
            eve.GetParameterString(ref showName, 1);
        ShowAll(state, showName);
    }

    /// <summary>
    /// Looks up the panel list for the current map id and falls back to the "default" key; if
    /// neither exists, an error is logged and nothing changes.
    /// </summary>
    void OnChangeMapId(ClientEvent eve)
    {
		//隐藏的面板 加回待显示面板
		List<Panel> infos = Singleton<SceneUiManager>.GetInstance ().getPanelInfo (Singleton<GameClient>.GetInstance ().MapID.ToString ());
		if (infos == null) {
			infos = Singleton<SceneUiManager>.GetInstance ().getPanelInfo ("default");
			if (infos == null)
			{
				Debug.LogError("default key not find!!!");
				return;
			}
		}
		for (int i = 0; i < infos.Count; i++)
		{
			if (infos [i] == null || infos [i].mNodeObjList == null)
				continue;
			for (int j = 0; j < infos [i].mNodeObjList.Count; j++)
			{
				if (infos [i].mNodeObjList[j] == null || string.IsNullOrEmpty(infos [i].mNodeObjList[j].mNodeObj))
					continue;

				for (int m = 0; m < m_MainWindows.Count; m++ ) 
				{
					if(m_MainWindows[m] == null)
						continue;
					
					// Each matching node name removes that window from m_MainWindows, after which
					// ShowAll and InitCangQiongPK ignore it; the break limits each name to one
					// removal.
					if(infos [i].mNodeObjList[j].mNodeObj.Equals(m_MainWindows[m].name))
					{
						m_MainWindows.RemoveAt(m);
						break;
					}
				}
			}
		}
    }
    /// <summary>
    /// 设置是否显示主界面
    /// </summary>
    /// <param name="isState"></param>
    public void ShowAll(bool isState, string showName)
    {
        if (m_MainWindows == null )
            return;
        // Does nothing while the game is in the login state.
        if (Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.ELogin)
            return;
        // The container itself follows isState, as well as each tracked window below.
        if (this.gameObject != null)
            this.gameObject.SetActive(isState);
        
        for (int index = 0; index < m_MainWindows.Count;index++ )
        {
            if(m_MainWindows[index] == null)
                continue;
            m_MainWindows[index].SetActive(isState);
            // When hiding, the window named showName is turned back on. Example: ShowAll(false,
            // "head_panel") deactivates every tracked window and then reactivates head_panel; when
            // showing, showName has no effect.
            if (!isState && showName == m_MainWindows[index].name)
            {
                m_MainWindows[index].SetActive(true);
            }
        }
        //是否显示主城战斗界面
        if (Singleton<CMapManager>.GetInstance().CurScenePlayType != PBEScenePlayType.eSPT_MainCity)
        {
            // Outside the main city, the battle interface panel follows isState, and
            // InitCangQiongPK runs for both values of isState.
            GameUIManager.instance.ShowWindow("battle_interface_panel", isState);
            InitCangQiongPK();
        }

        //寄存面板设置
        if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_MainCity
            || Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Wild
            || Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.esPT_BianJing)
        {
            // Main city, wild and BianJing scenes toggle hud_promopt with the same flag.
            GameUIManager.instance.ShowWindow("hud_promopt", isState);
        }
    }

    /// <summary>
    /// 灭神试炼面板显示控制
    /// </summary>
    public void InitCangQiongPK()
    {
        // Guild battle and CangQiongPK hide the first tracked window named quest_tracking_panel
        // and show the melee panel; battlefield does the same with the battle dungeon panel. Other
        // scene types change nothing.
        if(Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_GuildBattle
            || Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_CangQiongPK)
        {
            for (int index = 0; index < m_MainWindows.Count; index++)
            {
                if (m_MainWindows[index] == null)
                    continue;
                if (m_MainWindows[index].name == "quest_tracking_panel")
                {
                    m_MainWindows[index].SetActive(false);
                    break;
                }
            }
            GameUIManager.instance.ShowWindow("melee_battle_panel", true);
        }
        if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Battlefield)
        {
            for (int index = 0; index < m_MainWindows.Count; index++)
            {
                if (m_MainWindows[index] == null)
                    continue;
                if (m_MainWindows[index].name == "quest_tracking_panel")
                {
                    m_MainWindows[index].SetActive(false);
                    break;
                }
            }
            GameUIManager.instance.ShowWindow("battle_dungeon_panel", true);
        }
    }
    /// <summary>
    /// 实例化游戏子包下的所有控件
    /// 供外部调用的初始化方法
    /// </summary>
    public override void InitGameUIPanelBase()
    {
        base.InitGameUIPanelBase();
        // The list is emptied before filling, so only windows reached from m_CurInstantiateIndex
        // onward are added during this call.
        if (m_WindowGameUIPanelBaseList == null)
        {
            m_WindowGameUIPanelBaseList = new List<GameUIPanelBase>();
        }
        else
        {
            m_WindowGameUIPanelBaseList.Clear();
        }
        while (m_MainWindows.Count > m_CurInstantiateIndex)
        {
            if (m_MainWindows[m_CurInstantiateIndex] == null)
            {
                m_CurInstantiateIndex++;
                continue;
            }
            string name = m_MainWindows[m_CurInstantiateIndex].name;
            m_CurInstantiateIndex++;
            // Windows with no script name registered in GameUIManager are skipped and receive no
            // panel script.
            string scriptName = GameUIManager.instance.GetPanelScripts(name);
            if (string.IsNullOrEmpty(scriptName))
            {
                continue;
            }

            // The child is looked up again under this panel by name; if it is missing, the window
            // is skipped.
            GameObject child = ObjectCommon.GetChild(gameObject, name);
            if (null == child) continue;

            UIAnchor[] uiAchors = child.GetComponentsInChildren<UIAnchor>();
            for (int j = 0; j < uiAchors.Length; j++)
            {
				// Every UIAnchor under the window is moved to x=2000 and bound to the main UI
				// camera before the script is added.
				uiAchors [j].transform.localPosition = new Vector3 (2000, 0, 0);
                uiAchors[j].uiCamera = UICamera.mainCamera;
            }
            // The script is attached by type name; if the component is not a GameUIPanelBase, the
            // cast gives null, which is still added to the list and registered.
            GameUIPanelBase baseScript = child.AddComponent(scriptName) as GameUIPanelBase;
            m_WindowGameUIPanelBaseList.Add(baseScript);
            GameUIManager.instance.AddUIWindow(name, baseScript);
            // Each newly attached panel is shown immediately.
            if (baseScript != null)
                baseScript.OnShow();
        }
    }
}
