/*
 * Drives a scroll bar made of a background sprite, a foreground thumb button and optional up and
 * down buttons. Start attaches press and drag handlers to whichever parts have colliders, derives
 * the bar size from the thumb and the background, and then lays everything out. Pointer input
 * becomes a point on the bar's plane in Reposition, CenterOnPos turns that point into a 0-1 value,
 * and the value is written through scrollValue, which clamps it and fires onChange. Property
 * setters only raise mIsDirty, and Update then calls ForceUpdate to place the thumb and the
 * buttons. Update also repeats up and down steps while a button is held for more than half a
 * second.
 */
using UnityEngine;

[UnityEngine.AddComponentMenu( "NGUIEx/UI/Scroll Bar" )]
[ExecuteInEditMode]
public class ExUIScrollBar : ExUIWidget
{
    /// <summary>
    /// Scroll bar types.
    /// </summary>

    public enum Direction
    {
        Horizontal,
        Vertical,
    }

    /// <summary>
    /// Receives the bar after scrollValue changes, and after barSize changes once Start has
    /// completed.
    /// </summary>
    public delegate void OnScrollBarChange(ExUIScrollBar sb);
    
    /// <summary>
    /// Raised when a press on the background or the thumb is released.
    /// </summary>
    public delegate void OnDragFinished();

    /// <summary>
    /// When assigned, onUpBarClick or onDownBarClick runs on the first press in place of the
    /// default 0.01 step.
    /// </summary>
    public delegate void OnBarClick(ExUIScrollBar sb);

    /// <summary>
    /// When assigned, onUpBarPressed or onDownBarPressed runs on every auto-repeat frame in place
    /// of the default 0.01 step.
    /// </summary>
    public delegate void OnBarPressed(ExUIScrollBar sb);


    // Background object that serves as a scroll bar track
    // Scroll bar types
    [HideInInspector][SerializeField] private Direction mDir = Direction.Vertical;
    /// <summary>
    /// The background's localScale serves as the track size in backSize, direction and ForceUpdate.
    /// </summary>
    [SerializeField][HideInInspector] private UISprite mBG;
    [SerializeField][HideInInspector] private ExUIButton mFG;                  // Foreground object that's resized to represent the bar
    /// <summary>
    /// The up button lowers scrollValue by default and the down button raises it.
    /// </summary>
    [SerializeField][HideInInspector] private ExUIButton mUpBar;
    [SerializeField][HideInInspector] private ExUIButton mDownBar;

    [HideInInspector][SerializeField] private bool mInverted = false;           // Whether the values are inverted

    [SerializeField][HideInInspector] private float mSize = 1f;                // Size of the bar, 0-1
    [HideInInspector][SerializeField] private float mScroll = 0f;              // Scroll value, 0-1

    /// <summary>
    /// Fallback track size returned by backSize when no background is assigned. Each read of
    /// backSize with a background present overwrites it from the background's scale.
    /// </summary>
    [HideInInspector][SerializeField] private UnityEngine.Vector2 mbackSize = new UnityEngine.Vector2( 300, 20 ); // 滚动条背景原始大小

    public OnScrollBarChange onChange;
    public OnDragFinished onDragFinished;
    public OnBarClick onUpBarClick;
    public OnBarPressed onUpBarPressed;
    public OnBarClick onDownBarClick;
    public OnBarPressed onDownBarPressed;
    private UnityEngine.Transform mTrans;
    /// <summary>
    /// Raised by the setters and cleared by ForceUpdate, so a layout pass runs on the next Update.
    /// </summary>
    private bool mIsDirty = false;
    private UnityEngine.Camera mCam;
    /// <summary>
    /// The pressed flags and timers drive auto-repeat in Update. The timers grow by Time.deltaTime
    /// while a button is held and reset to 0 on release.
    /// </summary>
    private bool upBarPressed = false;
    private bool downBarPressed = false;
    private float upBarPressTime = 0f;
    private float downBarPressTime = 0f;

    /// <summary>
    /// Stays false until the end of Start, so the barSize assignment made in Start does not fire
    /// onChange.
    /// </summary>
    private bool mInited = false;

    /// <summary>
    /// Screen position of the thumb centre at press time. Each drag adds the touch's total delta to
    /// it.
    /// </summary>
    UnityEngine.Vector2 mScreenPos = UnityEngine.Vector2.zero;

    public Transform cachedTransform
    {
        get
        {
            if (mTrans == null) mTrans = transform;
            return mTrans;
        }
    }

    public UnityEngine.Camera cachedCamera
    {
        get
        {
            // Camera lookup by layer is only the fallback, because every input handler overwrites
            // mCam with UICamera.currentCamera.
            if (mCam == null) mCam = NGUITools.FindCameraForLayer( gameObject.layer );
            return mCam;
        }
    }

    /// <summary>
    /// Background the scroll bar uses. Should have a UIWidget or a collider for raycast events.
    /// </summary>

    public UISprite background
    {
        get { return mBG; }
        set
        {
            // Each setter compares before assigning, so assigning an unchanged value does not
            // schedule a layout.
            if ( mBG != value )
            {
                mBG = value;
                mIsDirty = true;
            }
        }
    }

    /// <summary>
    /// Foreground widget that's being resized. Should have a UIWidget or a collider for raycast events.
    /// </summary>

    public ExUIButton foreground
    {
        get { return mFG; }
        set
        {
            if ( mFG != value )
            {
                mFG = value;
                mIsDirty = true;
            }
        }
    }

    public ExUIButton upBar
    {
        get { return mUpBar; }
        set
        {
            if ( mUpBar != value )
            {
                mUpBar = value;
                mIsDirty = true;
            }
        }
    }

    public ExUIButton downBar
    {
        get { return mDownBar; }
        set
        {
            if ( mDownBar != value )
            {
                mDownBar = value;
                mIsDirty = true;
            }
        }
    }

    /// <summary>
    /// Scroll bar type.
    /// </summary>

    public Direction direction
    {
        get { return mDir; }
        set
        {
            if ( mDir != value )
            {
                mDir = value;
                mIsDirty = true;

                // Swaps the background's width and height so its long side follows the new
                // direction. For example, a 300x20 horizontal track switched to vertical becomes
                // 20x300.
                if ( mBG != null )
                {
                    var transform = mBG.cachedTransform;
                    var size = transform.localScale;

                    if ( (mDir == Direction.Vertical && size.x > size.y) ||
                           (mDir == Direction.Horizontal && size.x < size.y) )
                    {
                        var x = size.x;
                        size.x = size.y;
                        size.y = x;
                        transform.localScale = size;
                        ForceUpdate();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Whether the values are inverted.
    /// </summary>

    public bool inverted
    {
        get { return mInverted; }
        set
        {
            if ( mInverted != value )
            {
                mInverted = value;
                mIsDirty = true;
            }
        }
    }

    /// <summary>
    /// Scroll value for the scroll bar. Should be in 0-1 range.
    /// </summary>

    public float scrollValue
    {
        get { return mScroll; }
        set
        {
            // Clamping means a step past an end stops changing the value. For example, at 1 a
            // further +0.01 still yields 1, so onChange does not fire.
            float val = Mathf.Clamp01( value );

            if ( mScroll != val )
            {
                mScroll = val;
                mIsDirty = true;

                if ( onChange != null ) onChange.Invoke( this );
            }
        }
    }

    /// <summary>
    /// Size of the bar -- how visible it is. Should be in 0-1 range.
    /// </summary>

    public float barSize
    {
        get { return mSize; }
        set
        {
            float val = Mathf.Clamp01( value );

            if ( mSize != val )
            {
                mSize = val;
                mIsDirty = true;
                // The mInited check keeps the size computed in Start from notifying listeners.
                if ( onChange != null && mInited ) onChange.Invoke( this );
            }
        }
    }

    /// <summary>
    /// 设置滚动条底部背景大小
    /// </summary>
    public UnityEngine.Vector2 backSize
    {
        get
        {
            if ( background != null )
            {
                // The background's scale takes priority, so reading backSize refreshes the stored
                // size from it.
                mbackSize = ( UnityEngine.Vector2 )background.cachedTransform.localScale;
            }
            return mbackSize;
        }
        set
        {
            if ( value != mbackSize )
            {
                mbackSize = value;
                if ( background != null )
                {
                    // With a background present, the new size is pushed into its scale and laid
                    // out at once. Without one, the size is only stored.
                    background.cachedTransform.localScale = ( Vector3 )mbackSize;
                    ForceUpdate();
                }
            }
        }
    }

    public float alpha
    {
        // Reads the thumb's alpha first, falls back to the background's, and returns 0 when
        // neither is assigned.
        get
        {
            if ( mFG != null )
            {
                return mFG.target.alpha;
            }
            else if ( mBG != null )
            {
                return mBG.alpha;
            }
            return 0f;
        }
        set
        {
            if ( mFG != null )
            {
                mFG.target.alpha = value;
                // Each part is deactivated at alpha 0.001 or below and reactivated when alpha
                // rises above that.
                mFG.target.gameObject.SetActive( mFG.target.alpha > 0.001f );
            }

            if ( mBG != null )
            {
                mBG.alpha = value;
                mBG.gameObject.SetActive( mBG.alpha > 0.001f );
            }

            if ( mUpBar != null )
            {
                mUpBar.target.alpha = value;
                mUpBar.target.gameObject.SetActive( mUpBar.target.alpha > 0.001f );
            }

            if ( mDownBar != null )
            {
                mDownBar.target.alpha = value;
                mDownBar.target.gameObject.SetActive( mDownBar.target.alpha > 0.001f );
            }
        }
    }

    /// <summary>
    /// Maps a point in the bar's local space to scrollValue. The usable travel is the background
    /// size minus the thumb size, and bias is the thumb centre at value 0. For example, a
    /// background 300 wide centred at 150 with a 60-wide thumb gives fullSize 240 and bias 30, so x
    /// 150 maps to (150-30)/240 = 0.5. The vertical case subtracts from 1, so the top gives 0. When
    /// the thumb fills the track the value becomes 0, and inversion mirrors the result.
    /// </summary>
    void CenterOnPos( UnityEngine.Vector2 localPos )
    {
        // Both bounds are needed for the calculation, so the call does nothing without them.
        if ( mBG == null || mFG == null )
        {
            return;
        }

        UnityEngine.Bounds bgBounds = ExNGUIMath.CalculateRelativeInnerBounds( cachedTransform, mBG );
        UnityEngine.Bounds fgBounds = ExNGUIMath.CalculateRelativeInnerBounds( cachedTransform, mFG.target );

        float padding, bias, val, offset, fullSize;

        if ( mDir == Direction.Horizontal )
        {
            fullSize = bgBounds.size.x - fgBounds.size.x;
            padding = fullSize * 0.5f;
            bias = bgBounds.center.x - padding;
            val = fullSize > 0 ? ( localPos.x - bias ) / fullSize : 0f;
            scrollValue = !mInverted ? val : 1f - val;
        }
        else
        {
            fullSize = bgBounds.size.y - fgBounds.size.y;
            padding = fullSize * 0.5f;
            offset = bgBounds.center.y - padding;

            val = fullSize > 0 ? 1f - ( localPos.y - offset ) / fullSize : 0f;
            scrollValue = !mInverted ? val : 1f - val;
        }
    }

    /// <summary>
    /// Reposition the scroll bar under the specified screen position.
    /// </summary>

    void Reposition( UnityEngine.Vector2 screenPos )
    {
        Transform trans = cachedTransform;
        // Casts the pointer ray onto the plane of the bar. If the ray misses the plane, the input
        // is ignored.
        UnityEngine.Plane plane = new UnityEngine.Plane( trans.rotation * Vector3.back, trans.position );
        float dist;
        Ray ray = cachedCamera.ScreenPointToRay( screenPos );
        if ( !plane.Raycast( ray, out dist ) ) return;
        CenterOnPos( trans.InverseTransformPoint( ray.GetPoint( dist ) ) );
    }

    // 上按钮被按下后的响应
    void OnPressUpBar( GameObject go, bool isPressed )
    {
        // On press, either calls the click callback or steps the value down once, then arms
        // auto-repeat. Release clears the flag and the timer, which stops repeating in Update.
        if ( isPressed )
        {
            upBarPressed = true;
            if ( onUpBarClick != null )
            {
                onUpBarClick( this );
            }
            else
            {
                scrollValue -= 0.01f;
            }
        }
        else
        {
            upBarPressed = false;
            upBarPressTime = 0;
        }
    }

    // 下按钮被按下后的响应
    void OnPressDownBar( GameObject go, bool isPressed )
    {
        if ( isPressed )
        {
            downBarPressed = true;
            if ( onDownBarClick != null )
            {
                onDownBarClick( this );
            }
            else
            {
                scrollValue += 0.01f;
            }
        }
        else
        {
            downBarPressed = false;
            downBarPressTime = 0;
        }
    }

    // 背景被按下后的响应
    void OnPressBackground( GameObject go, bool isPressed )
    {
        // Both press and release jump the value to the pointer. Release also reports
        // onDragFinished.
        mCam = UICamera.currentCamera;
        Reposition( UICamera.lastEventPosition );
        if ( !isPressed )
        {
            if ( onDragFinished != null )
            {
                onDragFinished();
            }
        }
    }
    // 背景被拖拽的响应
    void OnDragBackground( GameObject go, UnityEngine.Vector2 delta )
    {
        // While dragging on the track, the value follows the pointer directly.
        mCam = UICamera.currentCamera;
        Reposition( UICamera.lastEventPosition );
    }

    // 前景第一次被点击的时候记录下点击的位置
    void OnPressForeground( GameObject go, bool isPressed )
    {
        if ( isPressed )
        {
            mCam = UICamera.currentCamera;
            // Records the thumb centre in screen space so later drags move the thumb relative to
            // where it started rather than snapping its centre to the pointer.
            var bounds = NGUIMath.CalculateAbsoluteWidgetBounds( mFG.target.cachedTransform );
            mScreenPos = mCam.WorldToScreenPoint( bounds.center );
        }
        if ( !isPressed )
        {
            if ( onDragFinished != null )
            {
                onDragFinished();
            }
        }
    }

    // 前景被拖拽时重新计算位置
    void OnDragForeground( GameObject go, UnityEngine.Vector2 delta )
    {
        mCam = UICamera.currentCamera;
        // Target position is the centre at press plus the total drag delta, which keeps the grab
        // offset constant during the drag.
        Reposition( mScreenPos + UICamera.currentTouch.totalDelta );
    }

    /// <summary>
    /// Start is called on the first frame, after all Awake functions are finished.
    /// </summary>
    void Start()
    {
        // Handlers are attached only to parts that already have a collider when Start runs.
        if ( background != null && background.collider != null )
        {
            UIEventListener listener = UIEventListener.Get( background.gameObject );
            listener.onPress += OnPressBackground;
            listener.onDrag += OnDragBackground;
        }

        if ( foreground != null && ( foreground.collider != null ) )
        {
            UIEventListener listener = UIEventListener.Get( foreground.gameObject );
            listener.onPress += OnPressForeground;
            listener.onDrag += OnDragForeground;
        }

        if ( upBar != null && upBar.collider != null )
        {
            UIEventListener listener = UIEventListener.Get( upBar.gameObject );
            listener.onPress += OnPressUpBar;
        }

        if ( downBar != null && downBar.collider != null )
        {
            UIEventListener listener = UIEventListener.Get( downBar.gameObject );
            listener.onPress += OnPressDownBar;
        }

        // 使用滚动条背景的大小计算滚动条比值

        if ( direction == Direction.Horizontal )
        {
            if ( foreground != null )
            {
                // Horizontal bar size is thumb width over track width. For example, 60 / 300 gives
                // 0.2.
                barSize = ( float )foreground.size.x / ( float )backSize.x;
            }
        }
        else if ( direction == Direction.Vertical )
        {
            if ( foreground != null )
            {
                Vector2 size = foreground.size;
                // For a vertical bar, the thumb's size height is first replaced with its sprite's
                // current scale height, and the ratio is then taken from that height.
                size.y = foreground.target.transform.localScale.y;
                foreground.size = size;
                barSize = ( float )foreground.size.y / ( float )backSize.y;
            }
        }

        // Lays out once before mInited is set, so the initial state is shown without onChange.
        ForceUpdate();

        mInited = true;
    }

    void Update()
    {
        if ( mIsDirty ) ForceUpdate();

        if ( upBarPressed )
        {
            // Repeating starts once the button has been held for more than 0.5 s, then acts every
            // frame, so the repeat rate follows the frame rate. The timer grows after the check,
            // so the first held frame never repeats.
            if ( upBarPressTime > 0.5f )
            {
                if ( onUpBarPressed != null )
                {
                    onUpBarPressed( this );
                }
                else
                {
                    scrollValue -= 0.01f;
                }
            }
            upBarPressTime += Time.deltaTime;
        }

        if ( downBarPressed )
        {
            if ( downBarPressTime > 0.5f )
            {
                if ( onDownBarPressed != null )
                {
                    onDownBarPressed( this );
                }
                else
                {
                    scrollValue += 0.01f;
                }
            }
            downBarPressTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Update the thumb size and position immediately.
    /// </summary>

    public void ForceUpdate()
    {
        // Cleared first, so setters called from callbacks during layout schedule another pass.
        mIsDirty = false;

        if ( mBG != null && mFG != null )
        {
            // Clamps again because the serialized fields can hold values that never passed through
            // the setters.
            mSize = Mathf.Clamp01( mSize );
            mScroll = Mathf.Clamp01( mScroll );

            Vector4 transformborder = mBG.border;
            Vector4 spritetransformborder = mFG.target.border;
            // Inner track size is the background scale minus the sprite borders, floored at 0. For
            // example, a width of 300 with left and right borders of 5 gives 290.
            Vector2 parentSize = new Vector2( Mathf.Max( 0f, mBG.cachedTransform.localScale.x - transformborder.x - transformborder.z ), Mathf.Max( 0f, mBG.cachedTransform.localScale.y - transformborder.y - transformborder.w ) );

            // Inversion is applied only here, to the placement value; mScroll itself stays as
            // stored.
            float val = mInverted ? 1f - mScroll : mScroll;

            if ( mDir == Direction.Horizontal )
            {
                Vector2 spritesize = new Vector2( parentSize.x * mSize, parentSize.y );

                // 设置前景中心锚点位于左侧
                mFG.target.pivot = UIWidget.Pivot.Left;
                // 设置背景中心锚点位于左侧
                mBG.pivot = UIWidget.Pivot.Left;
                // The background is pinned at the origin with a left pivot, so the track starts at
                // local x 0.
                mBG.cachedTransform.localPosition = Vector3.zero;


                mFG.target.MakePixelPerfect();
                // After MakePixelPerfect, the thumb's own scale is the size used for travel. For
                // example, with inner width 290, thumb 60, val 0.5 and equal borders, x =
                // (290-60)*0.5 = 115.
                spritesize = ( UnityEngine.Vector2 )mFG.target.cachedTransform.localScale;
                mFG.transform.localPosition = new Vector3( ( transformborder.x - spritetransformborder.x ) + ( ( parentSize.x - spritesize.x ) * val ), 0, 0 );

                // 设置上按钮的锚点在最右侧
                // 设置上按钮的位置
                if ( mUpBar != null )
                {
                    mUpBar.target.pivot = UIWidget.Pivot.Right;
                    // The up button takes a right pivot at the track's left end, and the down
                    // button takes a left pivot at its right end, so both sit outside the track.
                    mUpBar.transform.localPosition = mBG.cachedTransform.localPosition;
                }
                // 设置下按钮的锚点在左侧
                // 设置下按钮的位置
                if ( mDownBar != null )
                {
                    mDownBar.target.pivot = UIWidget.Pivot.Left;
                    mDownBar.transform.localPosition = new Vector3( mBG.cachedTransform.localPosition.x + mBG.cachedTransform.localScale.x, mBG.cachedTransform.localPosition.y, mBG.cachedTransform.localPosition.z );
                }
            }
            else
            {
                Vector2 spritesize = new Vector2( parentSize.x, foreground.size.y );

                // 设置前景中心锚点位于顶部
                mFG.target.pivot = UIWidget.Pivot.Top;
                // 设置背景中心锚点位于顶部
                mBG.pivot = UIWidget.Pivot.Top;
                mBG.cachedTransform.localPosition = Vector3.zero;



                mFG.target.MakePixelPerfect();
                // Vertical travel runs downward from the top pivot by the free length times val.
                // The thumb height comes from foreground.size.y, which Start set from the sprite
                // scale.
                mFG.transform.localPosition = new Vector3( 0, -transformborder.y + spritetransformborder.y - ( ( parentSize.y - spritesize.y ) * val ), 0 );

                // 设置上按钮的锚点在最下侧
                // 设置上按钮的位置
                if ( mUpBar != null )
                {
                    mUpBar.target.pivot = UIWidget.Pivot.Bottom;
                    // The up button takes a bottom pivot at the track's top, and the down button
                    // takes a top pivot at the track's bottom end.
                    mUpBar.transform.localPosition = mBG.cachedTransform.localPosition;
                }
                // 设置下按钮的锚点在顶部
                // 设置下按钮的位置
                if ( mDownBar != null )
                {
                    mDownBar.target.pivot = UIWidget.Pivot.Top;
                    mDownBar.transform.localPosition = new Vector3( mBG.cachedTransform.localPosition.x, mBG.cachedTransform.localPosition.y - mBG.cachedTransform.localScale.y, mBG.cachedTransform.localPosition.z );
                }
            }

            // Rebuilds the colliders of parts that already have one so they match the new sizes;
            // parts without a collider get none.
            if ( mBG != null && mBG.collider != null ) NGUITools.AddWidgetCollider( mBG.gameObject );
            if ( mFG != null && mFG.collider != null ) NGUITools.AddWidgetCollider( mFG.gameObject );
            if ( mUpBar != null && mUpBar.collider != null ) NGUITools.AddWidgetCollider( mUpBar.gameObject );
            if ( mDownBar != null && mDownBar.collider != null ) NGUITools.AddWidgetCollider( mDownBar.gameObject );
        }
    }

    /// <summary>
    /// Drops references and callbacks when the widget is destroyed.
    /// </summary>
    protected override void OnExWidgetDestroy()
    {
        mBG = null;
        mFG = null;
        mUpBar = null;
        mDownBar = null;
        mTrans = null;
        mCam = null;
        onChange = null;
        onDragFinished = null;
        onUpBarClick = null;
        onUpBarPressed = null;
        onDownBarClick = null;
        onDownBarPressed = null;
    }
}
