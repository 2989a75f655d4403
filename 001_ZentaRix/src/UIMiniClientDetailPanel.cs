/*
 * Panel that shows the mini client's download progress with play and pause buttons, plus a warning
 * view that replaces the details. OnShow fills in the progress, enables the button that matches
 * the pause state and subscribes to GEMiniUpdateChanged. OnClose unsubscribes and stops the
 * coroutine that animates the "downloading" dots. The play, pause and warning handlers change the
 * pause state through MiniClientControl and then hide the panel.
 */
using UnityEngine;
using Common;
using T3GameClient;
using System.Collections;

public class UIMiniClientDetailPanel : GameUIPanelBase
{
    public GameObject mDetailObj;
    public GameObject mWarnDialogObj;
    public UILabel mProgressLabel;
    public UILabel mDownStateInfoLabel;
    public UILabel mProgressInfoLabel;
    public UIProgressBar mProgressBar;
    public UILabel mWarnInfoLabel;
    public UIButton mPlayBtn;
    public UIButton mPauseBtn;

    protected string mStrDownloading = string.Empty;
    protected string mStrDownPause = string.Empty;
    /// <summary>
    /// Dot suffixes shown in turn, one per second, after the downloading text.
    /// </summary>
    protected string[] dotArray = new string[]{ string.Empty, ".", "..", "..."};

    void Awake()
    {
        mStrDownloading = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MiniDowning");
        mStrDownPause = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MiniDownPause");
    }
    public override void OnShow(object showParam = null)
    {
        ShowDetailInfo();

        if (MiniClientControl.GetInstance().pause)
        {
            if (mPlayBtn != null)
                mPlayBtn.isEnabled = true;
            if (mPauseBtn != null)
                mPauseBtn.isEnabled = false;
        }
        else
        {
            if (mPlayBtn != null)
                mPlayBtn.isEnabled = false;
            if (mPauseBtn != null)
                mPauseBtn.isEnabled = true;
        }

        if (mDownStateInfoLabel != null)
        {
            if (MiniClientControl.GetInstance().pause)
            {
                mDownStateInfoLabel.text = mStrDownPause;
            }
            else
            {
                // The dot animation runs only while downloading. When paused, the label shows the
                // fixed pause text instead.
                StopCoroutine(RefreshStateInfo());
                StartCoroutine(RefreshStateInfo());
            }
        }

        ClientEventManager.GetInstance().AddProcessFunction
            (GameEventID.GEMiniUpdateChanged, OnMiniInfoChange);
    }

    public override void OnRemove()
    {

    }

    public override void OnClose()
    {
        StopAllCoroutines();

        ClientEventManager.GetInstance().RemoveProcessFunction
            (GameEventID.GEMiniUpdateChanged, OnMiniInfoChange);
    }

    protected IEnumerator RefreshStateInfo()
    {
        if(mDownStateInfoLabel == null)
            yield break;

        int dotCount = 0;
        while (true)
        {
            string strDotInfo = string.Empty;
            if ((dotArray != null))
            {
                // Wraps back to the first suffix after the last one, giving "", ".", "..", "..."
                // and then repeating.
                if(dotCount >= dotArray.Length)
                    dotCount = 0;

                strDotInfo = dotArray[dotCount];
            }

            mDownStateInfoLabel.text = string.Format("{0}{1}", mStrDownloading, strDotInfo);
            ++dotCount;
            yield return new WaitForSeconds(1.0f);
        }
    }

    protected void ShowDetailInfo()
    {
        if (mWarnDialogObj != null)
            mWarnDialogObj.SetActive(false);

        if (mDetailObj == null)
            return;
        mDetailObj.SetActive(true);

        ulong total = MiniClientControl.GetInstance().totalSize;
        ulong needDown = MiniClientControl.GetInstance().needDownSize;
        // Rejecting needDown > total also keeps the unsigned subtraction below from wrapping
        // around. Invalid sizes close the panel.
        if(total == 0 || needDown == 0 || needDown > total)
        {
            DebugLog.LogWarning(string.Format("ShowDetailInfo Failed totalSize = {0}, needDownSize = {1}", total, needDown));
            OnQuitClick();
            return;
        }

        // For example, total 200 MB and needDown 50 MB give 150 MB done and progress 0.75, shown
        // as "75%".
        float currentSize = total - needDown;
        float progress = currentSize / total;

        if (mProgressBar != null)
            mProgressBar.value = progress;
        if (mProgressInfoLabel != null)
            mProgressInfoLabel.text = 
                string.Format("{0}/{1}", 
                ClientCommon.ConvertByteSize2String((ulong)currentSize), 
                ClientCommon.ConvertByteSize2String(total));

        if (mProgressLabel != null)
            mProgressLabel.text = string.Format("{0}%", (int)(progress * 100));
    }

    protected void ShowWarnInfo()
    {
        if (mDetailObj != null)
            mDetailObj.SetActive(false);

        if (mWarnDialogObj == null)
            return;
        mWarnDialogObj.SetActive(true);

        if (mWarnInfoLabel == null)
            return;

        string strContext = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MiniWarnInfo");
        // A lookup that returns empty text or the key itself is treated as missing, and the label
        // is left unchanged.
        if (string.IsNullOrEmpty(strContext) || string.Equals(strContext, "MiniWarnInfo"))
        {
            return;
        }
        mWarnInfoLabel.text = string.Format(strContext, ClientCommon.ConvertByteSize2String(MiniClientControl.GetInstance().needDownSize));
    }

    protected void OnMiniInfoChange(ClientEvent eve)
    {
        // Progress updates are applied only while the details view is shown, so they do not
        // replace the warning view.
        if (mDetailObj == null || !mDetailObj.activeSelf)
            return;

        ShowDetailInfo();
    }

	protected void OnPlayClick()
	{
		// When the update limit is T3_UPDATE_FORCE and the device is on a carrier data network,
		// the warning view is shown instead of resuming.
		if (MiniClientControl.GetInstance().limit == T3_MINI_UPDATE_LIMIT_TYPE.T3_UPDATE_FORCE && NetWorkMonitor.GetInstance().currentNetState == NetWorkMonitor.NetState.ReachableViaCarrierDataNetwork)
		{
			ShowWarnInfo();
			return;
		}
		
		MiniClientControl.GetInstance().ForcePause(false);
		
		OnQuitClick();
	}
	
	protected void OnPauseClick()
	{
		MiniClientControl.GetInstance().ForcePause(true);
		OnQuitClick();
	}
	
	/// <summary>
	/// Resumes without the carrier-network check that OnPlayClick makes.
	/// </summary>
	protected void OnPlayYetClick()
	{
		MiniClientControl.GetInstance().ForcePause(false);
		OnQuitClick();
	}
	
	protected void OnLaterClick()
	{
		MiniClientControl.GetInstance().ForcePause(true);
		OnQuitClick();
	}

    protected void OnQuitClick()
    {
        // Hides the window registered under this object's name.
        GameUIManager.instance.ShowWindow(name, false);
    }
}
