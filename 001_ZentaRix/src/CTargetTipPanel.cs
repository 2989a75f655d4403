/*
 * Shows a timed warning banner. Awake caches the label and three sprites and records the
 * background's authored width and the end sprites' starting positions. OnShow restarts the fade,
 * reads the text stored in TargetTipMgr, plays a sound, and fits the banner to the text. It then
 * starts a countdown that asks the manager to hide the window. OnClose empties the label and the
 * manager's stored state.
 */
using UnityEngine;

public class CTargetTipPanel : GameUIPanelBase
{
    private UILabel mLabel;
    private UISprite mRightAxis;
    private UISprite mLeftAxis;
    private UISprite mBackGroudAxis;

    private Vector3 mLeftAxisInitPos = Vector3.zero;
    private Vector3 mRightAxisInitPos = Vector3.zero;

    /// <summary>
    /// Width range for the background sprite: the maximum is its width at Awake, and the minimum is
    /// half of that.
    /// </summary>
    private int mMinWild;
    private int mMaxWild;

    /// <summary>
    /// Handle of the active auto-close countdown, kept so a repeated OnShow can cancel the earlier
    /// timer before starting a new one.
    /// </summary>
    private CountDownManager.CountDonwRegisterInfo mRespawnInfo;

    private TweenAlpha mTweenAlpha;

    void Awake()
    {
        GameObject window = ObjectCommon.GetChild(CachedTransform.gameObject, "Anchor/Window", false);
        if (null == window)
        {
            return;
        }

        mTweenAlpha = CachedTransform.gameObject.GetComponent<TweenAlpha>();

        GameObject child;
        child = ObjectCommon.GetChild(window, "l1", false);
        if (null != child)
        {
            mLabel = child.GetComponent<UILabel>();
        }

        child = ObjectCommon.GetChild(window, "s1", false);
        if (null != child)
        {
            mBackGroudAxis = child.GetComponent<UISprite>();
            mMaxWild = mBackGroudAxis.width;
            // Integer division, so an authored width of 301 gives a minimum of 150.
            mMinWild = mMaxWild/2;
        }

        child = ObjectCommon.GetChild(window, "s2", false);
        if (null != child)
        {
            mLeftAxis = child.GetComponent<UISprite>();
            // The authored positions are the baseline for AutoAdapt, so repeated calls shift from
            // them instead of piling up offsets.
            mLeftAxisInitPos = child.transform.localPosition;
        }

        child = ObjectCommon.GetChild(window, "s3", false);
        if (null != child)
        {
            mRightAxis = child.GetComponent<UISprite>();
            mRightAxisInitPos = child.transform.localPosition;
        }
    }

    private void Init()
    {
        //透明度变化
        if (mTweenAlpha != null)
        {
            // Rewinding before enabling makes the fade replay from its start on every show.
            mTweenAlpha.ResetToBeginning();
            mTweenAlpha.enabled = true;
        }
    }

	public override void OnShow (object showParam = null)
	{
        Init();

		string info = T3GameClient.Singleton<TargetTipMgr>.GetInstance().WarningStr;
        float party = xyjClient.Setting.TartgetTipAutoCloseTime;

        T3GameClient.Singleton<AudioManager>.GetInstance().PlayAudioSimple("s_killboss", -1.0f);

        FlushInfo(info);
        AutoAdapt();
        if (mRespawnInfo != null)
        {
            T3GameClient.Singleton<CountDownManager>.GetInstance().CancleCountDown(ref mRespawnInfo);
        }
        // TimingClose is registered as the callback of a countdown over the configured auto-close
        // time, measured in Unity engine time.
        mRespawnInfo = T3GameClient.Singleton<CountDownManager>.GetInstance().RegisterCountDown(party, null, TimingClose, CountDownManager.TimeChangeType.Second, 0, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
	}

	public override void OnRemove ()
	{
        mLabel = null;
        mRightAxis = null;
        mBackGroudAxis = null;
        mLeftAxis = null;
        mLeftAxisInitPos = Vector3.zero;
        mRightAxisInitPos = Vector3.zero;
	}

    public void TimingClose()
    {
        T3GameClient.Singleton<TargetTipMgr>.GetInstance().HideTargetTipWindow();
    }

    public void AutoAdapt()
    { 
        // Adds a 100-pixel margin to the text width and clamps the result to the range; with a
        // maximum of 400, a text width of 150 gives 250.
        int cur = Mathf.Clamp((int)(mLabel.printedSize.x) + 100,  mMinWild, mMaxWild);
        if (null != mBackGroudAxis)
        {
            mBackGroudAxis.width = cur;
        }
        // Half the shrink goes to each side, so both end sprites move inward by the same amount;
        // 400 minus 250 gives 75.
        int delta = (mMaxWild - cur)/2;
        if (null != mLeftAxis)
        {
            mLeftAxis.transform.localPosition = new Vector3(mLeftAxisInitPos.x + delta, mLeftAxisInitPos.y, mLeftAxisInitPos.z);
        }
        if (null != mRightAxis)
        {
            mRightAxis.transform.localPosition = new Vector3(mRightAxisInitPos.x - delta, mRightAxisInitPos.y, mRightAxisInitPos.z);
        }
    }

    public override void OnClose()
    {
        if (null != mLabel)
        {
            mLabel.text = string.Empty;
        }

        // Resets the manager's stored text and callback so the next show starts from empty state.
        T3GameClient.Singleton<TargetTipMgr>.GetInstance().Clear();
        mRespawnInfo = null;
    }

    #region FlushInfo
    private void FlushInfo(string info)
    {
        if (null == mLabel)
        {
            return;
        }

        mLabel.text = info;
    } 
    #endregion
}
