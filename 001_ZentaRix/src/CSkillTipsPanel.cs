/*
 * Singleton tooltip panel for skills. Awake caches the child nodes and registers the instance. The
 * static ShowSkillLabelTooltip then fills the name, type and description labels, places the
 * window, opens it through GameUIManager and subscribes to EasyTouch touch-down. A later touch
 * inside the UI camera viewport, while the panel is active, closes it by name. OnRemove
 * unsubscribes, clears the cached references and the static instance, so ShowSkillLabelTooltip
 * does nothing until Awake runs again.
 */
using UnityEngine;

public class CSkillTipsPanel : GameUIPanelBase
{
    private GameObject m_Mask = null;					///Mask对象，用于关闭
    private GameObject m_Window = null;					///窗口对象
    private GameObject m_Anchor = null;					///UIAnchor对象
    private UILabel m_Name = null;						///物品名字
    private UILabel m_Type = null;						///物品类型(部位 绑定)
    private UIRichLabel m_Des = null;					///物品描述

    private Transform m_Trans = null;					///唯一变换
    private Vector3 m_Pos;								///唯一变换的位置
    private Vector2 m_Size;								///窗口宽和高(当前大小)
    private Vector3 m_CacheVec3;						///缓存临时3D矢量

    public Camera uiCamera = null;                       ///UI相机

    void Awake()
    {
        // The instance is registered before any lookup, so it stays set even if the window node is
        // missing below.
        m_Instance = this;
        uiCamera = UICamera.currentCamera;
        m_Anchor = ObjectCommon.GetChild(gameObject, "Anchor", false);
        m_Window = ObjectCommon.GetChild(this.gameObject, "Anchor/Window/ob", false);
        // Without the "ob" node Awake stops here, leaving the mask, labels, m_Trans and m_Size
        // unset.
        if (null == m_Window)
        {
            return;
        }
        m_Window.SetActive(false);
        m_Mask = ObjectCommon.GetChild(gameObject, "Anchor/mask", false);
        ObjectCommon.SetObjActive(m_Mask, false);
        if (null != m_Mask)
        {
            Vector3 tmpPos = new Vector3(0, 0, -60);
            m_Mask.transform.localPosition = tmpPos;
        }

        GameObject buttonObj = ObjectCommon.GetChild(m_Window, "Btn0", false);
        if (null != buttonObj)
        {
            buttonObj.SetActive(false);
        }

        m_Name = ObjectCommon.GetChildUILabel(m_Window, "name");
        m_Type = ObjectCommon.GetChildUILabel(m_Window, "type");
        m_Des = ObjectCommon.GetChildComponent<UIRichLabel>(m_Window, "l0");
        // m_Trans is the Window node that holds "ob", so moving it moves the whole tooltip.
        m_Trans = ObjectCommon.GetChild(gameObject, "Anchor/Window", false).transform;
        m_Pos = m_Trans.localPosition;
        // Fixed width and height used only by the placement clamp in SetELabelText, not measured
        // from the labels.
        m_Size = new Vector2(331, 237);
    }

    public override void OnClose()
    {
        // Removes the one subscription ShowWindow keeps, however often it was called.
        EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(On_TouchDown);
    }


    public override void OnShow(object showParam = null)
    {

    }

    public override void OnRemove()
    {
        EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(On_TouchDown);
        m_Trans = null;
        m_Mask = null;
        m_Name = null;
        m_Type = null;
        m_Des = null;
        m_Window = null;
        m_Instance = null;
    }


    private void On_TouchDown(Gesture gesture)
    {
        if(gameObject== null || gameObject.activeSelf == false) return;
        if (gesture == null || UICamera.currentCamera == null || UICamera.eventHandler == null)
            return;

        Vector2 pos = gesture.position;

        RaycastHit tmphit;

        // Converts to viewport space so touches outside 0..1 on either axis of the UI camera are
        // ignored.
        Vector3 worldPos = UICamera.currentCamera.ScreenToViewportPoint(pos);
        if (worldPos.x < 0f || worldPos.x > 1f || worldPos.y < 0f || worldPos.y > 1f)
            return;

        Camera currentCamera = UICamera.currentCamera;
        UICamera eventHandler = UICamera.eventHandler;
        Ray lastCameraRay = currentCamera.ScreenPointToRay(pos);

        int lastEventMask = currentCamera.cullingMask & (int)eventHandler.eventReceiverMask;
        // A non-positive rangeDistance falls back to the camera's full clip depth, far minus near.
        float origin = ((double)eventHandler.rangeDistance <= 0) ? currentCamera.farClipPlane - currentCamera.nearClipPlane : eventHandler.rangeDistance;
        Physics.Raycast(lastCameraRay, out tmphit, origin, lastEventMask);

        if (null == m_Trans)
            return;

        // The panel is closed by its registered name rather than by hiding the window directly.
        GameUIManager.instance.CloseWindowToRollback("skill_tips_panel");
    }

    private void HideTopRightLabel()
    {
        if (null != m_Des)
            m_Des.text = string.Empty;
    }

    private void SetELabelText(string tooltipName, string tooltipType, string tooltipText, Vector3 pos)
    {
        if (null != m_Name)
            m_Name.text = tooltipName;
        if (null != m_Type)
            m_Type.text = tooltipType;
        if (null != m_Des)
            m_Des.text = tooltipText;

        // A non-zero pos is used as the local position as-is, and Vector3.zero means place at the
        // mouse.
        if (pos != Vector3.zero)
        {
            m_Trans.localPosition = pos;
        }
        else
        {
            m_Pos = Input.mousePosition;

            if (uiCamera != null)
            {
                // Mouse pixels become viewport fractions, e.g. x 640 on a 1280-wide screen gives
                // 0.5.
                m_Pos.x = Mathf.Clamp01(m_Pos.x / Screen.width);
                m_Pos.y = Mathf.Clamp01(m_Pos.y / Screen.height);

                float ratio = uiCamera.orthographicSize / m_Trans.parent.lossyScale.y;
                float maxSize = Screen.height * 0.5f / ratio;
                // If maxSize is 360 on 1280x720, constraint is about (0.093, 0.1185), so x is
                // capped near 0.907 and y floored near 0.1185, keeping the right and lower edges
                // on screen.
                Vector2 constraint = new Vector2(maxSize * m_Size.x / Screen.width, maxSize * m_Size.y / Screen.height);

                m_Pos.x = Mathf.Min(m_Pos.x, 1f - constraint.x);
                m_Pos.y = Mathf.Max(m_Pos.y, constraint.y);

                m_Trans.position = uiCamera.ViewportToWorldPoint(m_Pos);
                // Reads the result back as a local position, rounds x and y to whole units and
                // forces z to the top UI depth.
                m_Pos = m_Trans.localPosition;
                m_Pos.x = Mathf.Round(m_Pos.x);
                m_Pos.y = Mathf.Round(m_Pos.y);
                m_Pos.z = PkgSetting.UIMaxZValue;
                m_Trans.localPosition = m_Pos;
            }
            else
            {
                // Without a camera, screen pixels are treated as local units. On a 1280-wide
                // screen, mouse x 1100 is pulled to 949, then shifted by half the width to 309.
                if (m_Pos.x + m_Size.x > Screen.width)
                {
                    m_Pos.x = Screen.width - m_Size.x;
                }

                if (m_Pos.y - m_Size.y < 0)
                {
                    m_Pos.y = m_Size.y;
                }
                m_Pos.x -= (Screen.width * 0.5f);
                m_Pos.y -= (Screen.height * 0.5f);
                m_Pos.z = PkgSetting.UIMaxZValue;
                m_Trans.localPosition = m_Pos;
            }
        }
    }

    private void ShowWindow(bool isShowMask = true)
    {
        if (null != m_Window)
            m_Window.SetActive(true);

        GameUIManager.instance.ShowWindow("skill_tips_panel", true, null);
        ObjectCommon.SetObjActive(m_Mask, isShowMask);
        // Removing before adding keeps a single handler however many times the tooltip is shown.
        EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(On_TouchDown);
        EasyTouch.On_TouchDown += new EasyTouch.TouchDownHandler(On_TouchDown);
    }

    private void InitAnchor()
    {
        if (null != m_Anchor)
        {
            m_Anchor.transform.localPosition = Vector3.zero;
        }
    }

    #region 特殊提示框静态实现  用以处理四端一致的空间布局    解决节点的显示问题
    static CSkillTipsPanel m_Instance = null;
    public static CSkillTipsPanel Instance
    {
        get { return m_Instance; }
    }


    //外部不需要处理事件

    public static void ShowSkillLabelTooltip(string tooltipName, string tooltipType, string tooltipText, Vector3 pos)
    {
        // Silently ignored when no instance exists. The description is cleared before new text is
        // set, and the window is shown only after it has been placed.
        if (m_Instance != null)
        {
            m_Instance.InitAnchor();
            m_Instance.HideTopRightLabel();
            m_Instance.SetELabelText(tooltipName, tooltipType, tooltipText, pos);
            m_Instance.ShowWindow();
        }
    }
    #endregion
}
