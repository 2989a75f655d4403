/*
 * Loading overlay that shows a localized message for S_LoadingWord, plays an effect, animates a
 * growing run of wait text on a repeating timer, and gives up after ten seconds. OnShow resets the
 * countdown and restarts the animation. Update counts down each frame until OnClose or expiry sets
 * mTimeOut, and expiry raises a loading-timeout event and closes the panel through the rollback
 * path.
 */
using System;
using UnityEngine;
using T3GameClient;
using Common;
using System.Text;
 

public class CUILoading : GameUIPanelBase
{
    /// <summary>
    /// The wait text grows to this many copies before it is cleared and the cycle starts again.
    /// </summary>
    private const byte c_MaxWaitCount = 6;
    private float mTotalTime;
    private UILabel mLabel;
    private UILabel m_WaitLabel;
    
    private UIDynamicEffect m_DymicEffect;
    private BoxCollider mBoxCollider;
    private bool mTimeOut;
    private int m_CurIndex = 0;
    private StringBuilderEx m_StrBuilder = new StringBuilderEx(32);
    public static Common.LoadingWord S_LoadingWord;
    private string m_WaitText = ".";
    void Awake()
    {
        GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if(null == winObj)
            return;
        mLabel = ObjectCommon.GetChildUILabel(winObj, "l1");
        m_WaitLabel = ObjectCommon.GetChildUILabel(winObj, "wait_l");
        GameObject obj = ObjectCommon.GetChild(winObj, "GameObject", false);
        if (null != obj)
        {
            obj.SetActive(false);
        }
        // A 2000x2000 collider on the panel root lets it catch input across the screen; OnShow
        // decides whether it is enabled.
        mBoxCollider = gameObject.AddComponent<BoxCollider>();
        if (null != mBoxCollider)
        {
            Vector3 size = new Vector3(2000f, 2000f, 1f);
            mBoxCollider.size = size;
        }

        m_DymicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(winObj, "effect");

        string newWait = GalsaTix.StringManagerParser.instance().GetStaticStringVal("load_waiting");
        // The default "." stays when the lookup returns empty or just echoes the key back.
        if (!string.IsNullOrEmpty(newWait) && !newWait.Equals("load_waiting"))
            m_WaitText = newWait;
    }
    override public void OnClose()
    {
        mTimeOut = true;
    }
    override public void OnRemove()
    {
        mTimeOut = false;
        mTotalTime = 0;
        mLabel = null;
        mBoxCollider = null;
        m_DymicEffect = null;
    }
    override public void OnShow(object showParam = null)
    {
        // Input is captured only while the login panel is visible or the loading word is
        // Connecting; otherwise the collider is switched off.
        if (GameUIManager.instance.IsPanelVisible("login_panel") || S_LoadingWord == Common.LoadingWord.Connecting)
        {
            if (null != mBoxCollider)
                mBoxCollider.enabled = true;
        }
        else
        {
            if (null != mBoxCollider)
                mBoxCollider.enabled = false;
        }
        mTimeOut = false;
        mTotalTime = 10.0f;

        if (null != mLabel)
            mLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(S_LoadingWord.ToString());

        if (null != m_DymicEffect)
        {
            m_DymicEffect.OnPlay(-1);
        }

        m_CurIndex = 0;
        m_StrBuilder.Remove(0, m_StrBuilder.Length);
        if (null != m_WaitLabel)
        {
            m_WaitLabel.text = string.Empty;
        }
        // Cancelling first keeps repeated shows from stacking several UpdateWaitText timers on the
        // same panel.
        CancelInvoke("UpdateWaitText");
        InvokeRepeating("UpdateWaitText", xyjClient.Setting.LoadingWaitRateTime, xyjClient.Setting.LoadingWaitRateTime);
    }

    void Update()
    {
        //超时关掉菊花
        if (mTimeOut)
            return;

        // Subtracting Time.deltaTime makes the 10 s budget from OnShow count in seconds,
        // independent of frame rate.
        mTotalTime -= Time.deltaTime;

        if (mTotalTime < 0f)
        {
            mTimeOut = true;
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GELoadingTimeOut);
            GameUIManager.instance.CloseWindowToRollback("loading_panel");
        }
    }

    private void UpdateWaitText()
    {
        if(null == m_WaitLabel)
            return;
        // With "." as wait text, ticks 1 to 6 show "." up to "......". Tick 7 resets the index to
        // 0 and shows an empty label, and the cycle repeats.
        m_CurIndex++;
        if (m_CurIndex > c_MaxWaitCount)
        {
            m_CurIndex = 0;
            m_StrBuilder.Remove(0, m_StrBuilder.Length);
            m_WaitLabel.text = m_StrBuilder.ToString();
        }
        else
        {
            m_StrBuilder.Append(m_WaitText);
            m_WaitLabel.text = m_StrBuilder.ToString();
        }
    }
}
