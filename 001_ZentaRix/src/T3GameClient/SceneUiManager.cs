/*
 * Loads an XML config that maps map ids to a scene type and, for each scene, the panels and the
 * child nodes inside them to hide. Init registers the loader and the constructor subscribes to
 * scene-load-end, which passes the previous and new map ids to GameUIManager; Free unsubscribes
 * and clears all state. HideHud queues panel names in mWindowNameList and opens or processes each
 * window. CallBackHideAllHud consumes a queued name and hides that panel's configured nodes.
 * ShowLastHideHud turns them back on. Lookups fall back to the "default" scene when a map id has
 * no entry, and each lookup overwrites mListInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Logic.Utility;

//窗口管理

namespace T3GameClient
{
    /// <summary>
    /// One deserialized scene entry: a numeric type read from the "type" attribute and cast to
    /// SceneType on lookup, the map ids that belong to it, and the panels whose nodes are toggled
    /// there.
    /// </summary>
    public class Scene
    {
        [System.Xml.Serialization.XmlAttribute("type")]
        public int type;

        public List<SceneIdDesc> mSceneIdDescList = new List<SceneIdDesc>();

        public List<Panel> mPanelList = new List<Panel>();
    }

    public class SceneIdDesc
    {
        /// <summary>
        /// Compared by string equality with GameClient.MapID.ToString() or with DEFAULT_KEY.
        /// </summary>
        public string mSceneId;
        public string mSceneDesc;
    }

    /// <summary>
    /// A window name plus the names of the child nodes inside that window to show or hide.
    /// </summary>
    public class Panel
    {
        public string mPanelName;
         public List<NodeObj> mNodeObjList = new List<NodeObj>();
    }

    public class NodeObj
    {
        /// <summary>
        /// Name passed to ObjectCommon.GetChild to find the node under the window's GameObject.
        /// </summary>
        public string mNodeObj;
    }

    

    class SceneUiManager : Singleton<SceneUiManager>
    {
        /// <summary>
        /// Scene id used when a map id has no entry of its own; HideHud, ShowLastHideHud and
        /// CallBackHideAllHud log an error and stop if this entry is also missing.
        /// </summary>
        private const string DEFAULT_KEY = "default";
        /// <summary>
        /// Map id from the previous scene-load-end, passed as the old id to OnSceneChange; null
        /// before the first load.
        /// </summary>
        public string lastMapId = null;
        /// <summary>
        /// Panel names queued by HideHud; CallBackHideAllHud acts only on a name found here and
        /// removes it, so each queued name is handled once.
        /// </summary>
        public List<String> mWindowNameList = new List<String>();
        /// <summary>
        /// Panel list from the most recent lookup; each show or hide method overwrites it.
        /// </summary>
        public List<Panel> mListInfo = new List<Panel>();
        public List<Scene> mAllSceneInfo = new List<Scene>();

        public SceneUiManager()
        {

            // Free removes this handler again.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GELoadSceneEnd, OnLoadSceneEnd);
        }

        public void Init()
        {
            // mAllSceneInfo stays empty until the config loader calls LoadSceneUIConfig with the
            // text.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(
                Common.EConfigID.eCSceneUI,
                "scene_ui_control_config",
                LoadSceneUIConfig);
        }


        public void Free()
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GELoadSceneEnd, OnLoadSceneEnd);

            Clear();
        }

        public void Clear()
        {
            mWindowNameList.Clear();
            mListInfo.Clear();            
            mAllSceneInfo.Clear();
        }

        private void LoadSceneUIConfig(string xmlText)
        {
            // Replaces the whole list, so entries from an earlier load are dropped, not merged.
            mAllSceneInfo = (List<Scene>)GenericXmlSerializer.ReadFromXmlString<List<Scene>>(xmlText);
        }


        /// <summary>
        /// 根据地图的ID获取场景类型 
        /// </summary>
        /// <param name="mapid"></param>
        public SceneType GetSceneTypeByMapID(string mapid)
        {
            SceneType type = SceneType.ST_Default;
            if (mAllSceneInfo == null) return type;

            // The first scene listing the map id wins. If an id appears under two scenes, the
            // earlier one decides. Unknown ids return ST_Default.
            for (int i = 0; i < mAllSceneInfo.Count; i++)
            {
                Scene mInfo = mAllSceneInfo[i];
                if (mInfo == null || mInfo.mSceneIdDescList == null)
                    continue;
                for (int j = 0; j < mInfo.mSceneIdDescList.Count; j++)
                {
                    if (mInfo.mSceneIdDescList[j] == null)
                        continue;
                    if (mapid == mInfo.mSceneIdDescList[j].mSceneId)
                    {
                        type = (SceneType)mInfo.type;
                        return type;
                    }
                }
            }

            return type;
        }

       

        /// <summary>
        /// 根据ID获取界面信息 
        /// </summary>
        /// <param name="Id"></param>
        public List<Panel> getPanelInfo(String Id)
        {
            if (mAllSceneInfo == null) return null;

            for (int i = 0; i < mAllSceneInfo.Count; i++)
            {
                Scene mInfo = mAllSceneInfo[i];
                if (mInfo == null || mInfo.mSceneIdDescList == null)
                    continue;
                for (int j = 0; j < mInfo.mSceneIdDescList.Count; j++)
                {
                    if (Id == mInfo.mSceneIdDescList[j].mSceneId)
                    {                        
                        // Returns the scene's own list rather than a copy, so mListInfo shares it
                        // with mAllSceneInfo.
                        return mInfo.mPanelList;
                    }
                }
            }
            // No fallback here; callers try DEFAULT_KEY themselves.
            return null;
        }

        /// <summary>
        /// 根据类型获取界面列表，返回界面列表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<Panel> GetPanelInfoByType(SceneType type)
        {
            if (mAllSceneInfo == null) return null;

            // Unlike getPanelInfo, this builds a new list that joins the panels of every scene
            // with the given type; an empty list means no scene matched.
            List<Panel> pPanelList = new List<Panel>();
            for (int i = 0; i < mAllSceneInfo.Count; i++)
            {
                if (mAllSceneInfo[i] == null) continue;

                if (mAllSceneInfo[i].type == (int)type)
                    pPanelList.AddRange(mAllSceneInfo[i].mPanelList);
            }

            return pPanelList;
        }

        //场景加载结束     
        public void OnLoadSceneEnd(ClientEvent eve)
        {
            // The map id comes from GameClient at event time, not from the event.
            string mId = Singleton<GameClient>.GetInstance().MapID.ToString();

            GameUIManager.instance.OnSceneChange(lastMapId, mId);

            // Stored only after OnSceneChange, so that call receives the previous id and the new
            // one.
            lastMapId = mId;
        }

        public void ShowLastHideHud(string mapId)
        {
            if (mAllSceneInfo == null) return;

            // Exact map id first, then DEFAULT_KEY. For example, map 1001 with no entry uses the
            // default scene's panels.
            mListInfo = getPanelInfo(mapId);

            if (mListInfo == null)
            {
                mListInfo = getPanelInfo(DEFAULT_KEY);
                if (mListInfo == null)
                {
                    Debug.LogError("default key not find!!!");
                    return;
                }
            }

            for (int i = 0; i < mListInfo.Count; i++)
            {
                Panel mPanel = mListInfo[i];

                if (mPanel.mNodeObjList != null)
                {
                    // Fetched once per panel; if the window is not open, its nodes are skipped.
                    GameUIPanelBase mWindow = GameUIManager.instance.GetWindow(mPanel.mPanelName);
                    for (int j = 0; j < mPanel.mNodeObjList.Count; j++)
                    {
                        NodeObj mNode = mPanel.mNodeObjList[j];

                        if (mNode != null && mWindow != null)
                        {
                            GameObject m = ObjectCommon.GetChild(mWindow.gameObject, mNode.mNodeObj);

                            // Turns back on nodes that CallBackHideAllHud or ResetPanelHide
                            // switched off.
                            if (m != null)
                                m.SetActive(true);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// 加载界面 
        /// </summary>
        /// <param name="mapId"></param>
        public void HideHud(string mapId)
        {
            if (mAllSceneInfo == null) return;

            mListInfo = getPanelInfo(mapId);

            if (mListInfo == null)
            {
                mListInfo = getPanelInfo(DEFAULT_KEY);
                if (mListInfo == null)
                {
                    Debug.LogError("default key not find!!!");
                    return;
                }
            }

            for (int i = 0; i < mListInfo.Count; i++)
            {
                Panel mInfo = mListInfo[i];
                if (mInfo == null) continue;

                // Queues the name so CallBackHideAllHud will accept it; the Contains check
                // prevents duplicates.
                if (!mWindowNameList.Contains(mInfo.mPanelName))
                {
                    mWindowNameList.Add(mInfo.mPanelName);
                }

                // An open window has its nodes hidden now, with isShow true so ShowWindow(name,
                // true) is also called. Otherwise the window is opened and its name stays queued.
                if (GameUIManager.instance.GetWindow(mInfo.mPanelName) != null)
                {
                    CallBackHideAllHud(mInfo.mPanelName, true);
                }
                else
                {
                    GameUIManager.instance.ShowWindow(mInfo.mPanelName);
                }

            }
        }

        public void HideAllHud()
        {
            // Goes through GameUIManager only; the per-node config is not used.
            GameUIManager.instance.ShowMainWindow(false);
        }

        public void CallBackHideAllHud(string name, bool isShow)
        {
            // Names not queued by HideHud are ignored. The name is removed before the state check,
            // so a call during login uses up the name without hiding anything.
            if (!mWindowNameList.Contains(name))
            {
                return;
            }
            mWindowNameList.Remove(name);

            // In login, character select or no state, these HUD panels are closed instead of
            // having their nodes hidden.
            if (Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.ELogin ||
                Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.EChrSelect ||
                Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.ENone)
            {
                GameUIManager.instance.CloseWindowToRollback("main_interface_panel");
                GameUIManager.instance.CloseWindowToRollback("fuben_statistics_panel");
                GameUIManager.instance.CloseWindowToRollback("strengthen_panel");
                GameUIManager.instance.CloseWindowToRollback("resurrection_panel");

                return;
            }
            // Uses the current map from GameClient, not a parameter.
            string mapId = Singleton<GameClient>.GetInstance().MapID.ToString();

            if (mAllSceneInfo == null) return;

            mListInfo = getPanelInfo(mapId);

            if (mListInfo == null)
            {
                mListInfo = getPanelInfo(DEFAULT_KEY);
                if (mListInfo == null)
                {
                    Debug.LogError("default key not find!!!");
                    return;
                }
            }

            for (int i = 0; i < mListInfo.Count; i++)
            {
                Panel mInfo = mListInfo[i];

                if (mInfo == null) continue;

                // Only the entry whose panel name matches is processed.
                if (mInfo.mNodeObjList != null && mInfo.mPanelName == name)
                {

                    if (isShow)
                    {
                        GameUIManager.instance.ShowWindow(name,true);
                    }

                    for (int j = 0; j < mInfo.mNodeObjList.Count; j++)
                    {
                        if (mInfo.mNodeObjList[j] != null)
                        {
                            GameUIPanelBase mWindow = GameUIManager.instance.GetWindow(mInfo.mPanelName);

                            if (mWindow != null)
                            {
                                string m = mInfo.mNodeObjList[j].mNodeObj;
                                // The same node name is passed to the window's HideElement and
                                // also set inactive directly.
                                mWindow.HideElement(m);
                                GameObject mObj = ObjectCommon.GetChild(mWindow.gameObject, mListInfo[i].mNodeObjList[j].mNodeObj);

                                if (mObj != null)
                                {
                                    mObj.SetActive(false);
                                }
                            }
                            else
                            {
                                Debug.LogWarning("mListInfo[j].mPanelName is null" + mInfo.mPanelName);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 重新填充面板内的隐藏的属性 
        /// </summary>
        /// <param name="name"></param>
        public void ResetPanelHide(String name)
        {
            string mapId = Singleton<GameClient>.GetInstance().MapID.ToString();            

            // No DEFAULT_KEY fallback and no mWindowNameList check here, so a map without its own
            // entry leaves the panel unchanged.
            List<Panel> mList = getPanelInfo(mapId);

            if (mList == null) return;

            for (int i = 0; i < mList.Count; i++)
            {
                Panel mInfo = mList[i];

                if (mInfo == null || mInfo.mNodeObjList == null || mInfo.mPanelName != name) continue;

                for (int j = 0; j < mInfo.mNodeObjList.Count; j++)
                {

                    NodeObj mObj = mInfo.mNodeObjList[j];

                    if (mObj == null) continue;

                    // Looked up once per node, so a missing window logs one warning for each
                    // configured node.
                    GameUIPanelBase mWindow = GameUIManager.instance.GetWindow(mInfo.mPanelName);

                    if (mWindow != null)
                    {
                        GameObject mGameObj = ObjectCommon.GetChild(mWindow.gameObject, mObj.mNodeObj);

                        if (mGameObj != null)
                        {
                            mGameObj.SetActive(false);
                        }
                    }
                    else
                    {
                        Debug.LogWarning("nPanel.mPanelName is null" + mInfo.mPanelName);
                    }
                }
            }
        }
    }
    
}
