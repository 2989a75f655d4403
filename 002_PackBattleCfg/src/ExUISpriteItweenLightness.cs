/*
 * Scales a UISprite's colour by a lightness factor through a shared ExUIPanelLightnessControl on
 * the nearest parent UIPanel. Awake finds that panel and reuses or adds the control on it. Start
 * then stores the sprite's base colour and registers this component with the control. The start,
 * end and cycleTime setters pass changed values on to the control.
 */
using UnityEngine;

[AddComponentMenu("NGUIEx/UI/SpriteItweenLightness")]
[ExecuteInEditMode]
public class ExUISpriteItweenLightness : MonoBehaviour {
    public UISprite mTarget;
    protected ExUIPanelLightnessControl mPanelLightnessControl;
    protected UIPanel mPanel;
    protected Material mMat;
    protected Color mColor;
    /// <summary>
    /// Awake resets this flag and Start sets it after registering, so Start's registration runs
    /// only once per awake.
    /// </summary>
    [SerializeField] protected bool mInit = false;
    [SerializeField][HideInInspector]protected float mStart = 1.0f;
    [SerializeField][HideInInspector]protected float mEnd = 1.0f;
    [SerializeField][HideInInspector]protected float mCycleTime = 0.2f;

    public float start {
        set { 
            // Values are passed on only when they change, and only once Awake or Start has found
            // the control. Before that, they are just stored here.
            if (mStart != value) {
                mStart = value;
                if (mPanelLightnessControl != null) {
                    mPanelLightnessControl.start = mStart;
                }
            }
        }
        get {
            return mStart;
        }
    }

    public float end {
        set { 
            if (mEnd != value) {
                mEnd = value;
                if (mPanelLightnessControl != null) {
                    mPanelLightnessControl.end = mEnd;
                }
            }
        }
        get {
            return mEnd;
        }
    }

    public float cycleTime {
        set { 
            if (mCycleTime != value) {
                mCycleTime = value;
                if (mPanelLightnessControl != null) {
                    mPanelLightnessControl.cycleTime = mCycleTime;
                }
            }
        }
        get {
            return mCycleTime;
        }
    }

    void Awake() {
        mInit = false;
        // When no parent panel exists, Awake returns with nothing set, and Start tries the same
        // lookup again.
        if (mPanel == null) {
            mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
            if (mPanel == null)  {
                return;
            }
        }
        if (mPanelLightnessControl == null) {
            mPanelLightnessControl = mPanel.gameObject.GetComponent<ExUIPanelLightnessControl>();
            if (mPanelLightnessControl == null) {
                mPanelLightnessControl = mPanel.gameObject.AddComponent<ExUIPanelLightnessControl>();
            }
        }
    }

    void Start() {
        if (mInit) {
            return;
        }
        if (mPanel == null) {
            mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
            if (mPanel == null)  {
                return;
            }
        }
        if (mPanelLightnessControl == null) {
            mPanelLightnessControl = mPanel.gameObject.GetComponent<ExUIPanelLightnessControl>();
            if (mPanelLightnessControl == null) {
                mPanelLightnessControl = mPanel.gameObject.AddComponent<ExUIPanelLightnessControl>();
            }
        }
        if (mTarget != null) {
            // The base colour is read only once, so repeated SetLightScale calls do not stack.
            // Scaling 0.5 and then 0.8 gives base×0.8, not base×0.4.
            mColor = mTarget.color;
        }
        mPanelLightnessControl.Add(this);
        mInit = true;
    }

    public void SetLightScale(float scale) {
        // Unity's Color times float scales all four channels, alpha included. For example, (1,
        // 0.5, 0.2, 1) × 0.5 gives (0.5, 0.25, 0.1, 0.5).
        mTarget.color = mColor * scale;
    }
}
