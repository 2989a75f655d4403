/// <summary>
/// Plain settings record for one UI panel, holding its name, layer, parent name and close time plus
/// flags for masking, rollback, blur, ESC handling, guide data and loading-panel use, each exposed
/// through a get/set property that does no checking.
/// </summary>
public class PanelInfo
{
    private string mName;
    private int mLayer;
    private bool mIsMask;
    private string mParent;
    private bool mBasePanel;
    private float mCloseTime;
    private bool mCanRollback;
    private bool mBlurEffect;           //是否开启游戏模糊效果
    /// <summary>
    /// Held as an int rather than a bool, so callers compare it against numbers.
    /// </summary>
    private int mIsEsc;                // 是否响应ESC
    private string mStoryGuideKey;
    private int mGuideType;
    /// <summary>
    /// The only field with an initializer; the others keep their defaults (null, 0 or false) until
    /// assigned.
    /// </summary>
    private bool mUseLoading = false;       // 是否使用Loading面板

    public PanelInfo() { }

    public string Name
    {
        get { return mName; }
        set { mName = value; }
    }

    public int Layer
    {
        get { return mLayer; }
        set { mLayer = value; }
    }

    public bool IsMask
    {
        get { return mIsMask; }
        set { mIsMask = value; }
    }

    public string Parent
    {
        get { return mParent; }
        set { mParent = value; }
    }

    public bool BasePanel
    {
        get { return mBasePanel; }
        set { mBasePanel = value; }
    }

    public float CloseTime
    {
        get { return mCloseTime; }
        set { mCloseTime = value; }
    }

    public bool CanRollback
    {
        get { return mCanRollback; }
        set { mCanRollback = value; }
    }

    public bool BlurEffect
    {
        get { return mBlurEffect; }
        set { mBlurEffect = value; }
    }
    public int IsEsc
    {
        get { return mIsEsc; }
        set { mIsEsc = value; }
    }

    public string StoryGuideKey
    {
        get { return mStoryGuideKey; }
        set { mStoryGuideKey = value; }
    }
    public int GuideType
    {
        get { return mGuideType; }
        set { mGuideType = value; }
    }

    public bool UseLoading
    {
        get { return mUseLoading; }
        set { mUseLoading = value; }
    }
}
