/*
 * Runs the opening tutorial as a chain of steps indexed by EGuideNotice. Each step names a window,
 * a widget path inside it, a controller button and a marker on this panel, all kept in parallel
 * arrays. OnShow picks the step. A step other than eGN_Start is resolved later by Update, which
 * retries InitGuide every 0.2 seconds until the target widget exists and is active. Once found,
 * the marker is placed on the target, the mask is focused on it, and UpdateClipRange opens a
 * clipped hole over it. Finishing a step (a tap, a button, a stick move or the next button) goes
 * through StaNextGuide, which moves eGN_Start on to eGN_Rocker and closes the panel after any
 * other step.
 */
using Common;
using System;
using UnityEngine;
using T3GameClient;
using BattleModule;

public class CNewGuidePanel : GameUIPanelBase
{
    private const float c_UpdateInternal = 0.2f;            // 刷新亮区域时间间隔
    private float m_LastUpdate;
    private bool m_GuideInited;                             // 是否当前新手指引初始化完成

    /// <summary>
    /// Window that owns each step's target, empty where a step has none; indexed by
    /// (int)EGuideNotice like the tables below, so they must all keep the same order.
    /// </summary>
    private string[] mGuidePanel = new string[] 
    {   
        string.Empty,
        "main_interface_panel",
        "battle_interface_panel",
        "battle_interface_panel",
        "battle_interface_panel"
    };
    /// <summary>
    /// Path of the target widget inside the window named above.
    /// </summary>
    private string[] m_GuidePath = new string[] 
    {   
        string.Empty,
        "rocker_panel/Anchor/Window/Rocker/ss1",
        "menu_panel/SAnchor/Window/dungeon/it0/b1",
        "menu_panel/SAnchor/Window/dungeon/it1/b1",
        "menu_panel/SAnchor/Window/dungeon/it-1/b1"
    };
    /// <summary>
    /// Controller button passed to the battle panel's joystick guide for steps that live in
    /// battle_interface_panel.
    /// </summary>
    private GameSirController.ButtonName[] m_GuideButtonName = new GameSirController.ButtonName[]
    {
        GameSirController.ButtonName.Any,
        GameSirController.ButtonName.Any,
        GameSirController.ButtonName.R2,
        GameSirController.ButtonName.X,
        GameSirController.ButtonName.Any
    };

    /// <summary>
    /// Marker node on this panel for each step; InitAttach reads one per step up to eGN_Count, so
    /// this table needs at least that many entries.
    /// </summary>
    private string[] m_AttachPath = new string[] 
    {   
        "Anchor/Window/ss0",
        "Anchor/Window/l_node",
        "Anchor/Window/r3_node",
        "Anchor/Window/r2_node",
        "Anchor/Window/r1_node"
    };
    /// <summary>
    /// Target widgets found by InitGuide, one slot per step.
    /// </summary>
    private GameObject[] m_GuideObj = new GameObject[(int)EGuideNotice.eGN_Count];
    private GameObject[] m_AttachObj = new GameObject[(int)EGuideNotice.eGN_Count];
    /// <summary>
    /// World-space shift added to the target's position when the marker is placed.
    /// </summary>
    private Vector3[] m_Offset = new Vector3[] 
    {   
        Vector3.zero,
        new Vector3(0.01f, 0, 0),
        new Vector3(0, 0.02f, 0),
        new Vector3(-0.12f, 0, 0),
        new Vector3(-0.14f, 0, 0)
    };

    private UIButton m_NextBtn;                             // 继续

    /// <summary>
    /// Clipped panel whose clip region is the visible hole over the current target.
    /// </summary>
    private UIPanel mPanel;

    /// <summary>
    /// eGN_Count means no step is active.
    /// </summary>
    private EGuideNotice m_CurGuideNotice = EGuideNotice.eGN_Count;         // 当前教学

    #region mono function
    private void Awake()
    {
        // InitGuide does nothing here because no step is set yet; the real lookup runs from Update
        // after OnShow.
        InitAttach();
        InitGuide();

        m_NextBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Window/ss0/next_btn");
        if (m_NextBtn != null)
        {
            EventDelegate.Set(m_NextBtn.onClick, OnClickNextBtn);
        }

        mPanel = ObjectCommon.GetChildComponent<UIPanel>(gameObject, "Anchor/Window/panel");
        if (mPanel != null)
        {
            // Soft clipping limits what this panel shows to baseClipRegion, which UpdateClipRange
            // moves over the target.
            mPanel.clipping = UIDrawCall.Clipping.SoftClip;
        }
    }
    #endregion

    public override void OnClose()
    {
        // Resets the step and removes this panel's mask focus, callback and stick listener, so a
        // closed guide is not advanced.
        m_GuideInited = false;
        m_CurGuideNotice = T3GameClient.EGuideNotice.eGN_Count;
        MaskPressManager.mFocusGameObj = null;
        MaskPressManager.mFocusEnd = null;
        if (CustomManager.GetInstance().CustomJoystickInput != null)
        {
            CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent -= OnMoveEvent;
        }
    }

    #region mono function
    public override void OnRemove()
    {
        m_NextBtn = null;

        if (m_GuideObj != null)
        {
            Array.Clear(m_GuideObj, 0, (int)EGuideNotice.eGN_Count);
            m_GuideObj = null;
        }
        if (m_AttachObj != null)
        {
            Array.Clear(m_AttachObj, 0, (int)EGuideNotice.eGN_Count);
            m_AttachObj = null;
        }
        if (m_GuideButtonName != null)
        {
            Array.Clear(m_GuideButtonName, 0, (int)EGuideNotice.eGN_Count);
            m_GuideButtonName = null;
        }
    }

    public override void OnShow(object showParam = null)
    {
        // showParam must hold a boxed int step value; the unboxing cast throws on anything else.
        m_CurGuideNotice = (EGuideNotice)(int)showParam;
        if (m_CurGuideNotice == EGuideNotice.eGN_Skill)
        {
            SkillManager.GetInstance().SpecialDoingForTeach(false);
        }

        if (mPanel != null)
        {
            // A tiny clip region keeps the hole shut until UpdateClipRange computes one for the
            // target.
            mPanel.baseClipRegion = new Vector4(0.0F, 0.0F, 0.1f, 0.1f);
        }

        m_GuideInited = false;
        // The start step has no target widget. It shows its marker and forces focus on the next
        // button. Marking it initialised stops Update from running InitGuide for it.
        if ((int)m_CurGuideNotice == (int)EGuideNotice.eGN_Start)
        {
            if (m_AttachObj[(int)m_CurGuideNotice] != null)
            {
                m_AttachObj[(int)m_CurGuideNotice].SetActive(true);
            }
            if (m_NextBtn != null)
            {
                MaskPressManager.mForcefocus = true;
                MaskPressManager.mFocusGameObj = m_NextBtn.gameObject;
            }
            m_GuideInited = true;
        }
    }

    private float timeTmp;
    private void Update()
    {
        // realtimeSinceStartup ignores time scale, so the checks keep running while the game is
        // paused; with c_UpdateInternal at 0.2 they run about five times a second.
        timeTmp = Time.realtimeSinceStartup;
        if (timeTmp - m_LastUpdate < c_UpdateInternal)
        {
            return;
        }

        if (!m_GuideInited)
        {
            // Retried until the target window and widget exist and are active.
            InitGuide();
        }
        m_LastUpdate = timeTmp;
        UpdateClipRange();
    }
    #endregion

    private void InitGuide()
    {
        if (m_GuideInited || m_CurGuideNotice == EGuideNotice.eGN_Count)
        {
            return;
        }

        // Cleared first so a target from an earlier attempt is not reused.
        m_GuideObj[(int)m_CurGuideNotice] = null;
        GameUIPanelBase gameWindow = GameUIManager.instance.GetWindow(mGuidePanel[(int)m_CurGuideNotice]);
        if (gameWindow != null)
        {
            m_GuideObj[(int)m_CurGuideNotice] = ObjectCommon.GetChild(gameWindow.gameObject, m_GuidePath[(int)m_CurGuideNotice], false);
        }

        // A missing or hidden target skips the step; StaNextGuide closes the panel for every step
        // other than eGN_Start.
        if (m_GuideObj[(int)m_CurGuideNotice] == null || !m_GuideObj[(int)m_CurGuideNotice].activeInHierarchy)
        {
            StaNextGuide();
            return;
        }

        if (m_CurGuideNotice == EGuideNotice.eGN_Rocker && CustomManager.GetInstance().CustomJoystickInput != null)
        {
            // Removing before adding leaves a single subscription when StaNextGuide has already
            // added one for the rocker step.
            CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent -= OnMoveEvent;
            CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent += OnMoveEvent;
        }
        if ("battle_interface_panel" == mGuidePanel[(int)m_CurGuideNotice])
        {
            CBattleInterfacePanel battlePanel = GameUIManager.instance.GetWindow(mGuidePanel[(int)m_CurGuideNotice]) as CBattleInterfacePanel;
            if (battlePanel != null)
            {
                // StaNextGuide is handed over as the callback together with this step's button.
                battlePanel.SetJoystickGuide(m_GuideButtonName[(int)m_CurGuideNotice], StaNextGuide);
            }
        }

        // Tapping the focused target also advances through StaNextGuide.
        MaskPressManager.mForcefocus = true;
        MaskPressManager.mFocusGameObj = m_GuideObj[(int)m_CurGuideNotice];
        MaskPressManager.mFocusEnd = StaNextGuide;
        m_AttachObj[(int)m_CurGuideNotice].SetActive(true);
        m_AttachObj[(int)m_CurGuideNotice].transform.position = m_GuideObj[(int)m_CurGuideNotice].transform.position + m_Offset[(int)m_CurGuideNotice];

        m_GuideInited = true;
    }

    private void InitAttach()
    {
        for (int i = 0; i < (int)EGuideNotice.eGN_Count; i++)
        {
            m_AttachObj[i] = ObjectCommon.GetChild(gameObject, m_AttachPath[i], false);
            if (m_AttachObj[i] != null)
            {
                m_AttachObj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Undoes the battle joystick guide and the marker, then closes without moving to another step.
    /// </summary>
    private void OnClickSkipBtn()
    {
        // 清除摇杆和按钮指引
        if ("battle_interface_panel" == mGuidePanel[(int)m_CurGuideNotice])
        {
            CBattleInterfacePanel battlePanel = GameUIManager.instance.GetWindow(mGuidePanel[(int)m_CurGuideNotice]) as CBattleInterfacePanel;
            if (battlePanel != null)
            {
                battlePanel.ClearJoystickGuide();
            }
        }
        if (m_CurGuideNotice != EGuideNotice.eGN_Count && m_AttachObj[(int)m_CurGuideNotice] != null)
        {
            m_AttachObj[(int)m_CurGuideNotice].SetActive(false);
        }

        Close();
    }

    private void OnClickNextBtn()
    {
        StaNextGuide();
    }

    private void SetGuidePosition()
    {
        // Same placement as InitGuide, but it hides the marker when the target is gone; the start
        // step and the no-step state are left alone.
        if ((int)m_CurGuideNotice == (int)EGuideNotice.eGN_Start || m_CurGuideNotice == EGuideNotice.eGN_Count)
        {
            return;
        }

        if (m_AttachObj[(int)m_CurGuideNotice] == null)
        {
            return;
        }

        if (m_GuideObj[(int)m_CurGuideNotice] == null)
        {
            m_AttachObj[(int)m_CurGuideNotice].SetActive(false);
            return;
        }

        m_AttachObj[(int)m_CurGuideNotice].SetActive(true);
        m_AttachObj[(int)m_CurGuideNotice].transform.position = m_GuideObj[(int)m_CurGuideNotice].transform.position + m_Offset[(int)m_CurGuideNotice];
    }

    /// <summary>
    /// 动态开启下一个教学
    /// </summary>
    private void StaNextGuide()
    {
        // With no step there is nothing to tear down, so the panel just closes.
        if (m_CurGuideNotice == EGuideNotice.eGN_Count)
        {
            Close();
            return;
        }
        // The current step is torn down first: marker hidden, joystick guide cleared, mask focus
        // and stick listener removed.
        if (m_AttachObj[(int)m_CurGuideNotice] != null)
        {
            m_AttachObj[(int)m_CurGuideNotice].SetActive(false);
        }
        if ("battle_interface_panel" == mGuidePanel[(int)m_CurGuideNotice])
        {
            CBattleInterfacePanel battlePanel = GameUIManager.instance.GetWindow(mGuidePanel[(int)m_CurGuideNotice]) as CBattleInterfacePanel;
            if (battlePanel != null)
            {
                battlePanel.ClearJoystickGuide();
            }
        }
        // Clearing the flag makes Update run InitGuide for the new step on its next tick.
        m_GuideInited = false;
        MaskPressManager.mFocusGameObj = null;
        MaskPressManager.mFocusEnd = null;
        if (CustomManager.GetInstance().CustomJoystickInput != null)
        {
            CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent -= OnMoveEvent;
        }

        // eGN_Start is the only step with a successor, eGN_Rocker; any other step ends the
        // tutorial.
        switch (m_CurGuideNotice)
        {
            case EGuideNotice.eGN_Start:
                m_CurGuideNotice = EGuideNotice.eGN_Rocker;
                if (CustomManager.GetInstance().CustomJoystickInput != null)
                {
                    // Listens for stick movement at once; InitGuide later removes and re-adds the
                    // handler, leaving one subscription.
                    CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent += OnMoveEvent;
                }
                break;
            default:
                Close();
                break;
        }
    }

    #region private function
    private void Close()
    {
        GameUIManager.instance.CloseWindowToRollback("new_guide_panel");
    }

    /// <summary>
    /// Cached screen point and bounds of the target; the hole in m_Dong is rebuilt only when one of
    /// them changes.
    /// </summary>
    private Bounds m_LastBounds;
    private Vector3 m_LastPos = Vector3.zero,
                    m_TempVector3 = Vector3.zero,
                    m_TempPoint = Vector3.zero;
    /// <summary>
    /// m_Dong holds the hole as the x and y of its lower-left corner in screen pixels, then its
    /// width and height from the widget bounds.
    /// </summary>
    private Vector4 m_Dong = new Vector4(),
                    m_TempClipRange = Vector4.zero;
    private void UpdateClipRange()
    {
        if (m_CurGuideNotice == EGuideNotice.eGN_Count || (int)m_CurGuideNotice == (int)EGuideNotice.eGN_Start)
        {
            return;
        }

        GameObject obj = m_GuideObj[(int)m_CurGuideNotice];
        if (obj == null || !obj.activeInHierarchy || UICamera.currentCamera == null)
        {
            return;
        }
        // Bounds relative to the target widget; replaced below by its box collider bounds when
        // those have a size.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(obj.transform);
        m_TempPoint = Vector3.zero;
        BoxCollider bc = obj.GetComponent<BoxCollider>();
        if (bc != null)
        {
            m_TempPoint = UICamera.currentCamera.WorldToScreenPoint(bc.bounds.center);
        }
        else
        {
            m_TempPoint = UICamera.currentCamera.WorldToScreenPoint(obj.transform.position);
        }
        // On the first call m_LastPos is zero, so any other screen point rebuilds the hole.
        if (m_LastPos != m_TempPoint || m_LastBounds != b)
        {
            m_LastPos = m_TempPoint;
            m_TempVector3 = m_TempPoint;
            m_TempPoint.y -= Screen.height;
            m_TempPoint.z = -100f;
            m_TempPoint *= UIRoot.mScale;
            m_TempPoint.z = -900f;
            Bounds temBounds = ExNGUIMath.NewCalculateRelativeBoxColliderBounds(obj.transform);
            //将获取的label的size和边框包围盒做一个比较
            if (temBounds.size != Vector3.zero)
            {
                b = temBounds;
            }
            m_LastBounds = b;
            m_TempPoint = b.size;
            // Corner is the screen point minus half the size.
            m_Dong.Set(m_TempVector3.x - (m_TempPoint.x * 0.5F),
                       m_TempVector3.y - (m_TempPoint.y * 0.5F),
                       m_TempPoint.x,
                       m_TempPoint.y);
        }

        // Converts back to the hole's centre relative to the screen centre, scaled to UI units,
        // while width and height stay as measured. For example, on 1280x720 with UIRoot.mScale 1,
        // a target at (200, 100) sized 80x40 gives m_Dong (160, 80, 80, 40) and a clip region of
        // (-440, -260, 80, 40).
        m_TempClipRange.x = (m_Dong.x - Screen.width / 2 + m_Dong.z / 2f) * UIRoot.mScale;
        m_TempClipRange.y = (m_Dong.y - Screen.height / 2 + m_Dong.w / 2f) * UIRoot.mScale;
        m_TempClipRange.z = m_Dong.z;
        m_TempClipRange.w = m_Dong.w;
        if (mPanel != null)
        {
            mPanel.baseClipRegion = m_TempClipRange;
        }
    }

    /// <summary>
    /// 监听一旦有移动消息，直接进入下一步
    /// </summary>
    private void OnMoveEvent(Vector3 pos)
    {
        // Unsubscribed at once so only the first movement counts.
        if (CustomManager.GetInstance().CustomJoystickInput != null)
        {
            CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent -= OnMoveEvent;
        }
        StaNextGuide();
    }
    #endregion
}
