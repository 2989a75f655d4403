/*
 * Highlights the UI object that the current guide step of the CGuideManager singleton points at.
 * OnShow turns on the named effect child and moves it to the object's screen position. For forced
 * steps it also opens a texture-masked panel and sizes its clip window around the object's bounds.
 * Each frame Update re-reads position and bounds, rebuilds the window only when either changed,
 * and applies it through UpdateClipRange. The vector dong is the state shared between these
 * methods. Update calls Skip on the manager once the target is gone or no effect was selected.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using T3GameClient;

#region 引导按钮区域类

internal class FocusPanel : GameUIPanelBase
{
    /// <summary>
    /// Effect child activated by SelectEffect for the current step; Update treats null as the end
    /// of the step and calls Skip.
    /// </summary>
    private GameObject mEffect;
    private UIPanel mPanel;
    /// <summary>
    /// Unscaled screen position of the target, used as the centre when dong is rebuilt.
    /// </summary>
    private Vector3 mTempVector3;
    public static float mXOffset = 0;
    public static float mYOffset = 0;
    /// <summary>
    /// Last position and bounds seen; Update compares against them so the window is rebuilt only
    /// when the target moves or resizes.
    /// </summary>
    private Vector3 mLastPos;
    private Bounds mLastBounds;
    /// <summary>
    /// Window in screen pixels: x,y are the lower-left corner and z,w the width and height. For a
    /// 120x40 target centred at (400,300) it holds (340,280,120,40); it is all zero for non-forced
    /// steps.
    /// </summary>
    private Vector4 dong = new Vector4();
    private List<GameObject> mEffectList;
    private ExUIButton mButtonSkip;

    /// <summary>
    /// Collects the direct children of Anchor/Window/box. If that node is missing the list stays
    /// empty, so every SelectEffect call returns null.
    /// </summary>
    private void InitEffectList()
    {
        mEffectList = new List<GameObject>();
        GameObject effects = ObjectCommon.GetChild(this.gameObject, "Anchor/Window/box");
        if (effects == null) { return; }
        int count = effects.transform.childCount;
        for(int i = 0; i < count; i++)
        {
            Transform child = effects.transform.GetChild(i);
            if (child == null) { continue; }
            mEffectList.Add(child.gameObject);
        }
    }

    /// <summary>
    /// Resolves the effect list, skip button and mask panel once; TextureMask clipping lets the
    /// baseClipRegion set in UpdateClipRange take effect.
    /// </summary>
    void Awake()
    {
        mEffect = null;
        InitEffectList();

        //skip guide
        mButtonSkip = ObjectCommon.GetChildExUIButton(this.gameObject, "Anchor1/Window/b_skip");
        if (mButtonSkip != null)
        {
            MaskPressManager.AddSkipObj(mButtonSkip.gameObject);
            mButtonSkip.OnButtonClick = OnSkipClicked;
        }

        GameObject maskPanel = ObjectCommon.GetChild(this.gameObject, "Anchor2/Window/Panel");
        if (maskPanel != null)
        {
            mPanel = maskPanel.GetComponent<UIPanel>();
        }
        if (mPanel != null)
        {
            mPanel.clipping = UIDrawCall.Clipping.TextureMask;
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        if (mEffectList != null)
        {
            mEffectList.Clear();
        }
        mPanel = null;
        mEffect = null;
        mEffectList = null;

        if (mButtonSkip != null)
        {
            MaskPressManager.AddSkipObj(mButtonSkip.gameObject);
            mButtonSkip = null;
        }
    }

    /// <summary>
    /// Activates every child whose name matches and deactivates the rest. With two matches both
    /// stay active and the later one is returned. A name with no match hides them all and returns
    /// null.
    /// </summary>
    private GameObject SelectEffect(string effectName)
    {
        if (string.IsNullOrEmpty(effectName)) { return null; }
        if (mEffectList == null) { return null; }
        int count = mEffectList.Count;
        GameObject selectedObj = null;
        for (int i = 0; i < count; ++i)
        {
            GameObject obj = mEffectList[i];
            if (obj == null) { continue; }
            if (obj.name == effectName)
            {
                selectedObj = obj;
                obj.SetActive(true);
            }
            else
            {
                obj.SetActive(false);
            }
        }
        return selectedObj;
    }

    public override void OnShow(object showParam = null)
    {
        CGuideManager guide = Singleton<CGuideManager>.GetInstance();
        if (guide == null) { return; }
        // The current step names its effect; without one SelectEffect returns null and OnShow
        // stops at the next check without positioning anything.
        string effect = guide.GetCurGuide() != null ? guide.GetCurGuide().m_Effect : string.Empty;
        mEffect = SelectEffect(effect);
        if (mEffect == null) { return; }

        GameObject actionObj = guide.m_CurActionObj;
        if (actionObj == null) 
        {
            Debug.LogWarning("if (actionObj == null) ========================= ");
            return; 
        }//警示

        //panel深度提高
        if (mPanel != null)
        {
            // Raises the mask panel's draw depth while a step is shown.
            mPanel.depth = 65;
        }

        Vector3 actionObjScreenPos = guide.GetGuiderScreenPos();
        mLastPos = actionObjScreenPos;
        mTempVector3 = actionObjScreenPos;

        ParticleSystem _particleSystem = mEffect.GetComponent<ParticleSystem>();
        if (_particleSystem != null)
        {
            _particleSystem.Clear();
            _particleSystem.Play( true );
        }

        //特效定位
        actionObjScreenPos.y = actionObjScreenPos.y - Screen.height;
        actionObjScreenPos *= UIRoot.mScale;                    // 横竖自适应
        actionObjScreenPos.z = 0;
        mEffect.transform.localPosition = actionObjScreenPos;

        //画黑边
        Bounds relativeWidgetBounds = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(actionObj.transform);
        if (relativeWidgetBounds.size == Vector3.zero)
        {
            relativeWidgetBounds = NGUIMath.CalculateRelativeWidgetBounds(actionObj.transform);
        }
        mLastBounds = relativeWidgetBounds;
        actionObjScreenPos = relativeWidgetBounds.size;
        // Half sizes of the target, e.g. a 120x40 target gives 60 and 20.
        mXOffset = actionObjScreenPos.x / 2.0f;
        mYOffset = actionObjScreenPos.y / 2.0f;

        //是否强制引导
        if (guide.m_IsForce)
        {
            dong.Set(mTempVector3.x - mXOffset,
                         mTempVector3.y - mYOffset,
                         mXOffset * 2.0f,
                         mYOffset * 2.0f);
        }
        else
        {
            dong.Set(0, 0, 0, 0);
        }

        //遮罩
        if (mPanel != null)
        {
            // The mask and the skip button appear only on forced steps.
            mPanel.gameObject.SetActive(guide.m_IsForce);
        }

        //跳过引导
        if (mButtonSkip != null)
        {
            mButtonSkip.gameObject.SetActive(guide.m_IsForce);
        }
    }

    /// <summary>
    /// Ends the guide through Skip as soon as the target is missing or inactive in the hierarchy,
    /// or no effect is selected.
    /// </summary>
    void Update()
    {
        CGuideManager guide = Singleton<CGuideManager>.GetInstance();
        if (guide == null) { return; }
        GameObject actionObj = guide.m_CurActionObj;
        if (actionObj == null || mEffect == null || !actionObj.activeInHierarchy)
        {
            Singleton<CGuideManager>.GetInstance().Skip();
            return;
        }

        Bounds relativeWidgetBounds = NGUIMath.CalculateRelativeWidgetBounds(actionObj.transform);
        Vector3 actionObjScreenPos = guide.GetGuiderScreenPos();
        if (mLastPos != actionObjScreenPos || mLastBounds != relativeWidgetBounds)
        {
            mLastPos = actionObjScreenPos;
            mTempVector3 = actionObjScreenPos;

            //特效定位
            actionObjScreenPos.y = actionObjScreenPos.y - Screen.height;
            actionObjScreenPos.z = -100;
            actionObjScreenPos *= UIRoot.mScale;                    // 横竖自适应
            // While tracking, the effect sits at z -900; OnShow places it at z 0.
            actionObjScreenPos.z = -900;
            mEffect.transform.localPosition = actionObjScreenPos;

            //画黑边
            Bounds box = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(actionObj.transform);
            if (box.size != Vector3.zero)
            {
                relativeWidgetBounds = box;
            }
            mLastBounds = relativeWidgetBounds;

            actionObjScreenPos = relativeWidgetBounds.size;
            mXOffset = actionObjScreenPos.x / 2.0f;
            mYOffset = actionObjScreenPos.y / 2.0f;

            if (guide.m_IsForce)
            {
                dong.Set(mTempVector3.x - mXOffset,
                             mTempVector3.y - mYOffset,
                             mXOffset * 2.0f,
                             mYOffset * 2.0f);
            }
            else
            {
                dong.Set(0, 0, 0, 0);
            }
        }

        // Runs every frame, even when dong did not change.
        UpdateClipRange();
    }

    /// <summary>
    /// Turns dong's lower-left corner into a centre relative to the screen centre, scaled by
    /// UIRoot.mScale; width and height stay unscaled. Example on 1280x720 at scale 1:
    /// (340,280,120,40) gives x = 340-640+60 = -240 and y = 280-360+20 = -60. Screen.width / 2 is
    /// integer division, so an odd width is truncated.
    /// </summary>
    private void UpdateClipRange()
    {
        float x = (dong.x - Screen.width / 2 + dong.z / 2.0f) * UIRoot.mScale;
        float y = (dong.y - Screen.height / 2 + dong.w / 2.0f) * UIRoot.mScale;
        float width = dong.z;
        float height = dong.w;
        Vector4 mClipRegion = new Vector4(x, y, width, height);

        if (mPanel != null)
        {
            mPanel.baseClipRegion = mClipRegion;
        }
    }

    /// <summary>
    /// Ends the guide through the manager's Skip, not only this panel.
    /// </summary>
    private void OnSkipClicked()
    {
        Singleton<CGuideManager>.GetInstance().Skip();
    }
}

#endregion
