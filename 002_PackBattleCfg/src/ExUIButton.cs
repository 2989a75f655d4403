/*
 * Turns a GameObject into a clickable, optionally draggable button on top of NGUI widgets: hover,
 * press and disable events swap either the target sprite's name or, with auto switching on, its
 * atlas through ExUIAtlasManager. A click runs OnButtonClick, OnButtonSender and the named game
 * event, then opens a cooldown that Update counts down; clicks inside it only raise
 * OnButtonIntervalEvent. When a direction is set, dragging moves dragTarget along one axis from
 * mOriPos, clamped to mDragValue, and fires at most one spring callback per gesture. Releasing the
 * press or clicking snaps it back. Awake captures the rest position and labels, and Start finds
 * the sprite and atlas.
 */
using UnityEngine;

[AddComponentMenu("NGUIEx/UI/Button")]
[ExecuteInEditMode]
public class ExUIButton : ExUIWidget
{
	public enum Direction
	{
		None,
		Horizontal,
		Vertical
	}

    public delegate void OnButtonToSender(ExUIWidget sender);

    /// <summary>
    /// Sprite whose name or atlas shows the button state; when unset, Start picks the first
    /// UISprite found on this object or its children.
    /// </summary>
    public UISprite target;
    // 文本
    protected UILabel mLabel;
    protected ExUIRichLabel mRichLabel;
    [SerializeField]
    [HideInInspector]
    protected string mNormalSprite;
	// 按下切换的图
    public string hoverSprite;
    public string pressedSprite;
    public string disableSprite;
    public TmUiEvent OnButtonClick;
    public TmUiEvent mOnEnable;
    // 发送当前按钮对象
    public OnButtonToSender OnButtonSender;
    /// <summary>
    /// Set by OnEnable so that mOnEnable runs on the next Update rather than inside the enable call
    /// itself.
    /// </summary>
    private bool isEnable;
    private bool isHover = false;
    [SerializeField]
    [HideInInspector]
	private bool isDisable = false;
    // 图集切换类型
	public AtlasSwitchType mHoverType;
	public AtlasSwitchType mPressedType;
	public AtlasSwitchType mDisableType;

	[SerializeField]
	[HideInInspector]
    protected bool mAutoSwicthSprite = false;
    // 当前图集
    protected UIAtlas mAtlas;
    // 遮住层级
    [SerializeField]
	[HideInInspector]
    private int mDepth = 0;
    // 对应的事件ID
    public string mEvent;
    
    // 时间间隔的委托
    public delegate void OnButtonIntervalDelegate(string key);
    public event OnButtonIntervalDelegate OnButtonIntervalEvent;
    // 为了编辑器中修改
    [HideInInspector]
    public bool mEditorStartInterval = false;
    // 点击时间间隔控制, 所有点击按钮的event将会在这个时间段内忽视
    public float mClickIntervalTime = 0.0f;
    public string mClickIntervalKey;
    /// <summary>
    /// Seconds left in the current click cooldown; only counted down while mHasStartClickInterval
    /// is true.
    /// </summary>
    private float mCurrentClickIntervalTime;
    private bool mHasStartClickInterval = false;
    
    
    [HideInInspector]
    [SerializeField]
    private Vector2 mSize;
    protected Transform mTran;

    protected bool mPressed = false;
    private UIWidget.Pivot mPivot = UIWidget.Pivot.Center;
    /// <summary>
    /// Latches after one spring callback so a single drag gesture fires only one of the four, even
    /// if it crosses back past the opposite threshold.
    /// </summary>
    private bool mSpringed = false;
    // 拖动目标
    [SerializeField]
    [HideInInspector]
    private Transform mDragTarget;
    [HideInInspector]
    [SerializeField]
    // 按钮设置
    private Direction mDir = Direction.None;
    // 允许拖动的幅度
    [SerializeField]
    [HideInInspector]
    private int mDragValue;
    /// <summary>
    /// Holds the text only when no label of either kind was found, so text still round-trips.
    /// </summary>
    private string mText = string.Empty;
    [SerializeField]
    [HideInInspector]
    private float mSpringCoefficient = 0;
    // 开始拖动的位置
    protected float mAllowDistance = 50f;
    /// <summary>
    /// Rest position of dragTarget; every drag offset, clamp and reset is measured from it.
    /// </summary>
    private Vector3 mOriPos = Vector3.zero;
    public TmUiEvent OnDragSpringLeft;
    public TmUiEvent OnDragSpringRight;
    public TmUiEvent OnDragSpringTop;
    public TmUiEvent OnDragSpringBottom;

	protected override void OnExWidgetDestroy ()
	{
		OnButtonClick = null;
		mOnEnable = null;
		OnButtonSender = null;
		target = null;
		mLabel = null;
		mRichLabel = null;
		mAtlas = null;
		return;
	}

	/// <summary>
	/// A button disabled while held would otherwise stay in its pressed look and dragged position,
	/// so a release is replayed.
	/// </summary>
	void OnDisable()
	{
		if (mPressed)
			OnPress (false);
	}

    void Awake()
    {
		// The rest point is whatever local position dragTarget has at Awake; dragValue and
		// SetButtonOriPos can replace it later.
		mOriPos = dragTarget.localPosition;
        // Only cached in play mode; in the editor Start fills it instead, because the atlas is
        // read from the target sprite.
        if(Application.isPlaying && mAtlas == null && target != null)
		    mAtlas = target.atlas;
        
        if (mRichLabel == null)
        {
            mRichLabel = GetComponentInChildren<ExUIRichLabel>();
            
            // A rich label takes priority; the plain UILabel is searched only when no rich label
            // exists.
            if (mRichLabel == null && mLabel == null)
                mLabel = GetComponentInChildren<UILabel>();
        }

        mCurrentClickIntervalTime = mClickIntervalTime;
    }

    void Start()
    {
        mTran = gameObject.transform;

        if (target == null)
        {
            // mSize takes only the x and y of the sprite's localScale, and only when the sprite
            // was found here rather than assigned.
            target = gameObject.GetComponentInChildren<UISprite>();
            if (target != null)
            {
                mSize = target.transform.localScale;
            }
        }

        if (target != null)
        {
            if (mAtlas == null)
            {
                mAtlas = target.atlas;
            }
        }
   }

   public void OnEnable()
   {
        // If mOnEnable is assigned after enabling, the flag stays false and the callback waits
        // until the next enable.
        if (mOnEnable != null)
        {
            isEnable = true;
        }
   }

	public void SetHoverSprie()
	{
        if (target != null)
		{
			// Auto switching keeps the sprite name and swaps to the hover variant of the cached
			// atlas; otherwise the atlas stays and the name changes.
			if(mAutoSwicthSprite)
			{
                target.atlas = !isHover ? mAtlas : ExUIAtlasManager.instance.GetAtals(mAtlas,mHoverType);
			}
			else
			{
                target.spriteName = !isHover ? normalSprite : hoverSprite;
			}

			target.MakePixelPerfect();
		}
	}

    void OnHover(bool isOver)
    {
        // Ignored while disabled so the disabled sprite is not overwritten by hover.
        if (!disable)
        {
            this.isHover = isOver;
			SetHoverSprie();
        }
    }

    void OnDrag(Vector2 delta)
    {
		if(mDir == Direction.None)	return;
        // totalDelta is the whole offset since the touch began, so the position is recomputed from
        // mOriPos each call instead of accumulating per-frame deltas.
        CenterOnPos(UICamera.currentTouch.totalDelta);
    }
    private void CenterOnPos(Vector2 deltaPos)
    {
		if(mDir == Direction.None)	return;

        // Example with mDragValue 100 and mSpringCoefficient 0.5: a drag of +70 passes 50, fires
        // OnDragSpringRight once and leaves x at origin+70; a drag of +130 is clamped to
        // origin+100. With coefficient 0, any movement past the origin fires.
        if (mDir == Direction.Horizontal)
        {
            var pos = mOriPos;
            pos.x += deltaPos.x;
            if(pos.x - mOriPos.x > mDragValue*mSpringCoefficient)
            {
                if(OnDragSpringRight != null && !mSpringed)
                {
                    OnDragSpringRight();
                    mSpringed = true;
                }
                if(pos.x - mOriPos.x > mDragValue)
                    pos.x = mOriPos.x + mDragValue;
            }
            // Mirror of the right-hand case: past -mDragValue*mSpringCoefficient fires the left
            // callback, and x is clamped at origin-mDragValue.
            if(pos.x + mDragValue*mSpringCoefficient < mOriPos.x)
            {
                if(OnDragSpringLeft != null && !mSpringed)
                {
                    OnDragSpringLeft();
                    mSpringed = true;
                }
                if(pos.x + mDragValue < mOriPos.x)
                    pos.x = mOriPos.x - mDragValue;
            }
            // Only the chosen axis moves; the other stays at its rest value.
            dragTarget.localPosition = pos;
        }
        else if (mDir == Direction.Vertical)
        {
            var pos = mOriPos;
            pos.y += deltaPos.y;
            if(pos.y - mOriPos.y > mDragValue*mSpringCoefficient)
            {
                if(OnDragSpringTop != null && !mSpringed)
                {
                    OnDragSpringTop();
                    mSpringed = true;
                }
                if(pos.y - mOriPos.y > mDragValue)
                    pos.y = mOriPos.y + mDragValue;
            }
            if(pos.y + mDragValue* mSpringCoefficient < mOriPos.y)
            {
                if(OnDragSpringBottom != null && !mSpringed)
                {
                    OnDragSpringBottom();
                    mSpringed = true;
                }
                if(pos.y + mDragValue < mOriPos.y)
                    pos.y = mOriPos.y - mDragValue;
            }

            dragTarget.localPosition = pos;
        }
    }

    void OnClick() 
    {
        // The cooldown starts and the drag resets before the disable check, so a click on a
        // disabled button still opens an interval.
        if (!mHasStartClickInterval)
        {
            mHasStartClickInterval = true;
            mCurrentClickIntervalTime = mClickIntervalTime;

            if (mDir != Direction.None)
            {
                dragTarget.localPosition = mOriPos;
                mSpringed = false;
            }
            if (disable) return;

            CancelEmphasize();

            // Callbacks run in a fixed order: OnButtonClick, then OnButtonSender with this button,
            // then the game event named by mEvent.
            if (OnButtonClick != null)
                OnButtonClick.Invoke();

            if (OnButtonSender != null)
                OnButtonSender.Invoke(this);

            if (!string.IsNullOrEmpty(mEvent))
            {
                ExUIRichCommon.SendGameEvent(mEvent);
            }
        }
        else
        {
            // Clicks inside the cooldown are swallowed; listeners get mClickIntervalKey, for
            // example to show a too-fast message.
            if (OnButtonIntervalEvent != null)
                OnButtonIntervalEvent(mClickIntervalKey);
        }
    }

    void OnPress(bool pressed)
    {
        if (disable)
            return;
        // With no target sprite nothing is tracked, so mPressed stays unchanged and a release does
        // not snap dragTarget back.
        if (target != null)
        {
            mPressed = pressed;
            if (pressed && mDir != Direction.None)
            {
            }
            else if(!pressed && mDir != Direction.None)
            {
                dragTarget.localPosition = mOriPos;
                mSpringed = false;
            }

            if (!disable)
            {
                if(mAutoSwicthSprite)
				{
                    // On release the cached base atlas or normal sprite returns, even if the
                    // pointer is still hovering.
                    target.atlas = !pressed ? mAtlas : ExUIAtlasManager.instance.GetAtals(mAtlas,mPressedType);
				}
				else
				{
                    target.spriteName = !pressed ? normalSprite : pressedSprite;
				}
            }
            target.MakePixelPerfect();
        }
    }
    void Update()
    {
        // Fires the deferred enable callback once per enable.
        if(isEnable && mOnEnable != null)
        {
            mOnEnable();
            isEnable = false;
        }

        if (mHasStartClickInterval)
        {
            // Unscaled time keeps the cooldown running while Time.timeScale is 0. With an interval
            // of 0, the flag clears on the next frame, so only clicks in the same frame are
            // intercepted.
            mCurrentClickIntervalTime -= Time.unscaledDeltaTime;
            if (mCurrentClickIntervalTime <= 0.0f)
            {
                mHasStartClickInterval = false;
            }
        }
    }
    #region important attribute define

    public int depth
    {
        get
        {
            return mDepth;
        }
        set
        {
            // A new value reaches the target sprite only on change, through ChangeNodeDepth.
            if (mDepth != value)
            {
                mDepth = value;

                ChangeNodeDepth();
            }
        }
    }
    public string normalSprite
    {
        get
        {
            return mNormalSprite;
        }
        set
        {
            if(mNormalSprite != value)
            {
                mNormalSprite = value;
                if (target != null)
                {
                    // Written straight to the sprite, so setting it during hover or press replaces
                    // that state's look at once.
                    target.spriteName = mNormalSprite;
                }
            }
        }
    }
    
    public bool autoSwicthSprite
    {
        get
        {
            return mAutoSwicthSprite;
        }
        set
        {
            if (mAutoSwicthSprite != value)
            {
                mAutoSwicthSprite = value;
                // Turning auto switching off restores the cached base atlas; turning it on resets
                // the name to normalSprite, because state is then shown by atlas.
                if (!mAutoSwicthSprite)
                {
                    if (target != null)
                    {
                        target.atlas = mAtlas;
                    }
                }
                if(mAutoSwicthSprite)
                {
                    if(target != null)
                    {
                        target.spriteName = normalSprite;
                    }
                }
            }
        }
    }

    public Transform dragTarget
    {
        get
        {
            // Falls back to the button's own transform, so drag code always has a transform to
            // move.
            if (mDragTarget == null)
                return this.transform;
            return mDragTarget;
        }
        set
        {
            if (mDragTarget != value)
            {
                mDragTarget = value;
            }
        }
    }

    public Direction direction
    {
        get
        {
            return mDir;
        }
        set
        {
            if (mDir != value)
            {
                mDir = value;
                // Changing direction snaps dragTarget back to the rest position.
                dragTarget.localPosition = mOriPos;
            }
        }
    }

    public int dragValue
    {
        get
        {
            return mDragValue;
        }
        set
        {
            if (mDragValue != value)
            {
                // Negative values become 0. The current position of dragTarget becomes the new
                // rest point, so this should be set while at rest.
                mDragValue = value <= 0 ? 0 : value;
                mOriPos = dragTarget.localPosition;
            }
        }
    }

    public void SetButtonOriPos(Vector3 vec3)
    {
        // Only moves the reference point; dragTarget stays where it is until the next drag,
        // release or click.
        mOriPos = vec3;    
    }

    public float springCoefficient
    {
        get
        {
            return mSpringCoefficient;
        }
        set
        {
            if (mSpringCoefficient != value)
            {
                mSpringCoefficient = value;
                // Clamped to 0 to 1, for example 1.5 becomes 1, so the spring threshold never lies
                // beyond the clamp distance.
                if (mSpringCoefficient < 0)
                    mSpringCoefficient = 0;
                else if (mSpringCoefficient > 1.0f)
                    mSpringCoefficient = 1.0f;
            }   
        }
    }

    public string text
    {
        get
        {
            // Reads the same priority as Awake: rich label, then plain label, then the stored
            // fallback string.
            if(mRichLabel != null)
            {
                return mRichLabel.text;
            }
            else if(mLabel != null)
            {
                return mLabel.text;
            }
            
            return mText;
        }
        set
        {
            if (mRichLabel != null)
            {
                mRichLabel.text = value;
            }
            else if (mLabel != null)
            {
                mLabel.text = value;
            }
			else
			{
				mText = value;
			}
        }
    }

    public Vector2 size
    {
        get
        {
            return mSize;
        }
        set
        {
            if (mSize != value)
            {
                mSize = value;

                if (target != null)
                {
                    // The casts truncate, so a size of 99.7 by 40.2 gives 99 by 40.
                    target.SetDimensions((int)mSize.x, (int)mSize.y);
                }
            }
        }
    }
    
    /// <summary>
    /// 是否禁用判断
    /// </summary>
    public bool disable
    {
        get
        {
            return isDisable;
        }
        set
        {
            // Acts only on change. Re-enabling restores the normal look, not hover or pressed, and
            // the rich label is told about the state too.
            if (value != isDisable)
            {
                isDisable = value;
                if (target != null)
                {
                    if(mAutoSwicthSprite)
                    {
                        target.atlas = isDisable ? ExUIAtlasManager.instance.GetAtals(mAtlas,mDisableType): mAtlas;
                    }
                    else
                    {
                        target.spriteName = isDisable ? disableSprite : normalSprite;
                    }
                    target.MakePixelPerfect();
                }
                if(mRichLabel != null)
                {
                    mRichLabel.Disable = isDisable;
                }
                if (isDisable)
                {
                    // 按钮如果开启了强调，则取消强调
                    CancelEmphasize();
                }
            }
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
            // mPivot starts at Center and is not serialized, so children keep their own pivots
            // until a different value is set.
            if (value != mPivot)
            {
                mPivot = value;
                if (target != null)
                {
                    target.pivot = mPivot;
                }
                if (mLabel != null)
                {
                    mLabel.pivot = mPivot;
                }
                if(mRichLabel != null)
                {
                    mRichLabel.pivot = mPivot;
                }
            }
        }
    }
    #endregion

    private void ChangeNodeDepth()
    {
        // No-op without a target sprite; the depth value is still stored.
        if (target != null)
        {
            target.depth = mDepth;
        }
    }
}
