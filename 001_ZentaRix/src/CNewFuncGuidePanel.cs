/*
 * Shows a guide that points at a newly opened function. It copies the target widget from the live
 * UI into its own frame, places an effect over the widget's spot on screen, and holds mask focus
 * until the player taps or a timeout passes. CGuideManager supplies the current guide config in
 * OnShow. A tap (through MaskPressManager.mFocusEnd) or Update's timer calls StaNextGuide, which
 * may first fly a star effect. Then, either at once or from the tween's finish callback, it hands
 * the config's "0:" link events back to the manager and closes the panel. PlayEventList walks the
 * "1:" events using the manager's shared m_LinkIndex.
 */
using Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

class CNewFuncGuidePanel : GameUIPanelBase
{
    /// <summary>
    /// Parent under which OnShow places its copy of the target widget.
    /// </summary>
    private GameObject m_GuideImageObj;
    /// <summary>
    /// Area handed to MaskPressManager as the focus object; pressing it ends the guide through
    /// StaNextGuide.
    /// </summary>
    private GameObject m_TouchObj;
    /// <summary>
    /// Clone made in OnShow and destroyed in OnClose, so each showing holds one copy at a time.
    /// </summary>
    private GameObject m_CurActionObj;
    /// <summary>
    /// Marker placed over the target; its local position is also the end point of the star tween in
    /// StaNextGuide.
    /// </summary>
    private GameObject m_EffectObj;
    private TweenPath m_EffectTPath;

    private CNewFuncGuideCfg m_CurNewFuncGuide;
    /// <summary>
    /// Set in OnShow and cleared when the timeout fires, so Update triggers StaNextGuide at most
    /// once per showing.
    /// </summary>
    private bool m_StaTiming;
    private float m_BeginTime;
    /// <summary>
    /// Fields of the link entry most recently split by PlayEventList, kept between calls.
    /// </summary>
    private string[] strs;

    #region mono function
    void Awake()
    {
        GameObject root = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        // Without the root every child reference stays null; later methods check each one before
        // use.
        if (root == null)
        {
            return;
        }
        m_GuideImageObj = ObjectCommon.GetChild(root, "it1/ss2", false);
        m_EffectObj = ObjectCommon.GetChild(root, "effect", false);
        if (m_EffectObj != null)
        {
            // Both effects start hidden and are shown only by OnShow and StaNextGuide.
            m_EffectObj.SetActive(false);
        }
        m_EffectTPath = ObjectCommon.GetChildComponent<TweenPath>(root, "u_zhiyin_star");
        if (m_EffectTPath != null)
        {
            m_EffectTPath.gameObject.SetActive(false);
        }
        m_TouchObj = ObjectCommon.GetChild(root, "ss1", false);
    }

    public override void OnShow(object showParam = null)
    {
        m_CurNewFuncGuide = CGuideManager.GetInstance().GetCurrentNewFuncGuide();
        // With no current guide the panel stays up with no focus object, no callback and no timer.
        if (m_CurNewFuncGuide == null)
        {
            return;
        }

        // Timing starts before the target is looked up, so even if the target is not found, Update
        // still advances after GuideRemainTime.
        m_StaTiming = true;
        m_BeginTime = Time.time;
        // m_ActionObj is a path under the UI root naming the widget this guide points at.
        GameObject actionObj = ObjectCommon.GetChild(GameUIManager.instance.uiRoot, m_CurNewFuncGuide.m_ActionObj, false);
        if (actionObj == null)
        {

            Debug.LogWarning("if (actionObj == null) ========================= ");
            return;
        }

        if (m_EffectObj != null)
        {

            // Screen pixels become panel-local units: subtract the screen centre, then scale by
            // UIRoot.mScale. For example, on a 1280x720 screen a widget at (1000, 500) gives (360,
            // 140) before scaling.
            Vector3 showPos = GetGuiderScreenPos(actionObj);
            showPos.x -= Screen.width * 0.5f;
            showPos.y -= Screen.height * 0.5f;
            showPos *= UIRoot.mScale;
            showPos.z = 0;
            m_EffectObj.SetActive(true);
            m_EffectObj.transform.localPosition = showPos;
            UIDynamicEffect dynamicEffect = m_EffectObj.GetComponent<UIDynamicEffect>();
            if (dynamicEffect != null)
            {
                dynamicEffect.OnPlay(-1);
            }
        }

        // The copy sits in the guide frame at zero offset and unit scale, whatever the original's
        // placement.
        m_CurActionObj = GameObject.Instantiate(actionObj) as GameObject;
        if (m_GuideImageObj != null && m_CurActionObj != null)
        {
            m_CurActionObj.transform.parent = m_GuideImageObj.transform;
            m_CurActionObj.transform.localPosition = Vector3.zero;
            m_CurActionObj.transform.localScale = Vector3.one;
        }

        // Tapping m_TouchObj ends the guide through StaNextGuide; the equipment suggestion panel
        // stays hidden until Hide shows it again.
        MaskPressManager.mFocusGameObj = m_TouchObj;
        MaskPressManager.mFocusEnd = StaNextGuide;
        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", false);
    }

    public override void OnClose()
    {
        // OnClose undoes what OnShow set, including the mask focus and callback, so
        // MaskPressManager no longer points at this panel.
        if (m_CurActionObj != null)
        {
            GameObject.DestroyImmediate(m_CurActionObj);
            m_CurActionObj = null;
        }

        if (m_EffectObj != null)
        {
            m_EffectObj.SetActive(false);
        }

        if (m_EffectTPath != null)
        {
            m_EffectTPath.transform.localPosition = Vector3.zero;
            m_EffectTPath.gameObject.SetActive(false);
        }
        // Clearing the guide also stops Update, whose check needs a current guide, even though
        // m_StaTiming is left as it is.
        m_CurNewFuncGuide = null;
        m_BeginTime = 0;
        MaskPressManager.mFocusGameObj = null;
        MaskPressManager.mFocusEnd = null;
    }

    public override void OnRemove()
    {
        m_GuideImageObj = null;
        m_TouchObj = null;
        m_EffectObj = null;
        m_EffectTPath = null;
        m_CurNewFuncGuide = null;
        m_BeginTime = 0;
        m_StaTiming = false;
    }

    private void Update()
    {
        // GuideRemainTime is in seconds, measured against the Time.time stored in OnShow;
        // Time.time follows the time scale, so the countdown halts while time scale is zero.
        if (m_StaTiming && m_CurNewFuncGuide != null && Time.time - m_BeginTime > xyjClient.Setting.GuideRemainTime)
        {
            // Cleared first so later frames do not call StaNextGuide again.
            m_StaTiming = false;
            StaNextGuide();
        }
    }
    #endregion

    private void Hide()
    {
        // Closes this panel, shows the equipment suggestion panel again and, if the manager
        // reports another new-function guide, asks it to show its guide UI.
        GameUIManager.instance.CloseWindowToRollback("guide_new_func_panel");
        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", true);
        if (CGuideManager.GetInstance().HasNewFuncGuide())
        {
            CGuideManager.GetInstance().ShowGuideUI();
        }
    }

    private void StaNextGuide()
    {
        // With both effects present the finish is deferred: the star tweens from the panel origin
        // to the marker's position, and FinishFlyEffect runs the same finish steps when the tween
        // ends. Without them the finish happens at once.
        if (m_EffectTPath != null && m_EffectObj != null)
        {
            m_EffectTPath.gameObject.SetActive(true);
            m_EffectTPath.transform.localPosition = Vector3.zero;
            TweenPath.Begin(m_EffectTPath.gameObject, m_EffectTPath.duration, m_EffectObj.transform.localPosition);
            m_EffectTPath.AddOnFinished(FinishFlyEffect);
            UIDynamicEffect dynamicEffect = m_EffectTPath.GetComponent<UIDynamicEffect>();
            if (dynamicEffect != null)
            {
                dynamicEffect.OnPlay(-1);
            }
            return;
        }

        // Only the "0:" link events are handed to the manager here; the "1:" ones are handled by
        // AutoPlay and PlayEventList.
        NotAutoPlay(GetNotAutoPlayList(m_CurNewFuncGuide));
        Hide();
    }

    private void FinishFlyEffect()
    {
        NotAutoPlay(GetNotAutoPlayList(m_CurNewFuncGuide));
        Hide();
    }

    /// <summary>
    /// Gives the widget's screen position in pixels. It uses the BoxCollider centre when there is
    /// one, because the transform pivot need not sit at the widget's middle. It returns
    /// Vector3.zero when no UI camera is current.
    /// </summary>
    public Vector3 GetGuiderScreenPos(GameObject actionObj)
    {
        if (actionObj == null || UICamera.currentCamera == null)
        {
            return Vector3.zero;
        }

        BoxCollider collider = actionObj.GetComponent<BoxCollider>();
        if (collider != null)
        {
            return UICamera.currentCamera.WorldToScreenPoint(collider.bounds.center);
        }

        return UICamera.currentCamera.WorldToScreenPoint(actionObj.transform.position);
    }

    private void NotAutoPlay(List<CLinkEvent> list)
    {
        CGuideManager.GetInstance().OnGuideEventList(list);
    }

    private void AutoPlay(List<CLinkEvent> list)
    {
        if (list == null)
        {
            return;
        }

        // The first entry plays at once; each later entry registers its own one-second countdown
        // that calls PlayEventList, which picks its entry by the manager's m_LinkIndex rather than
        // by i.
        for (int i = 0; i < list.Count; ++i)
        {
            if (i > 0)
            {
                CountDownManager.GetInstance().RegisterCountDown(1.0f,
                    null, PlayEventList, CountDownManager.TimeChangeType.Second,
                    0.0f, CountDownManager.TimeType.UnityEngineTime,
                    CountDownManager.TimeTrendType.Down);
            }
            else
            {
                PlayEventList();
            }
        }
    }

    private void PlayEventList()
    {
        // Rebuilt on each call, so it reflects m_CurNewFuncGuide at the moment a countdown ends.
        List<CLinkEvent> list = GetAutoPlayList(m_CurNewFuncGuide);
        if (list == null)
        {
            return;
        }
        if (CGuideManager.GetInstance().m_LinkIndex < list.Count)
        {
            string sInfo = list[CGuideManager.GetInstance().m_LinkIndex].m_Info;
            if (sInfo == null)
            {
                return;
            }
            // Entries read "1:<event id>" plus one or two parameter fields; the second field is
            // parsed as a GameEventID.
            strs = sInfo.Split(':');
        }
        if (strs == null || strs.Length < 2)
        {
            return;
        }

        int nEvtID = 0;
        if (!int.TryParse(strs[1], out nEvtID))
        {
            return;
        }
        // PANEL_ACTIVE takes one or two parameters, chosen by the field count; any other count
        // raises no event.
        if (nEvtID == (int)GameEventID.PANEL_ACTIVE)
        {
            if (strs.Length == 3)
            {
                var clientEvent = ClientEventManager.GetInstance().AddEvent((GameEventID.PANEL_ACTIVE));
                if (clientEvent != null)
                {
                    clientEvent.AddParameter(strs[2]);
                }
            }
            else if (strs.Length == 4)
            {
                var clientEvent = ClientEventManager.GetInstance().AddEvent((GameEventID.PANEL_ACTIVE));
                if (clientEvent != null)
                {
                    clientEvent.AddParameter(strs[2]);
                    clientEvent.AddParameter(strs[3]);
                }
            }
        }
        // PANEL_ESCAPE passes only the third field; further fields are ignored.
        if (strs.Length >= 3 && nEvtID == (int)GameEventID.PANEL_ESCAPE)
        {
            var clientEvent = ClientEventManager.GetInstance().AddEvent((GameEventID.PANEL_ESCAPE));
            if (clientEvent != null)
            {
                clientEvent.AddParameter(strs[2]);
            }
        }
        // The shared index wraps: with three entries it goes 0, 1, 2, then back to 0.
        if (CGuideManager.GetInstance().m_LinkIndex == list.Count - 1)
        {
            CGuideManager.GetInstance().m_LinkIndex = 0;
        }
        else
        {
            CGuideManager.GetInstance().m_LinkIndex++;
        }
    }

    private List<CLinkEvent> GetAutoPlayList(CNewFuncGuideCfg guide)
    {
        if (guide == null || guide.m_LinkEventList == null)
        {
            return null;
        }

        // Null entries are skipped, and an empty list comes back when nothing matches; null comes
        // back only when there is no guide or no list.
        List<CLinkEvent> linkList = new List<CLinkEvent>();
        for (int i = 0; i < guide.m_LinkEventList.Count; ++i)
        {
            if (guide.m_LinkEventList[i] == null)
            {
                continue;
            }

            if (guide.m_LinkEventList[i].m_Info.StartsWith("1:"))
            {
                linkList.Add(guide.m_LinkEventList[i]);
            }
        }

        return linkList;
    }

    private List<CLinkEvent> GetNotAutoPlayList(CNewFuncGuideCfg guide)
    {
        if (guide == null || guide.m_LinkEventList == null)
        {
            return null;
        }

        List<CLinkEvent> linkList = new List<CLinkEvent>();
        for (int i = 0; i < guide.m_LinkEventList.Count; ++i)
        {
            if (guide.m_LinkEventList[i] == null)
            {
                continue;
            }

            // Same filter as GetAutoPlayList but for the "0:" prefix; an entry with any other
            // prefix lands in neither list.
            if (guide.m_LinkEventList[i].m_Info.StartsWith("0:"))
            {
                linkList.Add(guide.m_LinkEventList[i]);
            }
        }

        return linkList;
    }
}
