/*
 * Defines the common base for UI panels plus stage constants spaced 100 apart. InitGameUIPanelBase
 * binds an optional UITweenEffect. OnTweenWindowShowEffect plays it and calls the subclass OnShow.
 * OnTweenWindowCloseEffect either lets the tween's completion callback deactivate the panel and
 * call OnClose, or does that at once. Elements hidden through HideElement or HideElements are
 * tracked by path in mLastHideEle and reactivated on close. Helpers find children under
 * Anchor/Window, tween element positions, and play particles through a UIPanelFxManager added on
 * first use.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using T3GameClient;

public class TPanelCoroutineStage
{
    public const int Stage0 = 0;
    public const int Stage1 = 100;
    public const int Stage2 = 200;
    public const int Stage3 = 300;
    public const int Stage4 = 400;
    public const int Stage5 = 500;
    public const int Stage6 = 600;
    public const int Stage7 = 700;
    public const int Stage8 = 800;
    public const int Stage9 = 900;
    public const int StageEnd = 1000;
}

/// <summary>
/// 所有的“界面元素”都会依靠一个绑定MonoBehaviour脚本实现！
/// </summary>
public abstract class GameUIPanelBase : MonoBehaviour
{
    /// <summary>
    /// 面板资源工具
    /// </summary>
    protected PanelResources mPanelResources = null;

    /// <summary>
    /// 被隐藏的控件路径列表
    /// </summary>
    protected List<string> mLastHideEle = null;

	/// <summary>
	/// UI面板控制翻转的TweenEffect
	/// </summary>
	protected UITweenEffect	mTweenEffect = null;

    /// <summary>
    /// 关闭时间
    /// </summary>
    protected float mCloseTime = 0;

    /// <summary>
    /// 用来给某些面板在打开时关掉场景中的声音
    /// </summary>
    protected AudioListener mAudioListener = null;

    /// <summary>
    /// 显示面板
    /// </summary>
    /// <param name="showParam">可选参数</param>
	public abstract void OnShow(object showParam = null);

    /// <summary>
    /// 删除面板
    /// </summary>
    public abstract void OnRemove();

    /// <summary>
    /// 关闭面板
    /// </summary>
    public abstract void OnClose();

    /// <summary>
    /// 是否下载面板
    /// </summary>
    protected bool mIsDownloadWindow = true;

    /// <summary>
    /// 资源是否存在
    /// </summary>
    public bool mResExist = true;

    /// <summary>
    /// 实例化时间，目前用于判断面板是否生成超时
    /// </summary>
    private float mInstantiateTime = Time.time;

    private Transform mCachedTransform = null;

    /// <summary>
    /// The panel's own transform, looked up once.
    /// </summary>
    public Transform CachedTransform
    {
        get
        {
            if (mCachedTransform == null)
            {
                mCachedTransform = transform;
            }
            return mCachedTransform;
        }
    }

    public float InstantiateTime
    {
        get { return mInstantiateTime; }
    }


	private UIPanelFxManager mPanelFxManager = null;

    public PanelResources panelResources
    {
        get
        {
            // Looked up lazily and cached; if the PanelResources component is absent, the lookup
            // repeats on every access and OnResRelease does nothing.
            if (null == mPanelResources) { mPanelResources = gameObject.GetComponent<PanelResources>(); }

            return mPanelResources;
        }
    }

    public bool downloadWindow
    {
        get { return mIsDownloadWindow; }
        set
        {
            if (mIsDownloadWindow != value)
            {
                mIsDownloadWindow = value;
            }
        }
    }

    public float closeTime
    {
        get
        {
            return mCloseTime;
        }
        set
        {
            if (mCloseTime != value)
            {
                mCloseTime = value;
            }
        }
    }
    /// <summary>
    /// UI初始化：获取TweenEffect并绑定其完成回调，获取AudioListener。
    /// </summary>
    virtual public void InitGameUIPanelBase()
    {
        // Must run before the show and close effects are used. Without it mTweenEffect stays null,
        // and OnTweenWindowCloseEffect deactivates and closes the panel immediately.
        mTweenEffect = gameObject.GetComponent(typeof(UITweenEffect)) as UITweenEffect;

		if (mTweenEffect!=null )
        {
            // Binding OnCloseComplete here is what lets OnTweenWindowCloseEffect defer
            // deactivation and OnClose until the close tween ends.
            mTweenEffect.OnCloseComplete = OnTweenCloseEffectComplete;
            mTweenEffect.OnShowComplete = OnTweenShowEffectComplete;
        }

        mAudioListener = gameObject.GetComponentInChildren(typeof(AudioListener)) as AudioListener;
    }

	/// <summary>
	/// 打开窗口的特效
	/// </summary>
	/// <param name="showArgs"></param>
    public void OnTweenWindowShowEffect(object showArgs = null)
    {
        // OnShow runs immediately in both branches, not when the show tween finishes.
        if (null != mTweenEffect)
        {
            mTweenEffect.OnShow();
            OnShow(showArgs);
        }
        else
        {
            OnShow(showArgs);
        }
        // Dropping the list means elements hidden before this show are not reactivated by the next
        // close.
        mLastHideEle = null;
    }
    public void OnTweenShowEffectComplete()
    {

    }

	/// <summary>
	/// 关闭窗口的特效
	/// </summary>
    public void OnTweenWindowCloseEffect()
	{
		// With a tween, deactivation, OnClose and the closeTime stamp happen later in
		// OnTweenCloseEffectComplete; without one they happen here.
		if (null != mTweenEffect)
		{
			mTweenEffect.OnClose();
		}
		else
		{
			if (null == gameObject)
			{
				return;
			}
	        
			if (gameObject.activeInHierarchy)
			{
                gameObject.SetActive(false);
			}
	        
			OnClose();
            closeTime = Time.time;
		}
        // Runs in both branches, so tracked elements are reactivated while any close tween is
        // still playing; the list is then emptied.
        ChangeHideEle(true);
        mLastHideEle = null;
	}
    public void OnTweenCloseEffectComplete()
    {
        if (null == gameObject)
        {
            return;
        }

        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }

        OnClose();
        closeTime = Time.time;
    }

    virtual public bool IsMonopolization()
    {
        return false;
    }

	protected  void OnDestroy()
	{
		if (null != mTweenEffect)
		{
			mTweenEffect = null;
		}
        if (mAudioListener != null)
        {
            mAudioListener = null;
        }
        if(null != mPanelResources)
        {
            mPanelResources = null;
        }
		if(null != mPanelFxManager)
		{
			mPanelFxManager = null;
		}
	}
    virtual protected void OnStart()
    {

    }

    virtual public void OnReflectionInit()
    {
    }

    virtual public void OnRetureLogin()
    {

    }

    virtual public void OnClear()
    { }

    #region 提供给GameUIManager调用的资源接口
    virtual public void GetRollbackdata(ref object data) { }
    /// <summary>
    /// mResExist is cleared only when a PanelResources component is present.
    /// </summary>
    public void OnResRelease()
    {
        if (panelResources != null)
        {
            mResExist = false;

            //如果资源已经成功加载过，则将加载过的标志清除
            UIResourceManager.instance.RemoveLoadWindow(gameObject.name);
        }
    }
    #endregion

    public void SetAlpha(float alpha)
    {
        // Only active child widgets are reached, since GetComponentsInChildren without
        // includeInactive skips inactive objects.
        UIWidget[] widgets = this.gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgets)
        {
            widget.alpha = alpha;
        }
    }

    protected GameObject FindWindow() {
        // SetText, GetLocalPosition and SetExUIButtonEvent resolve names relative to this
        // Anchor/Window child and silently do nothing when it is missing.
        return ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
    }

    /// <summary>
    /// Writes the same text to every UILabel, ExUIRichLabel and ExUIButton on the named object, so
    /// an object holding several of them gets all of them updated.
    /// </summary>
    protected void SetText(string name, string text) {
        GameObject win = FindWindow();
        if (win == null) { return; }

        GameObject go = ObjectCommon.GetChild(win, name);
        if (go == null) { return; }

        UILabel label = go.GetComponent(typeof(UILabel)) as UILabel;
        if (label != null)
        {
            label.text = text;
        }

        ExUIRichLabel rLabel = go.GetComponent(typeof(ExUIRichLabel)) as ExUIRichLabel;
        if (rLabel != null)
        {
            rLabel.text = text;
        }

        ExUIButton button = go.GetComponent(typeof(ExUIButton)) as ExUIButton;
        if (button != null)
        {
            button.text = text;
        }
    }

    protected Vector3 GetLocalPosition(string name)
    {
        GameObject win = FindWindow();
        // A missing window or child yields Vector3.zero, which callers cannot tell apart from an
        // element actually at the origin.
        if (win == null) { return new Vector3(); }

        GameObject go = ObjectCommon.GetChild(win, name);
        if (go == null) { return new Vector3(); }

        return go.transform.localPosition;
    }

    /// <summary>
    /// 绑定指定ExUIButton的响应事件处理函数。
    /// </summary>
    /// <param name="rButton">指某个ExUIButton类型对象。通过引用传递</param>
    /// <param name="name">指ExUIButton的名称</param>
    /// <param name="OnClick">点击处理函数</param>
    protected void SetExUIButtonEvent(ref ExUIButton rButton, string name, TmUiEvent OnClick = null)
    {
        // rButton is left unchanged when the window or child is missing, but set to null when the
        // child has no ExUIButton. Passing no OnClick clears the existing handler.
        GameObject win = FindWindow();
        if (win == null) { return; }

        GameObject go = ObjectCommon.GetChild(win, name);
        if (go == null) { return; }
        //获取名称指定的ExUIButton对象。
        rButton = go.GetComponent(typeof(ExUIButton)) as ExUIButton;
        if (rButton == null)
        {
            return;
        }

        rButton.OnButtonClick = OnClick;

    }

    virtual public void OnImpulsePanelMsg(string msg)
    {
        return;
    }

    virtual public void EnableAudioListener(bool turnOff)
    {
        if (mAudioListener != null)
        {
            mAudioListener.enabled = turnOff;
        }
    }
    #region 特效接口

    protected int PlayUIEffects(string name, Transform parent = null)
    {
		// The effect manager is added lazily on first play, so StopUIEffects before any play is a
		// no-op. 0 is the failure id, and PlayParticle also returns it.
		if( null == mPanelFxManager )
		{
			mPanelFxManager = gameObject.AddComponent(typeof(UIPanelFxManager)) as UIPanelFxManager;
			if(null == mPanelFxManager)
			{
				return 0;
			}
		}
        if(null == parent)
        {
            parent = gameObject.transform;
        }
		return mPanelFxManager.PlayParticle(name, parent);
    }

    protected void StopUIEffects(int Id)
    {
		if( null == mPanelFxManager )
		{
			return;
		}
		mPanelFxManager.StopParticle(Id);

    }
    #endregion  特效接口

    #region GUIEle UIEle管理
    /// <summary>
    /// Builds the path from the hierarchy root down, leaving out the root's own name. For Root &gt;
    /// A &gt; B, passing B gives "/A/B/" with a trailing slash; an object with no parent gives "/".
    /// </summary>
    protected string GetFullElePath(GameObject go)
    {
        if (null == go)
        {
            return string.Empty;
        }

        string childInWindowStr = string.Empty;
        Transform trans = go.transform;
        while (trans != null && trans.parent != null)
        {
            childInWindowStr = string.Format("{0}/{1}", trans.name, childInWindowStr);
            trans = trans.parent;
        }

        childInWindowStr = "/" + childInWindowStr;
        return childInWindowStr;
    }

    /// <summary>
    /// Gives the path relative to this panel; e.g. Panel &gt; Anchor &gt; Btn yields "Anchor/Btn/".
    /// An object outside the panel, the panel itself, or null gives an empty string.
    /// </summary>
    protected string GetElePath(GameObject go)
    {
        if (null == go)
        {
            return string.Empty;
        }

        string childInWindowStr = string.Empty;
        Transform trans = go.transform;
        while (trans != null && trans.parent != null)
        {
            childInWindowStr = string.Format("{0}/{1}", trans.name, childInWindowStr);


            if (trans.parent.gameObject == gameObject)
            {
                return childInWindowStr;
            }

            trans = trans.parent;
        }

        return string.Empty;
    }

    /// <summary>
    /// 通过路径得到面板中相应的GameObject，
    /// 并将其移动deltaVector偏移量。duration是动画时间
    /// </summary>
    protected bool MoveEle(string comPath, Vector3 deltaVector, float duration, float delay = 0.0f)
    {
        if (duration < 0)
        {
            return false;
        }

        if (deltaVector == Vector3.zero)
        {
            return true;
        }

        GameObject go = ObjectCommon.GetChild(this.gameObject, comPath);
        if (go == null)
        {
            return false;
        }

        // E.g. local position (0,10,0) with delta (5,0,0) targets (5,10,0).
        Vector3 destPostion = go.transform.localPosition + deltaVector;
        // With zero duration the object is placed at once, and the tween set up below then runs
        // from and to the same point, holding the position.
        if (duration == 0)
        {
            go.transform.localPosition = destPostion;
        }

        // An existing TweenPosition is reset and reused rather than a second one being added.
        TweenPosition tp = go.GetComponent<TweenPosition>();
        if (null != tp)
        {
            tp.ResetToBeginning();
        }

        if (null == tp)
        {
            tp = go.AddComponent<TweenPosition>();
        }

        tp.worldSpace = false;
        tp.delay = delay;
        tp.duration = duration;
        tp.from = go.transform.localPosition;
        tp.to = destPostion;
        tp.Play(true);
        return true;
    }

    /// <summary>
    /// 把名称为name的GameObject动画移动到destPosition.duration是移动动画时间。
    /// </summary>
    protected bool MoveEleTo(string comPath, Vector3 destPosition, float duration, float delay = 0.0f)
    {
        // Same tween setup as MoveEle but with an absolute local target; already being there
        // counts as success with no tween started.
        if (duration < 0)
        {
            return false;
        }

        GameObject go = ObjectCommon.GetChild(this.gameObject, comPath);
        if (go == null)
        {
            return false;
        }

        if (destPosition == go.transform.localPosition)
        {
            return true;
        }

        if (duration == 0)
        {
            go.transform.localPosition = destPosition;
        }

        TweenPosition tp = go.GetComponent<TweenPosition>();
        if (null != tp)
        {
            tp.ResetToBeginning();
        }

        if (null == tp)
        {
            tp = go.AddComponent<TweenPosition>();
        }

        tp.worldSpace = false;
        tp.delay = delay;
        tp.duration = duration;
        tp.from = go.transform.localPosition;
        tp.to = destPosition;
        tp.Play(true);
        return true;
    }

    /// <summary>
    /// 隐藏List中最后要显示或隐藏的控件
    /// </summary>
    /// <param name="bShow"></param>
    private void ChangeHideEle(bool bShow)
    {
        // Paths are resolved from the panel root. Empty paths, missing children and children
        // already in the requested state are skipped, so repeating a call changes nothing.
        if (null == mLastHideEle)
        {
            return;
        }
        for (int i = 0; i < mLastHideEle.Count; i++)
        {
            string hideElementPath = mLastHideEle[i];
            if (string.IsNullOrEmpty(hideElementPath))
            {
                continue;
            }
            GameObject child = ObjectCommon.GetChild(this.gameObject, hideElementPath);
            if (null == child)
            {
                continue;
            }
            if (child.activeSelf == bShow)
            {
                continue;
            }
            child.SetActive(bShow);
        }
    }


    /// <summary>
    /// 隐藏特定控件，同时将当前控件放到回退列表中，以免之前界面 ShowWindow的时候会去显示已经被隐藏的界面控件
    /// </summary>
    /// <param name="hideElePath">格式:"AnchorBR/MissionTextWindow",就是怪物列表控件那一个最上边的节点的</param>
    /// <returns></returns>
    public bool HideElement(string hideElePath)
    {
        if (string.IsNullOrEmpty(hideElePath))
        {
            return false;
        }
        if (null == mLastHideEle)
        {
            mLastHideEle = new List<string>();
        }
        // A path already tracked returns true without re-hiding anything. A new path is appended,
        // and then every tracked path is re-hidden, including ones shown again by other code.
        for (int i = 0; i < mLastHideEle.Count; i++)
        {
            if (mLastHideEle[i] == hideElePath)
            {
                return true;
            }
        }
        mLastHideEle.Add(hideElePath);
		ChangeHideEle(false);
        return true;
    }

    /// <summary>
    /// 隐藏一些界面控件，同时将当前控件放到回退列表中，以免之前界面
    /// </summary>
    /// <param name="hideEleList">格式:List<string> hideEleList = new List<string>();hideEleList.Add("AnchorBR/MissionTextWindow");</param>
    /// <returns></returns>
    public bool HideElements(List<string> hideEleList)
    {
        if (!gameObject.activeSelf)
        {
            return false;
        }
        // Replaces the tracked list with the caller's own list object, not a copy, so later
        // changes to it affect what a close reactivates. An inactive panel rejects the call and
        // keeps the old list.
        mLastHideEle = hideEleList;
		ChangeHideEle(false);
        return true;
    }

    #endregion
}
