/*
 * Shows the latest horn message from HornInfomationManager together with the sender's head icon
 * for mDuration seconds, then closes the window. The label does not scroll; Update only counts
 * time. Here mCurNoticeStartTime holds elapsed seconds, and StartNewNotice resets it to zero. Each
 * GEHornInfoChange event, subscribed in Awake and removed in OnRemove, reloads the text and icon
 * and restarts the timer. Clicking the head raises GEUIShowMenuPanel with the sender's id and
 * name.
 */
using UnityEngine;
using T3GameClient;


public class HornInformationPanel : GameUIPanelBase
{
    private ExUIRichLabel mLabel;
    private string mText;                                                   //当前文本
    private int mCurNoticeTime = 0;                                         //当前已播放次数
    public int TextDisPlayTotalTimes = 1;                                   //文本播放总次数
    public float mDuration = 15;                                            //默认持续时间
    public float mSpeed = 50;//速度

    private Vector3 mFromPostion, mToPosition;                              //文本播放起，止位置
    private float mCurNoticeStartTime;                                      //当前文本播放起始时间
    private Vector3 mMoveDistance;                                          //文本播放移动距离
    private Vector3 tempVect = new Vector3();                               //临时变量

    UISprite uiSpritebg;                                                  //文本背景精灵

    protected UIPanel mLabelPanel;                                      //滚动文本父容器

    private HeadIconBase mHeadIcon = new HeadIconBase();



    public HornInformationPanel()
    {
    }

    private void Awake()
    {
        GameObject lv_info = ObjectCommon.GetChild(gameObject, "Anchor/Window/lv_info", false);
        if (null == lv_info)
        {
            // A missing lv_info ends Awake before the event subscription, so the panel then never
            // refreshes on new messages.
            return;
        }
        mLabel = ObjectCommon.GetChildRichLabel(lv_info, "rl_info");
        if (mLabel != null)
        {
            mLabel.text = string.Empty;
            mLabelPanel = mLabel.gameObject.GetComponent<UIPanel>();
            if (mLabelPanel == null)
            {
                mLabelPanel = mLabel.gameObject.AddComponent<UIPanel>();
            }

            if (mLabelPanel != null)
            {
                // Turning the object off and on again runs OnDisable and OnEnable on it and its
                // children after the UIPanel has been added.
                gameObject.SetActive(false);
                gameObject.SetActive(true);
            }
        }

        UISprite uiSpriteHead = ObjectCommon.GetChildUISlicedSprite(lv_info, "ss_head");
        if (null != uiSpriteHead)
        {
            UIEventListener e1 = UIEventListener.Get(uiSpriteHead.gameObject);
            if (e1 != null)
                e1.onClick = OnHeadClick;
        }


        UITexture uiTextureHead = ObjectCommon.GetChildUITexture(lv_info, "head_tex");

        // The same head icon drives both the sprite and the texture, and either of them may be
        // null.
        if (null != mHeadIcon)
        {
            mHeadIcon.SetIcon(uiSpriteHead, uiTextureHead);
        }




        TweenPosition tp = ObjectCommon.GetChildComponent<TweenPosition>(gameObject, "Anchor/Window/rl_info");
        if (tp != null)
        {
            GameObject.Destroy(tp);
            tp = null;
        }

        uiSpritebg = ObjectCommon.GetChildUISprite(this.gameObject, "Anchor/Window/ss1");
        // The subscription is added here and removed only in OnRemove, so it lasts as long as the
        // panel object exists.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEHornInfoChange, OnHornContentChanged);
    }

    void Update()
    {
        // Time.deltaTime follows time scale; with mDuration 15, a new message arriving at second
        // 10 resets the count, and the window closes 15 seconds after that message.
        mCurNoticeStartTime += Time.deltaTime;
        if (mCurNoticeStartTime >= mDuration)
        {
            GameUIManager.instance.CloseWindowToRollback("horn_information_panel");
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
            mCurNoticeTime = 0;
            mText = string.Empty;
            StartNewNotice();
        }
    }


    void OnHeadClick(GameObject gameObj)
    {

        if (null == Singleton<HornInfomationManager>.GetInstance().mChatContent)
            return;

        // The sender id is turned into a string because the event parameters are passed as
        // strings.
        string uin = Singleton<HornInfomationManager>.GetInstance().mChatContent.sender_id.ToString();
        string nickName = Singleton<HornInfomationManager>.GetInstance().mChatContent.sender_name;
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEUIShowMenuPanel);
        if (eve != null)
        {
            eve.SetID(Common.GameEventID.GEUIShowMenuPanel);
            // The menu panel receives the parameters in this order: id first, then nickname.
            eve.AddParameter(uin);
            eve.AddParameter(nickName);
        }
    }



    void StartNewNotice()
    {
        if (mLabel == null)
        {
            return;
        }


        // PopNextNotice does not dequeue, so repeated calls show the same latest message.
        mText = Singleton<HornInfomationManager>.GetInstance().PopNextNotice();


        mLabel.text = mText;


        ZentaRix.PBChatContent chatcontent = Singleton<HornInfomationManager>.GetInstance().mChatContent;
        if (null != mHeadIcon && null != chatcontent)
        {
            // The head icon is updated only while a message is stored; otherwise it keeps its
            // previous icon.
            mHeadIcon.SetIconData(chatcontent.gender, chatcontent.role, chatcontent.head_icon);
        }
        
        // Resetting the timer gives each new message the full mDuration.
        mCurNoticeStartTime = 0;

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
        uiSpritebg = null;
        mLabel = null;
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEHornInfoChange, OnHornContentChanged);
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

            tempVect = mMoveDistance * (elapsedTime / mDuration) + mFromPostion;
            tempVect.x = (int)tempVect.x;
            mLabel.transform.localPosition = tempVect;

        }
    }


    void OnHornContentChanged(ClientEvent eve)
    {
        // Every new horn message restarts the display, even while one is already showing.
        StartNewNotice();
    }

}
