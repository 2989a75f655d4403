/*
 * NGUI tab button with four looks: normal, hover, pressed and disabled. Each look pairs a sprite
 * name on target with a colour and effect applied to the first UILabel and ExUIRichLabel found
 * under the tab. Tabs form a group by sharing a parent: selecting one through a click or the
 * pressed property first un-tabs every ExUITab that is a direct child of that parent, then presses
 * this one. Pressing can fire OnClickHandler, show the pressed look and text offset, play tweens,
 * and activate the related object and selection effect; un-tabbing reverses this.
 * OnGetFuncOpenHandler can block selection, and OnEnable makes sure each group has a pressed tab.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUIEx/UI/Tab")]
[ExecuteInEditMode]
public class ExUITab : ExUIWidget
{
    //默认图片
    public UISprite target;
    //普通时图片Key
    public string normalSprite;
    //鼠标放图片Key
    public string hoverSprite;
    //按下图片Key
    public string pressedSprite;
    //禁止图片Key
    public string disableSprite;
    //是否可用
    private bool isDisable;
    //是否按下
    private bool isPressed;
    //富文本
    public ExUIRichLabel richLabel;
    //富文本
    public ExUIRichLabel[] richLabelArray;
    //文本
    public UILabel label;
    //文本
    public UILabel[] labelArray;
    //按下事件
    public delegate void VoidDelegate(ExUIWidget sender);
    /// <summary>
    /// When this returns false, Set skips resetting the group and OnTab stops before pressing. A
    /// null handler counts as open.
    /// </summary>
    public delegate bool GetFuncOpenState();
    /// <summary>
    /// Called with this tab when it becomes pressed from an unpressed state.
    /// </summary>
    public VoidDelegate OnClickHandler;
    public GetFuncOpenState OnGetFuncOpenHandler;

    /// <summary>
    /// Tweens restarted from the beginning on OnTab and on UnTab respectively; null entries are
    /// skipped.
    /// </summary>
    public  List<UITweener> mOnTabTween;
    public  List<UITweener> mOnUnTabTween;
    //关联对象
    public GameObject mRelateObj;
    //选中特效
    public GameObject mTabEffect;

    public bool IsChangeLabelColor = true;

    /// <summary>
    /// Reused by GetTabGroup, which clears and refills it on every call.
    /// </summary>
    private List<ExUITab> mGroup = new List<ExUITab>();
    //normal状态文本待机位置
    public Vector3 normalPos = Vector3.zero;
    /// <summary>
    /// Label positions used only when useTextOffset is set: pressPos on OnTab and normalPos on
    /// UnTab.
    /// </summary>
    public Vector3 pressPos = Vector3.zero;

    /// <summary>
    /// Parent object that defines the tab group. It is filled from transform.parent in OnEnable or
    /// Start, whichever finds it empty first.
    /// </summary>
    private GameObject tabRoot;

    [HideInInspector]
    [SerializeField]
    private int mDepth;
    /// <summary>
    /// Setting a new value pushes it onto the target sprite's depth.
    /// </summary>
    public int depth
    {
        get { return mDepth; }
        set
        {
            if (mDepth != value)
            {
                mDepth = value;
                ChangeNodeDepth();
            }
        }
    }

    /// <summary>
    /// Per-state settings are serialized but hidden, so the public properties below are the way to
    /// change them in code.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    private Color normalEffectColor = Color.black;
    [HideInInspector]
    [SerializeField]
    private Vector2 normalEffectDistance = Vector2.one;
    [SerializeField]
    [HideInInspector]
    private Color normalColor = Color.white;
    [HideInInspector]
    [SerializeField]
    private bool isUseTextOffset;
    /// <summary>
    /// The normal setters apply the normal colours to the labels at once, whatever state the tab is
    /// currently in.
    /// </summary>
    public Color normalcolor
    {
        get { return normalColor; }
        set
        {
            if (normalColor != value)
            { 
                normalColor = value;
                SetNormalColor();
            }
        }
    }
    [HideInInspector]
    [SerializeField]
    private UILabel.Effect normalEffectStyle;
    public UILabel.Effect normaleffectStyle
    {
        get { return normalEffectStyle; }
        set
        {
            if (normalEffectStyle != value)
            { 
                normalEffectStyle = value;
                SetNormalColor();
            }
        }
    }

    /// <summary>
    /// The effect colour is reapplied only when an effect style is set.
    /// </summary>
    public Color normaleffectColor
    {
        get { return normalEffectColor; }
        set
        {
            if (normalEffectColor != value)
            { 
                normalEffectColor = value;
                if (normalEffectStyle != UILabel.Effect.None)
                    SetNormalColor();
            }
        }
    }

    public Vector2 normaleffectDistance
    {
        get { return normalEffectDistance; }
        set
        {
            if (normalEffectDistance != value)
            { 
                normalEffectDistance = value;
                SetNormalColor();
            }
        }
    }
    //************************hover
    [SerializeField]
    [HideInInspector]
    private Color hoverEffectColor = Color.black;
    [HideInInspector]
    [SerializeField]
    private Vector2 hoverEffectDistance = Vector2.one;
    [SerializeField]
    [HideInInspector]
    private Color hoverColor = Color.white;
    /// <summary>
    /// The hover, pressed and disable setters only store the value. It shows the next time that
    /// state's colour method runs.
    /// </summary>
    public Color hovercolor
    {
        get { return hoverColor; }
        set
        {
            if (hoverColor != value)
            { 
                hoverColor = value;
            }
        }
    }
    [HideInInspector]
    [SerializeField]
    private UILabel.Effect hoverEffectStyle;
    public UILabel.Effect hovereffectStyle
    {
        get { return hoverEffectStyle; }
        set
        {
            if (hoverEffectStyle != value)
            { 
                hoverEffectStyle = value;
            }
        }
    }

    public Color hovereffectColor
    {
        get { return hoverEffectColor; }
        set
        {
            if (hoverEffectColor != value)
            { 
                hoverEffectColor = value;
                if (hoverEffectStyle != UILabel.Effect.None)
                {
                }
            }
        }
    }

    public Vector2 hoverffectDistance
    {
        get { return hoverEffectDistance; }
        set
        {
            if (hoverEffectDistance != value)
            { 
                hoverEffectDistance = value;
            }
        }
    }
    //************************pressed
    [SerializeField]
    [HideInInspector]
    private Color pressedEffectColor = Color.black;
    [HideInInspector]
    [SerializeField]
    private Vector2 pressedEffectDistance = Vector2.one;
    [SerializeField]
    [HideInInspector]
    private Color pressedColor = Color.white;
    public Color pressedcolor
    {
        get { return pressedColor; }
        set
        {
            if (pressedColor != value)
            { 
                pressedColor = value;
            }
        }
    }
    [HideInInspector]
    [SerializeField]
    private UILabel.Effect pressedEffectStyle;
    public UILabel.Effect pressedffectStyle
    {
        get { return pressedEffectStyle; }
        set
        {
            if (pressedEffectStyle != value)
            { 
                pressedEffectStyle = value;
            }
        }
    }

    public Color pressedffectColor
    {
        get { return pressedEffectColor; }
        set
        {
            if (pressedEffectColor != value)
            { 
                pressedEffectColor = value;
                if (pressedEffectStyle != UILabel.Effect.None)
                {
                }
            }
        }
    }

    public Vector2 pressedffectDistance
    {
        get { return pressedEffectDistance; }
        set
        {
            if (pressedEffectDistance != value)
            { 
                pressedEffectDistance = value;
            }
        }
    }
    //************************disable
    [SerializeField]
    [HideInInspector]
    private Color disableEffectColor = Color.black;
    [SerializeField]
    [HideInInspector]
    private Vector2 disableEffectDistance = Vector2.one;
    [SerializeField]
    [HideInInspector]
    private Color disableColor = Color.white;
    public Color disablecolor
    {
        get { return disableColor; }
        set
        {
            if (disableColor != value)
            { 
                disableColor = value;
            }
        }
    }
    [SerializeField]
    [HideInInspector]
    private UILabel.Effect disableEffectStyle;
    public UILabel.Effect disableeffectStyle
    {
        get { return disableEffectStyle; }
        set
        {
            if (disableEffectStyle != value)
            { 
                disableEffectStyle = value;
            }
        }
    }

    public Color disableffectColor
    {
        get { return disableEffectColor; }
        set
        {
            if (disableEffectColor != value)
            { 
                disableEffectColor = value;
                if (disableEffectStyle != UILabel.Effect.None)
                {
                }
            }
        }
    }

    public Vector2 disableffectDistance
    {
        get { return disableEffectDistance; }
        set
        {
            if (disableEffectDistance != value)
            { 
                disableEffectDistance = value;
            }
        }
    }

    /// <summary>
    /// Rich labels receive colour and effect but not the effect distance, which only the plain
    /// label gets.
    /// </summary>
    private void SetNormalColor()
    {
        if (this.label != null)
        {
            this.label.color = normalcolor;
            this.label.effectStyle = normaleffectStyle;
            this.label.effectColor = normaleffectColor;
            this.label.effectDistance = normaleffectDistance;
        }
        if (this.richLabel != null)
        {
            this.richLabel.color = normalcolor;
            this.richLabel.effectStyle = normaleffectStyle;
            this.richLabel.effectColor = normaleffectColor;
        }
    }

    private void SetHoverColor()
    {
        if (this.label != null)
        {
            this.label.color = hovercolor;
            this.label.effectStyle = hovereffectStyle;
            this.label.effectColor = hovereffectColor;
            this.label.effectDistance = hoverffectDistance;
        }
        if (this.richLabel != null)
        {
            this.richLabel.color = hovercolor;
            this.richLabel.effectStyle = hovereffectStyle;
            this.richLabel.effectColor = hovereffectColor;
        }
    }

    private void SetpressedColor()
    {
        if (this.label != null)
        {
            this.label.color = pressedcolor;
            this.label.effectStyle = pressedffectStyle;
            this.label.effectColor = pressedffectColor;
            this.label.effectDistance = pressedffectDistance;
        }
        if (this.richLabel != null)
        {
            this.richLabel.color = pressedcolor;
            this.richLabel.effectStyle = pressedffectStyle;
            this.richLabel.effectColor = pressedffectColor;
        }
    }

    private void SetDisableColor()
    {
        if (this.label != null)
        {
            this.label.color = disablecolor;
            this.label.effectStyle = disableeffectStyle;
            this.label.effectColor = disableffectColor;
            this.label.effectDistance = disableffectDistance;
        }
        if (this.richLabel != null)
        {
            this.richLabel.color = disablecolor;
            this.richLabel.effectStyle = disableeffectStyle;
            this.richLabel.effectColor = disableffectColor;
        }
    }

    /// <summary>
    /// Drops references on destroy. mGroup becomes null, which GetTabGroup handles by creating a
    /// new list.
    /// </summary>
    protected override void OnExWidgetDestroy()
    {
        target = null;
        richLabel = null;
        richLabelArray = null;
        label = null;
        labelArray = null;
        OnClickHandler = null;
        mGroup.Clear();
        mGroup = null;
        mRelateObj = null;
        mTabEffect = null;
        tabRoot = null;
    }

    private void Awake()
    {
        // The first rich label and the first label found under the tab, including on itself,
        // become the ones that every state styles.
        richLabelArray = this.GetComponentsInChildren<ExUIRichLabel>();
        if (richLabelArray != null && richLabelArray.Length > 0)
            richLabel = richLabelArray[0];
        labelArray = this.GetComponentsInChildren<UILabel>();
        if (labelArray != null && labelArray.Length > 0)
            label = labelArray[0];
    }
    private void Start()
    {
        // If no sprite was assigned, the first UISprite under the tab is used.
        if (target == null)
        {
            target = GetComponentInChildren<UISprite>();
        }
        if (tabRoot == null)
            tabRoot = transform.parent != null ? transform.parent.gameObject : null;
    }

    public bool disable
    {
        get
        {
            return isDisable;
        }

        set
        {
            if (value != isDisable)
            {
                // Disabling shows disableSprite, applies the disable colours and hides the
                // emphasis effect. Enabling restores the normal sprite and colours. The pressed
                // flag is left as it was.
                isDisable = value;
                if (target != null)
                {
                    target.spriteName = (!isDisable) ? normalSprite : disableSprite;
                    // MakePixelPerfect resizes the sprite to the newly set sprite's native size.
                    target.MakePixelPerfect();

                }
                if (isDisable)
                    SetDisableColor();
                else
                    SetNormalColor();
                if (isDisable)
                    CancelEmphasize();
            }
        }
    }

    public bool pressed
    {
        get
        {
            return isPressed;
        }
        set
        {
            // Writing goes through Set, so setting false, or setting true on an already pressed
            // tab, still resets the whole group first.
            Set(value);
        }
    }
    /// <summary>
    /// Only stores the flag; it is read on the next OnTab or UnTab.
    /// </summary>
    public bool useTextOffset
    {
        get
        {
            return isUseTextOffset;
        }
        set
        {
            if (isUseTextOffset != value)
                isUseTextOffset = value;
        }
    }

    public GameObject relateObject
    {
        get
        {
            return mRelateObj;
        }
        set
        {
            if (mRelateObj != value)
            {
                mRelateObj = value;
                if (mRelateObj != null)
                {
                }
            }
        }
    }


    private List<ExUITab> GetTabGroup()
    {
        if (tabRoot == null) return null;
        // Inactive tabs are included, but only direct children of tabRoot count, so tabs in nested
        // groups are skipped. This tab itself is in the result. Without a parent the result is
        // null.
        ExUITab[] trans = tabRoot.GetComponentsInChildren<ExUITab>(true);
        if (mGroup == null)
            mGroup = new List<ExUITab>();
        mGroup.Clear();
        int len = trans != null ? trans.Length : 0;
        for (int i = 0; i < len; i++)
        {
            ExUITab child = trans[i];
            if (child == null || child.gameObject.transform.parent != tabRoot.transform)
                continue;
            mGroup.Add(child);
        }
        return mGroup;
    }

    //hover时触发
    private void OnHover(bool isOver)
    {
        // Hover is ignored while the tab is disabled or pressed, so hovering never overwrites the
        // pressed look.
        if (disable)
            return;
        if (pressed)
            return;
        if (target != null)
        {
            target.spriteName = (isOver) ? hoverSprite : normalSprite;
            if (isOver)
                SetHoverColor();
            else
                SetNormalColor();

            target.MakePixelPerfect();
        }
    }

    private void OnClick()
    {
        if (disable)
            return;
        // Clicking the already pressed tab does nothing. Otherwise the tab is selected and any
        // emphasis effect is hidden.
        if (pressed)
            return;
        Set(true);
        CancelEmphasize();
    }

    public void OnTab()
    {
        if (disable)
            return;
        // Tweens play even when the later target check stops the rest of the method.
        PlayTweenEffect(mOnTabTween);
        if (target != null)
        {
            // A closed function gate returns before anything is pressed.
            if (OnGetFuncOpenHandler != null && !OnGetFuncOpenHandler())
            {
                OnGetFuncOpenHandler();
                return;

            }
            // On the Set path the group, this tab included, was just un-tabbed, so pressed is
            // false here and the handler fires on every Set(true) with the gate open. It is
            // skipped only when OnTab is called directly on a tab that is already pressed.
            if (!pressed)
            {
                if (OnClickHandler != null)
                {
                    OnClickHandler(this);
                }
            }
            target.spriteName = pressedSprite;
            SetpressedColor();
            target.MakePixelPerfect();
            if (useTextOffset)
            {
                if (label != null)
                    label.transform.localPosition = new Vector3(pressPos.x, pressPos.y, pressPos.z);
                if (richLabel != null)
                    richLabel.transform.localPosition = new Vector3(pressPos.x, pressPos.y, pressPos.z);
            }
            // isPressed is set only after the handler has run, so the handler still sees the tab
            // as unpressed.
            isPressed = true;
            if (mRelateObj != null)
            {
                activeObj(mRelateObj, true);
            }
            if (mTabEffect != null)
            {
                activeObj(mTabEffect, true);
            }
        }
    }

    public void UnTab()
    {
        // A disabled tab returns here, so un-tabbing the group leaves its pressed flag and look as
        // they were.
        if (disable)
            return;
        PlayTweenEffect(mOnUnTabTween);
        if (target != null)
        {
            target.spriteName = (!disable) ? normalSprite : disableSprite;
            if (disable)
                SetDisableColor();
            else
                SetNormalColor();

            target.MakePixelPerfect();
            if (useTextOffset)
            {
                if (label != null)
                    label.transform.localPosition = new Vector3(normalPos.x, normalPos.y, normalPos.z);

                if (richLabel != null)
                    richLabel.transform.localPosition = new Vector3(normalPos.x, normalPos.y, normalPos.z);
            }
            isPressed = false;
            if (mRelateObj != null)
            {
                activeObj(mRelateObj, false);
            }
            if (mTabEffect != null)
            {
                activeObj(mTabEffect, false);
            }
        }
    }

    private void Set(bool state)
    {
        // With the gate closed the siblings keep their state, yet OnTab or UnTab is still called
        // on this tab and applies its own checks.
        if (OnGetFuncOpenHandler == null || OnGetFuncOpenHandler.Invoke())
        {
            //先恢复tab组状态
            List<ExUITab> tabList = GetTabGroup();
            int len = tabList != null ? tabList.Count : 0;
            for (int i = 0; i < len; i++)
            {
                ExUITab tab = tabList[i];
                if (tab == null)
                    continue;
                tab.UnTab();
            }
        }

        //设置自己状态
        if (state)
        {
            // Example: pressing tab B while A is active un-tabs both A and B, then OnTab on B
            // fires its OnClickHandler and activates B's related object.
            OnTab();
        }
        else UnTab();

    }

    void Update()
    {

    }

    private void ChangeNodeDepth()
    {
        if (target != null)
        {
            target.depth = mDepth;
        }
    }

    void OnEnable()
    {
        if (tabRoot == null)
        {
            // OnEnable runs before Start, so the parent is resolved here as well. A tab without a
            // parent does no group check.
            tabRoot = transform.parent != null ? transform.parent.gameObject : null;
            if (tabRoot == null)
                return;
        }
        List<ExUITab> tabList = GetTabGroup();
        if (tabList == null)
            return;
        bool isGroupInPress = false;
        int len = tabList.Count;
        if (len < 1) return;
        for (int i = 0; i < len; i++)
        {
            ExUITab tab = tabList[i];
            if (tab == null)
                continue;
            if (tab.pressed)
            {
                isGroupInPress = true;
                break;
            }
        }
        // If no tab in the group is pressed, the first one found is pressed through the property,
        // which resets the group and can fire its OnClickHandler. Once a tab is pressed, later
        // tabs enabled in the same group stop here.
        if (isGroupInPress)
            return;

        if (tabList[0] != null)
            tabList[0].pressed = true;

    }
}
