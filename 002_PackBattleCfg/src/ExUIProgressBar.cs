/*
 * Resizes a foreground widget to show a progress value from 0 to 1, horizontally or vertically,
 * and can move an effect transform to the fill's edge. Setting sliderValue applies the value at
 * once or, with PlayEffect on, lets Update step toward it over 100 frames. Init runs once before
 * the first Set; it caches the UI root and the foreground widget and takes the full size from the
 * foreground's scale when none is given.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUIEx/UI/ProgressBar")]
public class ExUIProgressBar : ExUIWidget
{
    //=============================
    //[类型]//
    //=============================
    public enum Direction
    {
        //=============================
        //[水平]//
        //=============================
        Horizontal,
        //=============================
        //[垂直]//
        //=============================
        Vertical,
    }

    public Transform foreground;
    public Transform background;
    public Transform effectTran;
    public Direction direction;
    //=============================
    //[是否为裁剪]//
    //=============================
    public bool mIsCliping;

    [HideInInspector]
    [SerializeField]
    private float rawValue = 1.0f;
    /// <summary>
    /// Value last applied by Set; sliderValue returns it even while the effect is still moving
    /// toward the target.
    /// </summary>
    float _step_value = 1.0f;
    private UIRoot mRoot;
    private UIWidget mFGWidget;
    //=============================
    //[是否已经初始化]//
    //=============================
    bool mInitDone;

    bool m_bPlayEffect;
    /// <summary>
    /// Target value and per-frame step for the smooth effect.
    /// </summary>
    float fWantValue = 1.0f;
    float fDeltaStep = 0.01f;


    public UILabel topLabel;
    public UILabel rightLabel;
    public UILabel centerLabel;

    public Vector2 fullSize = Vector2.zero;

    /// <summary>
    /// 是否开启特效平滑
    /// </summary>
    public bool PlayEffect 
    { 
        get 
        {
            return m_bPlayEffect;
        }
        set
        {
            m_bPlayEffect = value;            
        }
    }

    /// <summary>
    /// Slider's current value. Expected to always be 0-1.
    /// </summary>
    public float sliderValue
    {
        get
        {
            return _step_value;
        }
        set
        {
            fWantValue = value;
            // The gap is split into 100 equal steps, so going from 0.2 to 0.7 moves 0.005 per
            // frame.
            fDeltaStep = (fWantValue - _step_value) / 100;
            if (!m_bPlayEffect)
                Set(fWantValue, false);
        }
    }

    
    protected override void OnExWidgetDestroy()
    {
        foreground = null;
        background = null;
        effectTran = null;
        mFGWidget = null;
        topLabel = null;
        rightLabel = null;
        centerLabel = null;

    }

    //=============================
    //[每帧更新]//
    //=============================
    private void Update()
    {
        if (!m_bPlayEffect)
            return;

        // Exact equality ends the effect, because the last step is clamped onto the target itself.
        if (_step_value == fWantValue)
            return;

        float value = _step_value;
        value += fDeltaStep;
        // Clamping stops the final step from passing the target.
        if ((fDeltaStep > 0 && value > fWantValue) || (fDeltaStep < 0 && value < fWantValue))
            value = fWantValue;
        if (_step_value != value)
            Set(value, false);
    }

    //=============================
    //[初始化 ProgressBar]//
    //=============================
    private void Init()
    {
        // The flag is set first, so a missing foreground is not looked up again on later Set
        // calls.
        mInitDone = true;

        if (foreground == null)
        {
            return;
        }

        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        mFGWidget = foreground.GetComponent<UIWidget>();

        if (fullSize == Vector2.zero)
        {
            // Without a configured size, the foreground's local scale x and y become the full
            // size.
            fullSize = foreground.localScale;
        }
    }

    //=============================
    //[Awake]//
    //=============================
    private void Awake()
    {
        // Start applies whatever value is current by then, which is zero if none was set.
        _step_value = 0;
    }


    //=============================
    //[第一帧更新]//
    //=============================
    void Start()
    {
        Init();
        Set(_step_value, true);
    }

    //=============================
    //[设置进度值显示]//
    //=============================
    private void Set(float input, bool force)
    {
        if (!mInitDone)
        {
            Init();
        }

        // The unclamped input is stored, while the drawn size uses the value clamped below.
        _step_value = input;

        float v = input;

        // Values under 0.001 draw as empty, and values over 1 draw as full.
        if (v < 0.001f)
        {
            v = 0;
        }
        else if (v > 1)
        {
            v = 1f;
        }

        //计算进度值
        if (mFGWidget != null)
        {
            if (direction == Direction.Horizontal)
            {
                // Width is truncated to whole units; with fullSize.x 300 and v 0.5, the widget
                // becomes 150 wide.
                mFGWidget.SetDimensions((int)(fullSize.x * v), (int)fullSize.y);

                if(effectTran != null)
                {
                    // The effect is placed at the foreground's position plus the filled width,
                    // converted to world units with the UI root's x scale.
                    effectTran.transform.position = mFGWidget.gameObject.transform.position +new Vector3(fullSize.x * v * mRoot.transform.localScale.x,0,0);
                }
            }
            else
            {
                mFGWidget.SetDimensions((int)fullSize.x, (int)(fullSize.y * v));
            }
        }

        }

    public void ForceUpdate()
    {
        // Reapplies the current value, so a change to fullSize or direction shows without setting
        // a new value.
        Set(_step_value, true);
    }

}
