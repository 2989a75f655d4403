/*
 * Shows the on-screen guide for the current guide step: it marks the object the player must act
 * on, or animates a drag from that object to a drag target. OnShow picks the static path
 * (ShowFocusGameObject) when CGuideManager has no drag object, and the drag path
 * (ShowFocusDragObject) otherwise. Both paths turn the guider's screen position into panel-local
 * UI units and place the chosen effect and tip there; the static path also fills `dong`, the
 * rectangle that UpdateClipRange turns into the soft-clipped panel's clip region. Update keeps the
 * static guide on its target each frame and calls Skip when the target is lost. For forced guides
 * with show type 0, MaskPressManager routes mask presses to OnPressFrameEvent, which shrinks a
 * frame onto the target. OnClose clears the MaskPressManager hooks, and OnRemove drops the
 * references.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

internal class CFocusPanel : GameUIPanelBase
{
    /// <summary>
    /// Planned length in seconds of the frame animation; SetFrameProperty derives accelerations so
    /// that the frame reaches the target exactly at this time.
    /// </summary>
    private const float c_Duration = 0.4f;
    /// <summary>
    /// Delay in seconds between the frame reaching the target and ResetFrameShow hiding it.
    /// </summary>
    private const float c_TimeOut = 0.15f;
    private GameObject m_Effect;
    private UIPanel mPanel;
    /// <summary>
    /// Scratch vector. It holds the unscaled screen position used to build `dong`, and is reused
    /// during the frame interpolation.
    /// </summary>
    private Vector3 mTempVector3;
    /// <summary>
    /// Half width and half height of the highlighted area. They are static and public, so they are
    /// shared across instances and readable from outside.
    /// </summary>
    public static float mXOffset = 0;
    public static float mYOffset = 0;
    /// <summary>
    /// Guider screen position seen last. Update compares against it to detect movement, and the
    /// frame animation moves toward it.
    /// </summary>
    private Vector3 mLastPos;
    /// <summary>
    /// Frame sprite bounds captured when an animation starts; ResetFrameShow restores the sprite to
    /// this size.
    /// </summary>
    private Bounds m_LocalFrameBounds;
    private Bounds mLastBounds;
    private GameObject m_BoxParent;
    private List<GameObject> mEffectList;
    private Vector3 m_LocalFramePos = Vector3.zero;
    private ExUIButton mButtonSkip;
    /// <summary>
    /// Tip sprites and labels are indexed by CGuideManager.TipShowType; Awake finds them as
    /// children "tips0", "tips1" and so on.
    /// </summary>
    private UISlicedSprite[] m_TipsSSprite = new UISlicedSprite[2];
    private UILabel[] m_TipsLabel = new UILabel[2];
    /// <summary>
    /// Only x is used: the horizontal gap between the target's edge and the tip.
    /// </summary>
    private Vector3 m_TipsOffset = new Vector3(20.0f, 0.0f, 0.0f);
    private bool m_IsShowTips;
    /// <summary>
    /// Tween that moves the round effect from the target's top-left corner to its bottom-right
    /// corner.
    /// </summary>
    private TweenPath m_RoundTPath;
    /// <summary>
    /// Tween that moves the drag hint from the action object's position to the drag target.
    /// </summary>
    private TweenPosition m_DragTP;
    private UISlicedSprite m_BgSSprite;
    private UISlicedSprite m_FrameSSprite;
    private GameObject m_ForceWindow;                               // 引导引用强指引特效 
    private GameObject m_RoundEffectTemp;                           // 流光特效模版
    private GameObject m_CurRoundEffectObj;                         // 当前流光特效
    private bool m_ShowDrag    = false;

    // dynamic effect
    private bool m_ShowFrame    = false;
    /// <summary>
    /// True while UpdateDynamicFrameGuide is interpolating the frame. It is set by
    /// OnPressFrameEvent and cleared when the frame reaches the target.
    /// </summary>
    private bool m_UpdateFrame  = false;
    /// <summary>
    /// Copied from CGuide.m_ShowType. With 0, a forced guide waits for a mask press and then plays
    /// the frame animation; any other value shows the clip panel at once.
    /// </summary>
    private byte m_ShowType     = 0;
    private float m_StaFrameTime= 0.0f;
    /// <summary>
    /// Constant accelerations for frame position and size, used as s = s0 + ½·a·t².
    /// </summary>
    private float m_PosXAcce    = 0.0f;
    private float m_PosYAcce    = 0.0f;
    private float m_SizeXAcce   = 0.0f;
    private float m_SizeYAcce   = 0.0f;

    /// <summary>
    /// Highlight rectangle (x, y, width, height), with x and y at the lower corner in unscaled
    /// screen pixels. It is all zero when the guide is not forced; UpdateClipRange converts it into
    /// the panel clip region.
    /// </summary>
    private Vector4 dong = new Vector4();

    void Awake()
    {
        // The round-effect template stays hidden; ShowFocusGameObject instantiates a copy of it
        // for each show.
        m_RoundTPath = ObjectCommon.GetChildComponent<TweenPath>(this.gameObject, "Anchor/Window/u_zhiyin_star");
        if(m_RoundTPath != null)
        {
            m_RoundEffectTemp = ObjectCommon.GetChild(m_RoundTPath.gameObject, "u_zhiyin_star");
            if(m_RoundEffectTemp != null)
            {
                m_RoundEffectTemp.SetActive(false);
            }
        }

        m_Effect = null;
        InitEffectList();
        mButtonSkip = ObjectCommon.GetChildExUIButton(gameObject, "Anchor/Window/b_skip");
        if (mButtonSkip != null)
        {
            // The skip button is registered with MaskPressManager here and unregistered in
            // OnRemove.
            MaskPressManager.AddSkipObj(mButtonSkip.gameObject);
            mButtonSkip.OnButtonClick = OnSkipClicked;
        }

        m_ForceWindow = ObjectCommon.GetChild(this.gameObject, "Anchor2/Window");
        if(m_ForceWindow != null)
        {
            mPanel = ObjectCommon.GetChildComponent<UIPanel>(m_ForceWindow, "Panel");
            if (mPanel != null)
            {
                // The clip panel and the frame start hidden. ShowFocusGameObject or
                // OnPressFrameEvent turns them on.
                mPanel.gameObject.SetActive(false);
            }
            m_FrameSSprite = ObjectCommon.GetChildComponent<UISlicedSprite>(m_ForceWindow, "frame");
            if(m_FrameSSprite != null)
            {
                m_FrameSSprite.gameObject.SetActive(false);
            }
        }

        if (mPanel != null)
        {
            // Soft clipping makes the baseClipRegion set in UpdateClipRange take effect.
            mPanel.clipping = UIDrawCall.Clipping.SoftClip;
        }

        m_BgSSprite = ObjectCommon.GetChildComponent<UISlicedSprite>(this.gameObject, "Anchor/Window/ss1");

        // Each tip index looks up a child named "tips" plus the index, and the label "l" under it.
        for (int i = 0; i < (int)CGuideManager.TipShowType.TypeTotal; ++i)
        {
            m_TipsSSprite[i] = ObjectCommon.GetChildComponent<UISlicedSprite>(this.gameObject, "Anchor/Window/tips" + i);
            if(m_TipsSSprite[i] != null)
            {
                m_TipsLabel[i] = ObjectCommon.GetChildComponent<UILabel>(m_TipsSSprite[i].gameObject, "l");
            }
        }

        m_DragTP = ObjectCommon.GetChildComponent<TweenPosition>(this.gameObject, "Anchor/Window/drag");
    }



    public override void OnClose()
    {
        // These MaskPressManager fields are static, so they are cleared here; otherwise callbacks
        // from this guide would stay active after the panel closes.
        MaskPressManager.mFocusGameObj  = null;
        MaskPressManager.mFocusEnd      = null;
        MaskPressManager.mDragGameObj   = null;
        MaskPressManager.mDragEnd       = null;
        MaskPressManager.mIsLockFocusObj= false;
        MaskPressManager.mFocusClick = null;
        m_ShowDrag          = false;
        m_ShowFrame         = false;
        m_UpdateFrame       = false;
        m_ShowType          = 0;
        m_StaFrameTime      = 0.0f;
        if (m_Effect != null)
        {
            m_Effect.gameObject.SetActive(false);
            // The effect is hidden and parked at x = -100.
            m_Effect.transform.localPosition = new Vector3(-100.0f, 0.0f, 0.0f);
        }
        if (m_RoundTPath != null)
        {
            m_RoundTPath.gameObject.SetActive(false);
        }
        if(m_CurRoundEffectObj != null)
        {
            // The round-effect copy is destroyed; the next static show creates a fresh one.
            GameObject.Destroy(m_CurRoundEffectObj);
            m_CurRoundEffectObj = null;
        }

        // Hides the clip panel and the frame, and restores the frame to its captured size.
        ResetFrameShow();
    }

    public override void OnRemove()
    {
        // Only the list and the references are cleared here; the effect GameObjects stay in the
        // hierarchy.
        if (mEffectList != null)
        {
            mEffectList.Clear();
        }

        mPanel                          = null;
        m_RoundTPath                    = null;
        m_DragTP                        = null;
        m_Effect                        = null;
        mEffectList                     = null;
        m_ForceWindow                   = null;
        m_RoundEffectTemp               = null;
        m_BgSSprite                     = null;
        m_FrameSSprite                  = null;

        // Unity's bool conversion is false for a destroyed button, so unregistering is skipped in
        // that case.
        if (mButtonSkip)
        {
            MaskPressManager.RemoveSkipObj(mButtonSkip.gameObject);
            mButtonSkip = null;
        }

        m_ShowDrag                      = false;

        for (int i = 0; i < (int)CGuideManager.TipShowType.TypeTotal; ++i)
        {
            m_TipsSSprite[i]            = null;
            m_TipsLabel[i]              = null;
        }
    }

    public override void OnShow(object showParam = null)
    {
        // A non-null drag object selects drag mode; otherwise the static guide is shown.
        if(Singleton<CGuideManager>.GetInstance().m_CurDragObj == null)
        {
            ShowFocusGameObject();
        }
        else
        {
            ShowFocusDragObject();
        }
    }

    /// <summary> 显示强指引, 静态引导 </summary>
    private void ShowFocusGameObject()
    {
        CGuideManager mg = Singleton<CGuideManager>.GetInstance();
        if(mg == null) { return; }
        // The drag tween belongs to drag mode only, so it is hidden here.
        if(m_DragTP != null) { m_DragTP.gameObject.SetActive(false); }

        GameObject actionObj = mg.m_CurActionObj;
        if(actionObj == null)
        {
            Debug.LogWarning("if (actionObj == null) ========================= ");
            return;
        }

        var boxCollider = actionObj.GetComponent<BoxCollider>();
        // A target with no enabled BoxCollider cannot be pressed, so the step is skipped at once
        // and nothing is shown.
        if ((boxCollider == null) || (!boxCollider.enabled))
        {
            Singleton<CGuideManager>.GetInstance().Skip();
            return;
        }

        CGuide curGuide = mg.GetCurGuide();
        if(curGuide == null)
        {
            Debug.LogWarning("if (curGuide == null) ========================= ");
            return;
        }

        m_ShowDrag = false;
        Vector3 pos       = mg.GetGuiderScreenPos();
        mLastPos          = pos;
        mTempVector3      = pos;
        // Screen y counts up from the bottom. Subtracting Screen.height measures from the top
        // edge, and the scale converts to UI units. Example: height 720, y 600 gives -120, times
        // UIRoot.mScale.
        pos.y            -= Screen.height;
        pos             *= UIRoot.mScale;
        pos.z             = 0.0f;                    // 不加会导致拖动屏幕处产生bug
        string effectName = curGuide.m_Effect;
        // SelectEffect activates only the child whose name matches and hides the rest. It returns
        // null for an empty name.
        m_Effect      = SelectEffect(effectName);
        if (m_Effect != null)
        {
            UIDynamicEffect effect = m_Effect.GetComponent<UIDynamicEffect>();
            if (effect != null)
            {
                effect.OnPlay(-1);
            }
            m_Effect.transform.localPosition = pos;
        }

        // 初始化框的显示
        if (m_BgSSprite != null) 
        {
            m_BgSSprite.gameObject.SetActive(false);
        }

        // BoxCollider bounds are preferred; widget bounds are the fallback when the collider gives
        // a zero size.
        Bounds widgetBounds = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(actionObj.transform);
        if (widgetBounds.size == Vector3.zero)
        {
            widgetBounds = NGUIMath.CalculateRelativeWidgetBounds(actionObj.transform);
        }

        if(m_RoundTPath != null)
        {
            if(curGuide.m_ShowRoundEffect)
            {
                // 有流光
                m_RoundTPath.gameObject.SetActive(true);
                // Start at the top-left corner and end at the bottom-right corner. Example: pos
                // (100,-200) and size 80x40 give from (60,-180) to (140,-220).
                m_RoundTPath.transform.localPosition = pos + new Vector3(-widgetBounds.size.x * 0.5f, widgetBounds.size.y * 0.5f, 0.0f);
                m_RoundTPath.from = m_RoundTPath.transform.localPosition;
                m_RoundTPath.to = pos + new Vector3(widgetBounds.size.x * 0.5f, -widgetBounds.size.y * 0.5f, 0.0f);

                // 创建新的特效，防止流光和 tween 动画冲突
                if(m_RoundEffectTemp != null)
                {
                    m_CurRoundEffectObj = (GameObject)GameObject.Instantiate(m_RoundEffectTemp);
                    m_CurRoundEffectObj.transform.parent = m_RoundTPath.transform;
                    m_CurRoundEffectObj.transform.localPosition = Vector3.zero;
                    m_CurRoundEffectObj.transform.localRotation = Quaternion.identity;
                    m_CurRoundEffectObj.transform.localScale = Vector3.one;
                    m_CurRoundEffectObj.SetActive(true);
                }
            }
            else
            {
                m_RoundTPath.gameObject.SetActive(false);
            }
        }
        ShowTipContent(curGuide.m_Content, curGuide.m_TipShowType, pos, widgetBounds.size);

        // show frame
        m_ShowType      = curGuide.m_ShowType;
        m_ShowFrame     = false;
        m_UpdateFrame   = false;
        mLastBounds     = widgetBounds;
        Vector3 size  = widgetBounds.size;
        // The half sizes feed `dong` below and the tip offset.
        mXOffset= size.x / 2;
        mYOffset= size.y / 2;
        if (curGuide.m_Force)
        {
            // Uses the unscaled screen position. Example: pos (400,300) and size 100x60 give dong
            // (350,270,100,60).
            dong.Set(mTempVector3.x - mXOffset, mTempVector3.y - mYOffset, mXOffset * 2, mYOffset * 2);
        }
        else
        {
            dong.Set(0, 0, 0, 0);
        }
        if(m_ForceWindow != null)
        {
            m_ForceWindow.SetActive(mg.m_IsForce);
        }
        if (mPanel != null)
        {
            // A non-zero show type shows the clip panel now; type 0 keeps it hidden until
            // OnPressFrameEvent.
            mPanel.gameObject.SetActive(m_ShowType != 0);
        }
        if(m_FrameSSprite != null)
        {
            m_FrameSSprite.gameObject.SetActive(false);
        }
        // Only forced guides with show type 0 send mask presses to OnPressFrameEvent.
        if (mg.m_IsForce && m_ShowType == 0)
        {
            MaskPressManager.mFocusClick = OnPressFrameEvent;
        }
        else
        {
            MaskPressManager.mFocusClick = null;
        }

        if (mButtonSkip != null)
        {
            // The skip button is shown only for forced guides.
            mButtonSkip.gameObject.SetActive(mg.m_IsForce);
        }
    }


    private void ShowFocusDragObject()
    {
        CGuideManager mg = Singleton<CGuideManager>.GetInstance();
        if (mg == null) { return; }

        if(mg.m_CurActionObj == null || mg.m_CurDragObj == null)
        {
            Debug.LogWarning("if (actionObj == null) ========================= ");
            return;
        }

        CGuide curGuide = mg.GetCurGuide();
        if (curGuide == null)
        {
            Debug.LogWarning("if (curGuide == null) ========================= ");
            return;
        }

        if(m_RoundTPath != null)
        {
            m_RoundTPath.gameObject.SetActive(false);
        }

        // Setting this flag makes Update return early, so the drag guide is not repositioned each
        // frame.
        m_ShowDrag = true;
        Vector3 pos = mg.GetGuiderScreenPos();
        mLastPos = pos;
        mTempVector3 = pos;
        Vector2 vec = Vector2.zero;
        // vec is the offset from the screen centre in UI units; it becomes the shader origin of
        // the first region.
        vec.x = pos.x - Screen.width * 0.5f;
        vec.y = pos.y - Screen.height * 0.5f;
        vec *= UIRoot.mScale;
        pos.y -= Screen.height;             // 屏幕坐标转换为NGUI屏幕坐标
        pos *= UIRoot.mScale;
        pos.z = 0.0f;                       // 不加会导致拖动屏幕处产生bug
        string effectName = curGuide.m_Effect;
        m_Effect = SelectEffect(effectName);
        if (m_Effect != null)
        {
            UIDynamicEffect effect = m_Effect.GetComponent<UIDynamicEffect>();
            if (effect != null)
            {
                effect.OnPlay(-1);
            }
            m_Effect.transform.localPosition = pos;
        }


        Vector3 dragPos = Vector3.zero;
        // The drag target's screen point comes from its collider centre, or from its transform
        // when it has no collider. It stays at zero when no UI camera is current.
        BoxCollider dragCollider = mg.m_CurDragObj.GetComponent<BoxCollider>();
        if (UICamera.currentCamera != null)
        {
            if (dragCollider != null)
            {
                dragPos = UICamera.currentCamera.WorldToScreenPoint(dragCollider.bounds.center);
            }
            else
            {
                dragPos = UICamera.currentCamera.WorldToScreenPoint(mg.m_CurDragObj.transform.position);
            }
        }

        Vector2 vec2 = Vector2.zero;
        vec2.x = dragPos.x - Screen.width * 0.5f;
        vec2.y = dragPos.y - Screen.height * 0.5f;
        vec2 *= UIRoot.mScale;
        dragPos.y -= Screen.height;             // 屏幕坐标转换为NGUI屏幕坐标
        dragPos *= UIRoot.mScale;
        dragPos.z = 0.0f;                       // 不加会导致拖动屏幕处产生bug

        // tween 动画
        if (m_DragTP != null)
        {
            m_DragTP.gameObject.SetActive(true);
            m_DragTP.from = pos;
            m_DragTP.to = dragPos;
        }

        Bounds widgetBounds   = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(mg.m_CurActionObj.transform);
        if (widgetBounds.size == Vector3.zero)
        {
            widgetBounds = NGUIMath.CalculateRelativeWidgetBounds(mg.m_CurActionObj.transform);
        }

        Bounds widgetDragBounds = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(mg.m_CurDragObj.transform);
        if (widgetDragBounds.size == Vector3.zero)
        {
            widgetDragBounds = NGUIMath.CalculateRelativeWidgetBounds(mg.m_CurDragObj.transform);
        }

        // 将两个区域 shader 化处理, 每个区域只需一个半径即可
        if (m_BgSSprite != null)
        {
            // Each region's radius is half its width. The origins are offsets from the screen
            // centre, scaled into UI units.
            if (curGuide.m_Force)
            {
                m_BgSSprite.gameObject.SetActive(true);
                Material material = m_BgSSprite.material;
                if (material != null)
                {
                    material.SetFloat("_ClipSharpness", widgetBounds.size.x * 0.5f);
                    material.SetFloat("_ClipSharpness1", widgetDragBounds.size.x * 0.5f);
                    material.SetFloat("_OriginX", vec.x);
                    material.SetFloat("_OriginY", vec.y);
                    material.SetFloat("_OriginX1", vec2.x);
                    material.SetFloat("_OriginY1", vec2.y);
                }
            }
            else
            {
                m_BgSSprite.gameObject.SetActive(false);
            }
        }
        ShowTipContent(curGuide.m_Content, curGuide.m_TipShowType, pos, widgetBounds.size);
        mLastBounds = widgetBounds;
        // Drag mode does not use the clip rectangle or the force window.
        dong.Set(0, 0, 0, 0);
        if(m_ForceWindow != null)
        {
            m_ForceWindow.gameObject.SetActive(false);
        }

        if (mButtonSkip != null)
        {
            // In drag mode, skip visibility follows curGuide.m_Force rather than mg.m_IsForce.
            mButtonSkip.gameObject.SetActive(curGuide.m_Force);
        }
    }

    void Update()
    {
        if(m_ShowDrag) { return; }                      // 拖拽操作不执行下面的刷新

        CGuideManager mg = Singleton<CGuideManager>.GetInstance();
        if(mg == null) { return; }

        GameObject actionObj = mg.m_CurActionObj;
        // Checked every frame: a target that is missing, inactive or off screen skips the step.
        if ((actionObj == null) || (!actionObj.activeInHierarchy) || (!Singleton<CGuideManager>.GetInstance().IsInScreen(actionObj)))
        {
            Singleton<CGuideManager>.GetInstance().Skip();
            return;
        }

        BoxCollider boxCollider = actionObj.GetComponent<BoxCollider>();
        if((boxCollider == null) || (!boxCollider.enabled))
        {
            Singleton<CGuideManager>.GetInstance().Skip();
            return;
        }

        Bounds widgetBounds = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(actionObj.transform);
        if(widgetBounds.size == Vector3.zero)
        {
            widgetBounds = NGUIMath.CalculateRelativeWidgetBounds(actionObj.transform);
        }

        // 引导针坐标发生改变
        Vector3 pos = mg.GetGuiderScreenPos();
        // Positions, tips and `dong` are recomputed only when the guider position or the target
        // bounds change.
        if (mLastPos != pos || mLastBounds != widgetBounds)
        {
            mLastPos = pos;
            mTempVector3 = pos;

            // 屏幕的变换
            pos.y -= Screen.height;
            // This z is overwritten after scaling, so the effect ends at z = -900.
            pos.z = -100.0f;
            pos *= UIRoot.mScale;
            pos.z = -900.0f;
            if (m_Effect != null)
            {
                m_Effect.transform.localPosition = pos;
            }

            CGuide curGuide = mg.GetCurGuide();
            if (curGuide != null)
            {
                if (curGuide.m_ShowRoundEffect && m_RoundTPath != null)
                {
                    m_RoundTPath.from = pos + new Vector3(-widgetBounds.size.x * 0.5f, widgetBounds.size.y * 0.5f, 0.0f);
                    m_RoundTPath.to = pos + new Vector3(widgetBounds.size.x * 0.5f, -widgetBounds.size.y * 0.5f, 0.0f);
                }

                UpdateTipContent(curGuide.m_TipShowType, pos, widgetBounds.size);
            }

            mLastBounds     = widgetBounds;
            Vector3 size    = widgetBounds.size;
            mXOffset  = size.x / 2;
            mYOffset  = size.y / 2;
            if (mg.m_IsForce)
            {
                dong.Set(mTempVector3.x - mXOffset, mTempVector3.y - mYOffset, mXOffset * 2, mYOffset * 2);
            }
            else
            {
                dong.Set(0, 0, 0, 0);
            }
            // If the frame animation is running, SetFrameProperty recomputes the accelerations
            // toward the new position and restarts the timer.
            if(mg.m_IsForce && m_ShowType == 0 && m_UpdateFrame)
            {
                SetFrameProperty();
            }
        }
        // The frame animation calls UpdateClipRange itself; other cases update the clip region
        // directly.
        if(mg.m_IsForce && m_ShowType == 0)
        {
            UpdateDynamicFrameGuide();
        }
        else
        {
            UpdateClipRange();
        }
    }
    
    /// <summary>
    /// Moves and shrinks the frame by s = s0 + ½·a·t², with t in seconds since SetFrameProperty.
    /// Example: width 400, target 100, a = 2·(100-400)/0.16 = -3750; at t = 0.4 the width is 400 -
    /// 300 = 100.
    /// </summary>
    private void UpdateDynamicFrameGuide()
    {
        if(!m_UpdateFrame)
        {
            return;
        }
        // 计算 smooth time
        float fTime = Time.realtimeSinceStartup - m_StaFrameTime;
        fTime *= fTime;      // 先算平方
        // 插值计算
        mTempVector3 = m_LocalFramePos;
        mTempVector3.x += 0.5f * m_PosXAcce * fTime;
        mTempVector3.y += 0.5f * m_PosYAcce * fTime;
        Vector3 size = m_LocalFrameBounds.size;
        size.x += 0.5f * m_SizeXAcce * fTime;
        size.y += 0.5f * m_SizeYAcce * fTime;
        // Only the width is tested. The animation ends as soon as the width reaches the target
        // width, at which point size and position snap to the target.
        if (size.x <= mLastBounds.size.x)       // 消失，停止插值的标记
        {
            m_UpdateFrame = false;
            // Invoke calls the method by name, so renaming ResetFrameShow breaks this call.
            base.Invoke("ResetFrameShow", c_TimeOut);
            size = mLastBounds.size;
            mTempVector3 = mLastPos;
        }

        mXOffset = size.x * 0.5f;
        mYOffset = size.y * 0.5f;
        dong.Set(mTempVector3.x - mXOffset, mTempVector3.y - mYOffset, mXOffset * 2, mYOffset * 2);
        if (m_FrameSSprite != null && UICamera.currentCamera != null)
        {
            // The frame sprite is placed in world space, so the screen point is converted through
            // the UI camera.
            mTempVector3 = UICamera.currentCamera.ScreenToWorldPoint(mTempVector3);
            mTempVector3.z = 0.0f;
            m_FrameSSprite.transform.position = mTempVector3;
            m_FrameSSprite.width= (int)size.x;
            m_FrameSSprite.height= (int)size.y;
        }
        UpdateClipRange();
    }

    private void UpdateClipRange()
    {
        // Converts the lower-corner rectangle into a centre relative to the screen centre, in UI
        // units. Example: 1280x720, dong (350,270,100,60), scale 1 give x = 350-640+50 = -240 and
        // y = 270-360+30 = -60.
        float x = (dong.x - Screen.width / 2 + dong.z / 2) * UIRoot.mScale;
        float y = (dong.y - Screen.height / 2 + dong.w / 2) * UIRoot.mScale;
        float z = dong.z;
        float w = dong.w;
        Vector4 v = new Vector4(x, y, z, w);
        if (mPanel != null)
        {
            mPanel.baseClipRegion = v;
        }
    }

    private void InitEffectList()
    {
        // Every child of "box" is hidden and collected; SelectEffect later picks among them by
        // name.
        mEffectList = new List<GameObject>();
        m_BoxParent = ObjectCommon.GetChild(this.gameObject, "Anchor/Window/box");
        if (m_BoxParent == null)
            return;

        int childNum = m_BoxParent.transform.childCount;
        for (int i = 0; i < childNum; ++i)
        {
            Transform child = m_BoxParent.transform.GetChild(i);
            if (child == null)
                continue;
            child.gameObject.SetActive(false);      // 默认隐藏
            mEffectList.Add(child.gameObject);
        }
    }


    private GameObject SelectEffect(string effectName)
    {
        // An empty name returns null and leaves the other effects as they are.
        if (string.IsNullOrEmpty(effectName))
        {
            return null;
        }
        if (mEffectList == null)
        {
            return null;
        }
        int count = mEffectList.Count;
        GameObject goal = null;
        for (int i = 0; i < count; ++i)
        {
            GameObject o = mEffectList[i];
            if (o == null)
                continue;
            // If several children share a name, all of them are activated and the last one is
            // returned.
            if (o.name == effectName)
            {
                goal = o;
                o.SetActive(true);
            }
            else
            {
                o.SetActive(false);
            }
        }
        return goal;
    }

    private void ShowTipContent(string content, int type, Vector3 pos, Vector3 size)
    {
        // An out-of-range type falls back to Normal.
        if (type < 0 || type >= (int)CGuideManager.TipShowType.TypeTotal)
        {
            type = (int)CGuideManager.TipShowType.Normal;
        }

        // On a missing sprite or label the method returns early, so m_IsShowTips and the other
        // tips keep their previous state.
        if (m_TipsSSprite[type] == null || m_TipsLabel[type] == null)
        {
            return;
        }

        // m_IsShowTips also gates UpdateTipContent.
        m_IsShowTips = !string.IsNullOrEmpty(content);
        if(m_IsShowTips)
        {
            if(m_TipsSSprite != null)
            {
                m_TipsSSprite[type].gameObject.SetActive(true);
            }
            switch((CGuideManager.TipShowType)type)
            {
                case CGuideManager.TipShowType.Left:
                {
                    // A left tip sits left of the target by half its width plus 20, and every
                    // other type sits right. Example: width 80 moves pos.x by ±60.
                    pos.x -= size.x * 0.5f + m_TipsOffset.x;
                }
                break;
                default:
                {
                    pos.x += size.x * 0.5f + m_TipsOffset.x;
                }
                break;
            }

            m_TipsLabel[type].text = content;
            m_TipsSSprite[type].transform.localPosition = pos;
            // 隐藏其它
            for (int i = 0; i < (int)CGuideManager.TipShowType.TypeTotal; ++i)
            {
                if (i == type)  continue;
                if(m_TipsSSprite[i] != null)
                {
                    m_TipsSSprite[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < (int)CGuideManager.TipShowType.TypeTotal; ++i)
            {
                if (m_TipsSSprite[i] != null)
                {
                    m_TipsSSprite[i].gameObject.SetActive(false);
                }
            }
        }
    }

    private void UpdateTipContent(int type, Vector3 pos, Vector3 size)
    {
        // Only the position is refreshed; the label text set by ShowTipContent stays.
        if (!m_IsShowTips) { return; }
        if (type < 0 || type >= (int)CGuideManager.TipShowType.TypeTotal)
        {
            type = (int)CGuideManager.TipShowType.Normal;
        }

        if (m_TipsSSprite[type] == null) { return; }
        switch((CGuideManager.TipShowType)type)
        {
            case CGuideManager.TipShowType.Left:
            {
                pos.x -= size.x * 0.5f + m_TipsOffset.x;
            }
            break;
            default:
            {
                pos.x += size.x * 0.5f + m_TipsOffset.x;
            }
            break;
        }
        m_TipsSSprite[type].transform.localPosition = pos;
    }

    private void OnSkipClicked()
    {
        Singleton<CGuideManager>.GetInstance().Skip();
    }

    #region Frame 相关

    /// <summary> 重设 Frame 的显示 </summary>
    private void ResetFrameShow()
    {
        // Runs from Invoke after the frame finishes, and from OnClose.
        m_ShowFrame = false;
        if(m_FrameSSprite != null)
        {
            m_FrameSSprite.transform.localPosition = Vector3.zero;
            m_FrameSSprite.width= (int)m_LocalFrameBounds.size.x;
            m_FrameSSprite.height= (int)m_LocalFrameBounds.size.y;
        }
        if (mPanel != null)
        {
            mPanel.gameObject.SetActive(false);
        }
        if (m_FrameSSprite != null)
        {
            m_FrameSSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Acts only for the static guide with show type 0. A press on the focus object ends the focus;
    /// any other press starts the frame animation.
    /// </summary>
    public void OnPressFrameEvent()
    {
        if(m_ShowDrag || m_ShowType != 0)
        {
            return;
        }
        // 如果按到需要强指引的对象, 就取消强指引
        if(MaskPressManager.mFocusGameObj != null)
        {
            if (UICamera.currentCamera != null)
            {
                // 从相机发射射线, 确定点击是否在对象上
                Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
                // Every collider along the ray from the mouse is tested, so a hit on the focus
                // object counts even when other colliders lie in front of it.
                RaycastHit[] mHits = Physics.RaycastAll(ray, Mathf.Infinity);
                bool bHit = false;
                for (int nHitIndex = 0; nHitIndex < mHits.Length; ++nHitIndex)
                {
                    RaycastHit hitPos = mHits[nHitIndex];
                    if (hitPos.collider != null && hitPos.collider.gameObject == MaskPressManager.mFocusGameObj)
                    {
                        bHit = true;
                        break;
                    }
                }
                if(bHit)
                {
                    if (MaskPressManager.mFocusEnd != null)
                    {
                        MaskPressManager.mFocusEnd();
                        MaskPressManager.mFocusEnd = null;
                    }
                    return;
                }
            }
        }

        // A frame that is already showing is not restarted by further presses.
        if(m_ShowFrame || m_FrameSSprite == null)
        {
            return;
        }
        m_ShowFrame = true;
        m_UpdateFrame = true;
        // 重置对应的变量值，准备计算插值
        if (mPanel != null)
        {
            mPanel.gameObject.SetActive(true);
        }
        if (m_FrameSSprite != null)
        {
            m_FrameSSprite.gameObject.SetActive(true);
        }
        // Captures the frame's current bounds and screen position as the animation start.
        SetFrameProperty();
    }

    /// <summary>
    /// Computes the accelerations from the frame's current bounds and position toward mLastPos and
    /// mLastBounds. It is called on a mask press, and again whenever the target moves
    /// mid-animation.
    /// </summary>
    private void SetFrameProperty()
    {
        if (m_FrameSSprite == null)
        {
            return;
        }
        m_LocalFrameBounds = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(m_FrameSSprite.transform);
        if(m_LocalFrameBounds.size == Vector3.zero)
        {
            m_LocalFrameBounds = NGUIMath.CalculateRelativeWidgetBounds(m_FrameSSprite.transform);
        }
        m_LocalFramePos = UICamera.currentCamera.WorldToScreenPoint(m_FrameSSprite.transform.position);
        // 求出差值
        float fTime = c_Duration * c_Duration;
        // a = 2·Δ/T² makes ½·a·T² equal Δ at T = c_Duration. Example: Δx = 200 gives a = 2500.
        m_PosXAcce = 2 * (mLastPos.x - m_LocalFramePos.x) / fTime;
        m_PosYAcce = 2 * (mLastPos.y - m_LocalFramePos.y) / fTime;
        m_SizeXAcce = 2 * (mLastBounds.size.x - m_LocalFrameBounds.size.x) / fTime;
        m_SizeYAcce = 2 * (mLastBounds.size.y - m_LocalFrameBounds.size.y) / fTime;
        // Real time is used, so the animation is not affected by Time.timeScale.
        m_StaFrameTime = Time.realtimeSinceStartup;
    }

    #endregion
}
