/*
 * Shows the current scene's name for a short time after each scene load, then fades it out. Awake
 * finds the window, background sprite, alpha tween and label, and subscribes OnSceneLoadDone to
 * the scene-load-end event; OnRemove unsubscribes it. On each load the window is hidden first. It
 * is shown again only for main-city, wild or BianJing scenes whose map id differs from the last
 * one shown. StartHideSceneName then waits two seconds before playing the fade.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ZentaRix;

public class CUISceneNamePanel : GameUIPanelBase
{
    private TweenAlpha tweenAlpha = null;
    private UILabel sceneName = null;
    private Transform cacheTrans = null;
    private GameObject gameObj = null;
    private UISpriteMirror bgSprite = null;
    /// <summary>
    /// Map id of the last name shown. It starts at 0, so the first qualifying map always shows
    /// unless its id is also 0.
    /// </summary>
    private UInt16 mapId = 0;
    void Awake()
    {
        gameObj = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (gameObj != null)
        {
            bgSprite = ObjectCommon.GetChildComponent<UISpriteMirror>(gameObj, "ss0");
            tweenAlpha = ObjectCommon.GetChildComponent<TweenAlpha>(gameObj, "ss0");
            sceneName = ObjectCommon.GetChildComponent<UILabel>(gameObj, "ss0/l0");
        }

        T3GameClient.Singleton<T3GameClient.ClientEventManager>.Instance.AddProcessFunction(Common.GameEventID.GELoadSceneEnd, new T3GameClient.ClientEventManager.VoidDelegate(OnSceneLoadDone));
        mapId = 0;
    }

    public override void OnShow(object showParam = null)
    {

    }

    public override void OnClose()
    {
        
    }

    public override void OnRemove()
    {
        // A new delegate over the same instance method compares equal in C#, so this removes the
        // handler that Awake added.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GELoadSceneEnd, new T3GameClient.ClientEventManager.VoidDelegate(OnSceneLoadDone));
    }

    public IEnumerator StartHideSceneName()
    {
        yield return new WaitForSeconds(2);
        if (tweenAlpha != null)
        {
            tweenAlpha.PlayForward();
        }
    }

    void OnSceneLoadDone(ClientEvent eve)
    {
        PBEScenePlayType curSceneType = T3GameClient.Singleton<T3GameClient.CMapManager>.GetInstance().CurScenePlayType;
        if (gameObj != null)
        {
            gameObj.SetActive(false);
        }
        // mapId is only updated inside this branch. For example, city 5, then a dungeon, then city
        // 5 again leaves mapId at 5, and the name is not shown on the return.
        if (curSceneType == PBEScenePlayType.eSPT_MainCity || curSceneType == PBEScenePlayType.eSPT_Wild || curSceneType == PBEScenePlayType.esPT_BianJing)
        {
            UInt16 curMapId = T3GameClient.Singleton<T3GameClient.GameClient>.GetInstance().MapID;
            if (mapId == curMapId)
            {
                return;
            }
            mapId = curMapId;
            if (gameObj != null)
            {
                gameObj.SetActive(true);
            }
            if (sceneName != null)
            {
                sceneName.text = T3GameClient.Singleton<T3GameClient.CMapManager>.GetInstance().GetSceneShowName(curMapId);
            }
            if (tweenAlpha != null)
            {
                tweenAlpha.duration = 0.5f;
            }
            if (bgSprite != null)
            {
                bgSprite.alpha = 1;
                // The fade coroutine is started only when the background sprite was found.
                StartCoroutine(StartHideSceneName());
            }
        }
        else if (gameObj != null)
        {
            gameObj.SetActive(false);
        }
    }

}
