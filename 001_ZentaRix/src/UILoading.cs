/*
 * Simpler loading overlay: on show it sets a localized label from the static S_LoadingWord and
 * starts a ten second countdown. Unless OnClose stops it first, Update raises a timeout event and
 * closes the panel through the rollback path once the countdown passes zero. A full-screen
 * collider is enabled to capture input only while the login panel is visible or the word is
 * Connecting.
 */
using UnityEngine;
using T3GameClient;
 

public class UILoading : GameUIPanelBase
{
    private float mTotalTime;
    private UILabel mLabel;
    private BoxCollider mBoxCollider;
    private bool mTimeOut;
    public static Common.LoadingWord S_LoadingWord;
    void Awake()
    {
        mLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/Window/l1");
        GameObject obj = ObjectCommon.GetChild(gameObject, "Anchor/Window/GameObject", false);
        if (null != obj)
        {
            obj.SetActive(false);
        }
        mBoxCollider = gameObject.AddComponent<BoxCollider>();
        if (null != mBoxCollider)
        {
            Vector3 size = new Vector3(2000f, 2000f, 1f);
            mBoxCollider.size = size;
        }
    }
    override public void OnClose()
    {
        // Marks the timer as finished so Update stops counting after the panel closes.
        mTimeOut = true;
    }
    override public void OnRemove()
    {
        mTimeOut = false;
        mTotalTime = 0;
        mLabel = null;
        mBoxCollider = null;
    }
    override public void OnShow(object showParam = null)
    {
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
        // Each show restarts the countdown at 10 s and clears mTimeOut so Update resumes.
        mTotalTime = 10.0f;

        if (null != mLabel)
            mLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(S_LoadingWord.ToString());
    }
    void Update()
    {
        //超时关掉菊花
        if (mTimeOut)
            return;

        mTotalTime -= Time.deltaTime;

        if (mTotalTime < 0f)
        {
            // Setting the flag first makes the timeout event and the close happen once per show.
            mTimeOut = true;
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GELoadingTimeOut);
            GameUIManager.instance.CloseWindowToRollback("loading_panel");
        }
    }
}
