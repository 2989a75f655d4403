/*
 * Scrolls marquee notices across a rich label from right to left and takes each new text from
 * AnnounceNoticeManagerEx. OnShow starts the first notice. Update then moves the label every frame
 * until the real time elapsed reaches mDuration. OnFinishCurrentNotice either replays the same
 * text or clears it, so that StartNewNotice pops the next notice or closes the window when the
 * queue is empty. The static _Instance is set in Awake and cleared in OnRemove, and the manager
 * reads it to decide whether to open the window.
 */
using UnityEngine;
using T3GameClient;

/// <summary>
/// 走马灯公告界面
/// </summary>
public class CAnnounceNoticePanelEx : GameUIPanelBase
{
    private static CAnnounceNoticePanelEx _Instance;
    public static CAnnounceNoticePanelEx Instance { get { return _Instance; } }
    private ExUIRichLabel mLabel;
    private string mText;                                                  //当前文本
    private int mCurNoticeTime = 0;                                         //当前已播放次数
    public int TextDisPlayTotalTimes = 1;                                   //文本播放总次数
    public float mDuration = 20;                                            //默认持续时间
    public float mSpeed = 50;//速度

    private Vector3 mFromPostion, mToPosition;                              //文本播放起，止位置
    private float mCurNoticeStartTime;                                      //当前文本播放起始时间
    private Vector3 mMoveDistance;                                          //文本播放移动距离
    private Vector3 tempVect = new Vector3();                               //临时变量

    protected UIPanel mLabelPanel;                                      //滚动文本父容器
    private void Awake()
    {
        _Instance = this;
        mLabel = ObjectCommon.GetChildRichLabel(gameObject, "Anchor/Window/rl1");
        if (mLabel != null)
        {
            mLabel.text = string.Empty;
        }

        TweenPosition tp = ObjectCommon.GetChildComponent<TweenPosition>(gameObject, "Anchor/Window/rl1");
        if (tp != null)
        {
            // The tween is destroyed so that only UpdateTextPosition sets the label's position.
            GameObject.Destroy(tp);
            tp = null;
        }
    }

    void Update()
    {
        // If TextDisPlayTotalTimes is 0 or less, the label never moves and no notice finishes.
        if (mCurNoticeTime < TextDisPlayTotalTimes)
        {
            UpdateTextPosition();
        }
    }

    void OnFinishCurrentNotice()
    {
        mCurNoticeTime++;
        if (mCurNoticeTime < TextDisPlayTotalTimes)
        {
            StartNewNotice();
        }
        else
        {
            // After the last replay the text is emptied, which makes StartNewNotice pop the next
            // queued notice instead of repeating this one.
            mCurNoticeTime = 0;
            mText = string.Empty;
            StartNewNotice();
        }
    }

    void StartNewNotice()
    {
        if (mLabel == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(mText))
        {
            mText = Singleton<AnnounceNoticeManagerEx>.GetInstance().PopNextNotice();
            if (string.IsNullOrEmpty(mText))
            {
                // An empty queue resets the state and closes the window; a later PushNotice opens
                // it again.
                mText = string.Empty;
                mCurNoticeTime = 0;

                GameUIManager.instance.CloseWindowToRollback("gm_information_panel");
                return;
            }
        }
        mLabel.text = mText;
        int showTextWidth = mLabel.GetShowWidth();
        // For example, a text 300 wide gives a range of 500, so the label travels from x = 500 to
        // x = -500.
        int motionRange = showTextWidth / 2 + 350;

        //消失位置， 起始位置， 持续时间根据长度自行设置
        mFromPostion.x = motionRange;
        mFromPostion.y = 0;
        mFromPostion.z = -1;

        mToPosition.x = -motionRange;
        mToPosition.y = 0;
        mToPosition.z = -1;

        mMoveDistance = mToPosition - mFromPostion;

        // The distance is negative, so Abs keeps the duration positive; with the example above,
        // 1000 / 50 gives 20 seconds.
        mDuration = Mathf.Abs(mMoveDistance.x / mSpeed);//按速度设置播放时间
        // realtimeSinceStartup ignores Time.timeScale, so the scroll speed stays the same when
        // game time is scaled.
        mCurNoticeStartTime = Time.realtimeSinceStartup;
    }

    public override void OnClose()
    {

    }

    public override void OnShow(object showParam = null)
    {
        StartNewNotice();
    }

    public override void OnRemove()
    {
        // Clearing the static reference makes the manager treat the panel as absent and show the
        // window again on the next push.
        _Instance = null;
        mLabel = null;
    }

    void UpdateTextPosition()
    {
        if (mLabel == null)
        {
            return;
        }
        float elapsedTime = Time.realtimeSinceStartup - mCurNoticeStartTime;
        if (elapsedTime >= mDuration)
        {
            OnFinishCurrentNotice();
        }
        else
        {

            // The position is a linear interpolation; at half the duration in the example, it is
            // 500 + (-1000 × 0.5) = 0.
            tempVect = mMoveDistance * (elapsedTime / mDuration) + mFromPostion;
            // x is truncated to whole units before it is applied.
            tempVect.x = (int)tempVect.x;
            mLabel.transform.localPosition = tempVect;

        }
    }
}
