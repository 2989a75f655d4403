/*
 * Runs a cutscene UI overlay. Awake looks up subtitle, dialogue, background and boss/NPC title
 * widgets under fixed child paths, hides them all and wires two button clicks. Cutscene events
 * then call the public Start, Stop and Hide methods, which switch those widgets on and off and
 * pass an id and type code to listeners through the delegate fields. Clicks go back out through
 * OnHideTextEvent and OnPlayDialogeEvent, so the shown content comes from subscribers. The
 * controller writes the title labels itself only when nothing subscribes to OnStartPlayTitleEvent,
 * and any widget whose path is missing stays null, so every use is guarded.
 */
using UnityEngine;

public class CUIController : MonoBehaviour
{
    /// <summary>
    /// Listeners receive the content id and a type code; StartPlayDialoge always passes 0 as the
    /// second argument.
    /// </summary>
    public delegate void StartPlayUIEvent(int id, int param);
    public delegate void VoidUIEvent();
    /// <summary>
    /// Matched by casting an int type, where 1 is Boss; StartShowTitle and HideTitle treat every
    /// other value, not only 0, as NPC.
    /// </summary>
    public enum ENpcTitleType
    {
        eNTT_Npc,    // NPC
        eNTT_Boss,   // BOSS
    }
    /// <summary>
    /// Cast from the int type in StartShowText; only 0 selects eTT_ExplainText, and any other value
    /// takes the eTT_Text branch.
    /// </summary>
    public enum ETextType
    {
        eTT_ExplainText,    // 解释型文字
        eTT_Text,           // 文本，此时需要按钮继续才会触发下个文本
    }

    private GameObject m_TextObj;
    private GameObject m_TopBgObj = null;
    private GameObject m_BottomBgObj = null;
    private GameObject m_ClickTextShow = null;
    private GameObject m_ClickTextShowBg = null;
    private GameObject m_LeftObj = null;
    private GameObject m_RightObj = null;
    private UIButton m_DialogeBtn = null;
    private UILabel m_BossNameLabel = null;
    private UILabel m_BossTitleLabel = null;
    private UILabel m_NpcNameLabel = null;
    private UILabel m_NpcTitleLabel = null;
    private UITweenEffect m_BossShowUIEffect;
    private UITweenEffect m_NpcShowUIEffect;

    public StartPlayUIEvent OnStartShowTextEvent;           // 开始显示字幕
    public StartPlayUIEvent OnStartPlayDialogeEvent;        // 开始显示对白
    public StartPlayUIEvent OnStartPlayTitleEvent;          // 开始显示title

    public VoidUIEvent OnHideTextEvent;     // 当点击隐藏字幕按钮
    public VoidUIEvent OnPlayDialogeEvent;  // 当对白继续按钮点击

    /// <summary>
    /// Every lookup is relative to this object, and a missing node leaves its field null instead of
    /// throwing. Each widget found is deactivated, so nothing shows until a Start method runs.
    /// </summary>
    void Awake()
    {
        Transform t = transform;
        if (t == null)
        {
            return;
        }

        GameObject window = GetChild(gameObject, "Anchor/Window");
        if (window != null)
        {
            m_TextObj = GetChild(window, "text");
            if (m_TextObj != null)
            {
                UIButton btn = GetChildComponent<UIButton>(m_TextObj, "bg");
                if (btn != null)
                {
                    // EventDelegate.Set replaces the button's existing click list rather than
                    // appending, so the hide handler is registered once.
                    EventDelegate.Set(btn.onClick, OnClickHideTextBtn);
                }
                m_TextObj.SetActive(false);
            }

            m_BossShowUIEffect = GetChildComponent<UITweenEffect>(window, "bossname");
            if (m_BossShowUIEffect != null)
            {
                m_BossNameLabel = GetChildComponent<UILabel>(m_BossShowUIEffect.gameObject, "name");
                if (m_BossNameLabel != null)
                {
                    // The labels are blanked here so no leftover text appears when a title tween
                    // first shows.
                    m_BossNameLabel.text = string.Empty;
                }
                m_BossTitleLabel = GetChildComponent<UILabel>(m_BossShowUIEffect.gameObject, "title");
                if (m_BossTitleLabel != null)
                {
                    m_BossTitleLabel.text = string.Empty;
                }
                m_BossShowUIEffect.gameObject.SetActive(false);
            }

            m_NpcShowUIEffect = GetChildComponent<UITweenEffect>(window, "npcname");
            if (m_NpcShowUIEffect != null)
            {
                m_NpcNameLabel = GetChildComponent<UILabel>(m_NpcShowUIEffect.gameObject, "name");
                if (m_NpcNameLabel != null)
                {
                    m_NpcNameLabel.text = string.Empty;
                }
                m_NpcTitleLabel = GetChildComponent<UILabel>(m_NpcShowUIEffect.gameObject, "title");
                if (m_NpcTitleLabel != null)
                {
                    m_NpcTitleLabel.text = string.Empty;
                }
                m_NpcShowUIEffect.gameObject.SetActive(false);
            }
        }

        // This label and the back object below are shared by text mode and dialogue mode.
        // StartShowText with a non-zero type, OnClickHideTextBtn, StartPlayDialoge and StopDialoge
        // all toggle them, so closing one mode hides them for the other.
        m_ClickTextShow = GetChild(gameObject, "Anchor_TopLeft/Window/Label");
        if (m_ClickTextShow != null)
        {
            m_ClickTextShow.SetActive(false);
        }

        m_ClickTextShowBg = GetChild(gameObject, "Anchor_Top/back");
        if (m_ClickTextShowBg != null)
        {
            m_ClickTextShowBg.SetActive(false);
        }

        m_TopBgObj = GetChild(gameObject, "Anchor_Top/bg");
        if (m_TopBgObj != null)
        {
            m_TopBgObj.SetActive(false);
        }

        // window is reused for the bottom anchor; the Anchor/Window reference is not needed past
        // this point.
        window = GetChild(gameObject, "Anchor_down/Window");
        if (window != null)
        {
            m_DialogeBtn = GetChildComponent<UIButton>(window.gameObject, "bg");
            if (m_DialogeBtn != null)
            {
                EventDelegate.Set(m_DialogeBtn.onClick, OnClickNextBtn);
                m_DialogeBtn.gameObject.SetActive(false);
            }

            m_BottomBgObj = GetChild(window.gameObject, "bg1");
            if (m_BottomBgObj != null)
            {
                m_BottomBgObj.SetActive(false);
            }
        }

        m_LeftObj = GetChild(gameObject, "Anchor_BottomLeft/Window");
        if (m_LeftObj != null)
        {
            m_LeftObj.SetActive(false);
        }

        m_RightObj = GetChild(gameObject, "Anchor_BottomRight/Window");
        if (m_RightObj != null)
        {
            m_RightObj.SetActive(false);
        }
    }

    /// <summary>
    /// Clearing the delegate fields drops this component's references to its subscribers.
    /// </summary>
    void OnDestroy()
    {
        m_TextObj = null;
        m_TopBgObj = null;
        m_BottomBgObj = null;
        m_ClickTextShow = null;
        m_ClickTextShowBg = null;
        m_LeftObj = null;
        m_RightObj = null;
        m_DialogeBtn = null;
        m_BossNameLabel = null;
        m_BossTitleLabel = null;
        m_NpcNameLabel = null;
        m_NpcTitleLabel = null;
        m_BossShowUIEffect = null;
        m_NpcShowUIEffect = null;

        OnStartShowTextEvent = null;
        OnStartPlayDialogeEvent = null;
        OnStartPlayTitleEvent = null;
        OnHideTextEvent = null;
        OnPlayDialogeEvent = null;
    }

    /// <summary>
    /// 搜索子对象
    /// </summary>
    /// <param name="go">查找对象的父节点</param>
    /// <param name="name">可以包含‘/’多节点搜索。如： Plane/light ，</param>
    /// <returns>返回查找的对象</returns>
    private GameObject GetChild(GameObject go, string name)
    {
        // Both branches pass the whole string to FindChild, so a slash path such as
        // "Anchor/Window" is resolved by Unity's path search from go. Null or empty input returns
        // null.
        if (go == null || string.IsNullOrEmpty(name))
        {
            return null;
        }

        Transform tf = go.transform;
        Transform find = null;
        if (name.IndexOf('/') != -1)
        {
            find = tf.FindChild(name);
            if (find != null)
            {
                return find.gameObject;
            }
            else
            {
                return null;
            }
        }

        find = tf.FindChild(name);
        if (find != null)
        {
            return find.gameObject;
        }
        return null;
    }

    // 获得对象的组件
    private T GetChildComponent<T>(GameObject go, string name) where T : Component
    {
        // Returns null when go or name is empty, when the child is missing, or when the child has
        // no component of type T.
        if (go == null || string.IsNullOrEmpty(name))
        {
            return null;
        }

        GameObject find = GetChild(go, name);
        if (find != null)
        {
            return find.GetComponent<T>();
        }
        return null;
    }

    public void StartShowText(int id, int type)
    {
        // Type 0 shows only the top and bottom background bars, which HideText removes. Any other
        // type shows the text panel with its click prompt and backing, which stay up until the
        // text's bg button is clicked. Listeners are notified in both cases, after the widgets are
        // shown.
        if ((ETextType)type == ETextType.eTT_ExplainText)
        {
            if (m_TopBgObj != null)
            {
                m_TopBgObj.SetActive(true);
            }

            if (m_BottomBgObj != null)
            {
                m_BottomBgObj.SetActive(true);
            }
        }
        else
        {
            if (m_TextObj != null)
            {
                m_TextObj.SetActive(true);
            }

            if (m_ClickTextShow != null)
            {
                m_ClickTextShow.SetActive(true);
            }

            if (m_ClickTextShowBg != null)
            {
                m_ClickTextShowBg.SetActive(true);
            }
        }

        if (OnStartShowTextEvent != null)
        {
            OnStartShowTextEvent(id, type);
        }
    }

    /// <summary>
    /// Hides only the explain-mode bars; the text-mode widgets are hidden by OnClickHideTextBtn.
    /// </summary>
    public void HideText()
    {
        if (m_TopBgObj != null)
        {
            m_TopBgObj.SetActive(false);
        }

        if (m_BottomBgObj != null)
        {
            m_BottomBgObj.SetActive(false);
        }
    }

    /// <summary>
    /// The listener is told first, then the text panel, prompt and backing are hidden.
    /// </summary>
    void OnClickHideTextBtn()
    {
        if (OnHideTextEvent != null)
        {
            OnHideTextEvent();
        }

        if (m_TextObj != null)
        {
            m_TextObj.SetActive(false);
        }

        if (m_ClickTextShow != null)
        {
            m_ClickTextShow.SetActive(false);
        }

        if (m_ClickTextShowBg != null)
        {
            m_ClickTextShowBg.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the prompt, its backing, the left window and the bottom continue button, then passes
    /// the dialogue id to listeners with 0 as the type.
    /// </summary>
    public void StartPlayDialoge(int id)
    {
        if (m_ClickTextShow != null)
        {
            m_ClickTextShow.SetActive(true);
        }

        if (m_ClickTextShowBg != null)
        {
            m_ClickTextShowBg.SetActive(true);
        }

        if (m_LeftObj != null)
        {
            m_LeftObj.SetActive(true);
        }

        if (m_DialogeBtn != null)
        {
            m_DialogeBtn.gameObject.SetActive(true);
        }

        if (OnStartPlayDialogeEvent != null)
        {
            OnStartPlayDialogeEvent(id, 0);
        }
    }

    /// <summary>
    /// Hides what StartPlayDialoge showed but raises no event.
    /// </summary>
    public void StopDialoge()
    {
        if (m_ClickTextShow != null)
        {
            m_ClickTextShow.SetActive(false);
        }

        if (m_ClickTextShowBg != null)
        {
            m_ClickTextShowBg.SetActive(false);
        }

        if (m_LeftObj != null)
        {
            m_LeftObj.SetActive(false);
        }

        if (m_DialogeBtn != null)
        {
            m_DialogeBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clicking only forwards to the subscriber; nothing is hidden or advanced here.
    /// </summary>
    void OnClickNextBtn()
    {
        if (OnPlayDialogeEvent != null)
        {
            OnPlayDialogeEvent();
        }
    }

    public void StartShowTitle(Transform entity, int titleID, int type, string name, string title, Vector3 pos)
    {
        if (entity == null)
        {
            return;
        }

        // 先转化位置
        Vector3 position = Vector3.zero;
        // The entity's local position plus the offset pos is moved to world space through its
        // parent and projected to screen by the main camera. It is then mapped back into the UI
        // camera's world space, with z set to 0 so the widget sits on the UI plane. If either
        // camera is missing, position stays Vector3.zero.
        if (Camera.main != null && UICamera.mainCamera != null)
        {
            position = entity.localPosition + pos;
            if (entity.parent != null)
            {
                position = entity.parent.TransformPoint(position);
            }
            position = Camera.main.WorldToScreenPoint(position);
            position = UICamera.mainCamera.ScreenToWorldPoint(position);
            position.z = 0;
        }

        ENpcTitleType titleType = (ENpcTitleType)type;
        if (titleType == ENpcTitleType.eNTT_Boss)
        {
            // 掏出boss的title
            if (m_BossShowUIEffect != null)
            {
                m_BossShowUIEffect.gameObject.SetActive(true);
                m_BossShowUIEffect.transform.position = position;
                m_BossShowUIEffect.OnShow();
            }
            // When a subscriber exists it gets only titleID and type, and the name and title
            // arguments are ignored; they go into the labels only when nothing subscribes.
            if (OnStartPlayTitleEvent != null)
            {
                OnStartPlayTitleEvent(titleID, type);
            }
            else
            {
                if (m_BossNameLabel != null)
                {
                    m_BossNameLabel.text = name;
                }
                if (m_BossTitleLabel != null)
                {
                    m_BossTitleLabel.text = title;
                }
            }
        }
        else
        {
            if (m_NpcShowUIEffect != null)
            {
                m_NpcShowUIEffect.gameObject.SetActive(true);
                m_NpcShowUIEffect.transform.position = position;
                m_NpcShowUIEffect.OnShow();
            }
            if (OnStartPlayTitleEvent != null)
            {
                OnStartPlayTitleEvent(titleID, type);
            }
            else
            {
                if (m_NpcNameLabel != null)
                {
                    m_NpcNameLabel.text = name;
                }
                if (m_NpcTitleLabel != null)
                {
                    m_NpcTitleLabel.text = title;
                }
            }
        }
    }

    /// <summary>
    /// Calls OnClose on the tween effect instead of deactivating it, and the label text is left as
    /// it was.
    /// </summary>
    public void HideTitle(int type)
    {
        ENpcTitleType titleType = (ENpcTitleType)type;
        if (titleType == ENpcTitleType.eNTT_Boss)
        {
            if (m_BossShowUIEffect != null)
            {
                m_BossShowUIEffect.OnClose();
            }
        }
        else
        {
            if (m_NpcShowUIEffect != null)
            {
                m_NpcShowUIEffect.OnClose();
            }
        }
    }
}
