/*
 * Toggle button that swaps a sprite between an up set and a down set, each with normal, hover,
 * pressed and disabled names. A click flips PressDown, which shows the normal sprite for the new
 * state and notifies OnPressDown, and then OnButtonClick runs. Hover and press only change the
 * sprite shown. Start finds the sprite, label and rich label among the children when they are not
 * assigned and pushes any stored text into them. mOnEnable is deferred: OnEnable only flags it,
 * and the next Update calls it.
 */
using UnityEngine;

[UnityEngine.AddComponentMenu( "NGUIEx/UI/ExSwitchButton" )]
[ExecuteInEditMode]
public class ExUISwitchButton : ExUIWidget
{
    public delegate void PressStateEvent( bool pressed );
    public PressStateEvent OnPressDown = null;

    public TmUiEvent OnButtonClick = null;
    public TmUiEvent mOnEnable = null;

    /// <summary>
    /// Its spriteName is swapped on every state change, and its scale follows size.
    /// </summary>
    public UISprite target;
    protected UILabel mLabel;
    protected ExUIRichLabel mRichLabel;

    public string upNormalSprite;
    public string upHoverSprite;
    public string upPressedSprite;
    public string upDisableSprite;

    public string downNormalSprite;
    public string downHoverSprite;
    public string downPressedSprite;
    public string downDisableSprite;

    [SerializeField]
    [HideInInspector]
    UnityEngine.Vector2 mSize = new UnityEngine.Vector2();

    private bool isEnable = false;
    private bool isHover = false;
    private bool isDisable = false;
    private bool isPressDown = false;

    UIWidget.Pivot mPivot = UIWidget.Pivot.Center;
    /// <summary>
    /// Text is cached even when no label exists, and Start applies it to labels found later.
    /// </summary>
    string mText = string.Empty;

    public string text
    {
        get
        {
            // The getter reads the plain label first, then the rich label, then the cache.
            if ( mLabel != null )
            {
                return mLabel.text;
            }
            if ( mRichLabel != null )
            {
                return mRichLabel.text;
            }
            return mText;
        }
        set
        {
            if ( this.text != value )
            {
                if ( mRichLabel != null )
                {
                    mRichLabel.text = value;
                }
                if ( mLabel != null )
                {
                    mLabel.text = value;
                }
                mText = value;
            }
        }
    }

    public UnityEngine.Vector2 size
    {
        get
        {
            return mSize;
        }
        set
        {

            if ( mSize != value )
            {
                mSize = value;
                // With a target, the size becomes its scale and the collider on this object is
                // rebuilt. Without a target, the size is only stored.
                if ( target != null )
                {
                    target.transform.localScale = ( Vector3 )mSize;
                    NGUITools.AddWidgetCollider( gameObject );
                }
            }
        }
    }

    public bool disable
    {
        get
        {
            return isDisable;
        }

        set
        {
            if ( value != isDisable )
            {
                isDisable = value;
                if ( target != null )
                {
                    // Shows the disabled or normal sprite for the current up or down state.
                    // Re-enabling shows the normal sprite even while the pointer hovers.
                    if ( isPressDown )
                    {
                        target.spriteName = !isDisable ? downNormalSprite : downDisableSprite;
                    }
                    else
                    {
                        target.spriteName = !isDisable ? upNormalSprite : upDisableSprite;
                    }
                    target.MakePixelPerfect();
                }
            }
        }
    }

    public bool PressDown
    {
        get
        {
            return isPressDown;
        }

        set
        {
            // Changes are ignored while disabled, so a disabled switch cannot be toggled even from
            // code.
            if ( ( value != isPressDown ) && ( !disable ) )
            {
                isPressDown = value;
                SetButtonState();
            }
        }
    }

    void SetButtonState()
    {
        if ( target != null )
        {
            target.spriteName = !isPressDown ? upNormalSprite : downNormalSprite;
            target.MakePixelPerfect();

            // OnPressDown is notified only when a target sprite exists.
            if ( OnPressDown != null ) OnPressDown( isPressDown );
        }
    }

    public UIWidget.Pivot pivot
    {
        get
        {
            return mPivot;
        }
        set
        {
            if ( value != mPivot )
            {
                mPivot = value;
                if ( target != null )
                {
                    target.pivot = mPivot;
                }
                if ( mLabel != null )
                {
                    mLabel.pivot = mPivot;
                }
                if ( mRichLabel != null )
                {
                    mRichLabel.pivot = mPivot;
                }
                // Rebuilds the collider because a pivot change moves the widget's bounds.
                NGUITools.AddWidgetCollider( gameObject );
            }
        }
    }

    void Start()
    {
        if ( target == null )
        {
            // With no assigned target, the first child sprite is used, and the stored size is then
            // taken from its scale.
            target = GetComponentInChildren<UISprite>();
            mSize = target.transform.localScale;
        }

        if ( mLabel == null )
        {
            mLabel = GetComponentInChildren<UILabel>();
            if ( ( mLabel != null ) && ( !string.IsNullOrEmpty( mText ) ) )
            {
                mLabel.text = mText;
            }
        }

        if ( mRichLabel == null )
        {
            mRichLabel = GetComponentInChildren<ExUIRichLabel>();
            if ( ( mRichLabel != null ) && ( !string.IsNullOrEmpty( mText ) ) )
            {
                mRichLabel.text = mText;
            }
        }
    }

    public void OnEnable()
    {
        // Only flags the event when a callback is assigned at enable time, so Update calls it once
        // afterwards.
        if ( mOnEnable != null )
        {
            isEnable = true;
        }
    }

    void OnHover( bool isOver )
    {
        // Hover, press and click are all ignored while disabled.
        if ( disable ) return;
        isHover = isOver;
        SetHoverSprie();
    }

    public void SetHoverSprie()
    {
        if ( target != null )
        {
            if ( isPressDown )
            {
                target.spriteName = !isHover ? downNormalSprite : downHoverSprite;
            }
            else
            {
                target.spriteName = !isHover ? upNormalSprite : upHoverSprite;
            }
            target.MakePixelPerfect();
        }
    }

    void OnClick()
    {
        if ( disable ) return;
        // Flips the state before the callback, so OnButtonClick sees the new PressDown.
        PressDown = !isPressDown;
        if ( OnButtonClick != null ) OnButtonClick();
    }

    void OnPress( bool pressed )
    {
        if ( disable ) return;
        if ( target != null )
        {
            if ( isPressDown )
            {
                // Press shows the pressed sprite for the current state, and release returns to the
                // normal sprite rather than the hover one.
                target.spriteName = !pressed ? downNormalSprite : downPressedSprite;
            }
            else
            {
                target.spriteName = !pressed ? upNormalSprite : upPressedSprite;
            }
            target.MakePixelPerfect();
        }
    }

    void Update()
    {
        // Runs the deferred enable callback once, then clears the flag.
        if ( isEnable && mOnEnable != null )
        {
            mOnEnable();
            isEnable = false;
        }
    }

    /// <summary>
    /// Drops callbacks and child references when the widget is destroyed.
    /// </summary>
    protected override void OnExWidgetDestroy()
    {
        OnPressDown = null;
        OnButtonClick = null;
        mOnEnable = null;
        target = null;
        mLabel = null;
        mRichLabel = null;
    }
}
