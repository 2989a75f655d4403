/*
 * Runs a two-page in-game feedback window: one page submits a question under a chosen category,
 * and the other fetches and lists earlier questions with their replies. Both submissions and list
 * fetches go through T3GMManager, which holds the player fields and question data that its URL
 * builders read, so the panel stores the type and text there before asking for a query URL.
 * Requests are HTTP GETs whose replies come back later to OnPushResult or OnListResult. List rows
 * are UIQuestion items; clicking one raises UIQuestion's static change delegate, which this panel
 * hooks in Awake and unhooks in OnRemove to fill its two reply labels.
 */
using System.Linq;
using Assets.Scripts.Logic.Utility;
using UnityEngine;
using T3GameClient;
using GalsaTix;
using static xyjClient;
using Common;

/// <summary>
/// GmPanel
/// </summary>
public class CGmPanel : GameUIPanelBase
{
    /// <summary>
    /// Fallback timeout in milliseconds, used only when Setting.NetConfig is null; otherwise its
    /// HttpCheckTimeout applies.
    /// </summary>
    private const int RequestOutTime = 10 * 1000;//timeout 10s

    private GameObject mWindow;

    private GameObject mPush;

    private GameObject mCheck;

    private UIButton mCheckButton;
    private UIButton mPushButton;
    private UIButton mQuit;

    private ExUITab mBUG;
    private ExUITab mUpdate;
    private ExUITab mMoney;
    private ExUITab mAdvice;

    private ExUITab mCurrent;

    private UIInput mQuestionName;
    private UIInput mQuestionText;

    private ExUIRichLabel mNameLable;
    private ExUIRichLabel mTextLable;

    private ExUITab mPushTab;
    private ExUITab mCheckTab;

    private ExUIListViewTest mQuestionList;

    private UILabel mCountLabel;

    private ExUITab curTab;

    private void Awake()
    {
        // Every later lookup hangs off this node; if it is missing Awake stops with all fields
        // left null, which is why every handler null-checks before use.
        mWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (mWindow == null)
        {
            return;
        }

        mPush = ObjectCommon.GetChild(mWindow, "question");
        mCheck = ObjectCommon.GetChild(mWindow, "inquries");

        mQuestionName = ObjectCommon.GetChildComponent<UIInput>(mWindow, "question/Input1/ss1");
        mQuestionText = ObjectCommon.GetChildComponent<UIInput>(mWindow, "question/Input2/ss1");

        // Local label that replaces the text input's own label below, so the typed body shows in
        // the rl1 widget.
        UILabel mQuestionTextLabel = ObjectCommon.GetChildUILabel(mWindow, "question/Input2/rl1");
        mCountLabel = ObjectCommon.GetChildUILabel(mCheck, "l5");
        if (mCountLabel != null)
        {
            // Starts the reply counter at zero out of the configured cap, e.g. 0/5 when the cap is
            // 5.
            mCountLabel.text = "0/" + Setting.GMREPLYCOUNT;
        }

        // Keeps the title input to a single line.
        if (mQuestionName != null && mQuestionName.label != null)
            mQuestionName.label.maxLineCount = 1;

        if (mQuestionText != null)
        {
            mQuestionText.enabled = true;
            if (mQuestionTextLabel != null)
                mQuestionText.label = mQuestionTextLabel;
        }

        mNameLable = ObjectCommon.GetChildRichLabel(mCheck, "rl1");
        mTextLable = ObjectCommon.GetChildRichLabel(mCheck, "rl2");

        mQuestionList = ObjectCommon.GetChildExUIListViewTest(mCheck, "sv/ExUIGrid/ExUIDragPanelContents/lv1");

        // Page tabs: t_tijiao shows the submit page and t_chakan shows the list page; the submit
        // page starts pressed.
        mPushTab = ObjectCommon.GetChildExUITab(mWindow, "lv1/t_tijiao");
        mCheckTab = ObjectCommon.GetChildExUITab(mWindow, "lv1/t_chakan");

        // Category tabs on the submit page; their pressed state, not their click handlers, decides
        // the category at submit time (see getCurrentTab).
        mBUG = ObjectCommon.GetChildExUITab(mPush, "b1");
        mUpdate = ObjectCommon.GetChildExUITab(mPush, "b4");
        mMoney = ObjectCommon.GetChildExUITab(mPush, "b3");
        mAdvice = ObjectCommon.GetChildExUITab(mPush, "b5");
        if (mBUG != null)
        {
            mBUG.OnClickHandler = OnBugTabClick;
        }
        if (mUpdate != null)
        {
            mUpdate.OnClickHandler = OnUpdateTabClick;
        }
        if (mMoney != null)
        {
            mMoney.OnClickHandler = OnMoneyTabClick;
        }
        if (mAdvice != null)
        {
            mAdvice.OnClickHandler = OnAdviceTabClick;
        }
        if (mPushTab != null)
        {
            mPushTab.pressed = true;
            mPushTab.OnClickHandler = OnPushTabClick;
        }
        if (mCheckTab != null)
        {
            mCheckTab.pressed = false;
            mCheckTab.OnClickHandler = OnCheckTabClick;
        }
        mPushButton = ObjectCommon.GetChildUIButton(mPush, "b2");
        if (mPushButton != null)
        {
            EventDelegate.Set(mPushButton.onClick, OnPushClick);
        }
        mQuit = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (mQuit != null)
        {
            EventDelegate.Set(mQuit.onClick, OnCloseClick);
        }

        // Static delegate shared by all UIQuestion rows; it outlives this panel, so OnRemove must
        // remove the handler again.
        UIQuestion.onChangeDelegate += OnFlushQuestion;

        // Caches player identity and hashes in the manager; CreateQueryUrl and CreateListUrl read
        // them later, so this must run before any request.
        T3GMManager.GetInstance().InitInfo();
    }

    #region 页面打开关闭

    /// <summary>
    /// Every show resets to the submit page with the bug category pressed, whatever page was open
    /// last.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (mPush != null)
        {
            mPush.SetActive(true);
        }
        if (mCheck != null)
        {
            mCheck.SetActive(false);
        }

        if (mPushTab != null)
        {
            mPushTab.pressed = true;
        }

        if (mBUG != null)
        {
            mBUG.pressed = true;
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        UIQuestion.onChangeDelegate -= OnFlushQuestion;
    }

    #endregion
    void OnCheckTabClick(ExUIWidget sender)
    {
        if (mPush != null)
        {
            mPush.SetActive(false);
        }
        if (mCheck != null)
        {
            mCheck.SetActive(true);
        }

        // Empties the list before the request so stale rows do not linger while the reply is
        // pending; OnListResult clears it again before filling.
        if (mQuestionList != null)
        {
            mQuestionList.Clear();
        }

        string url = T3GMManager.GetInstance().CreateListUrl();
        GetListRequire(url);
    }

    void OnCloseClick()
    {
        // Hides the window by its registered name and drops the list rows; opening the list page
        // again refetches them.
        GameUIManager.instance.ShowWindow("gm_panel", false);

        if (mQuestionList != null)
        {
            mQuestionList.Clear();
        }
    }

    /// <summary>
    /// Returns to the submit page and blanks the reply labels so a previously viewed answer is not
    /// left showing.
    /// </summary>
    void OnPushTabClick(ExUIWidget sender)
    {
        if (mPush != null)
        {
            mPush.SetActive(true);
        }
        if (mCheck != null)
        {
            mCheck.SetActive(false);
        }
        if (mNameLable != null)
        {
            mNameLable.text = string.Empty;
        }
        if (mTextLable != null)
        {
            mTextLable.text = string.Empty;
        }
    }

    /// <summary>
    /// Validates and sends one question. Checks run in order: title over 50 characters, body over
    /// 180, then category, title or body empty; the first failure shows its message and stops.
    /// </summary>
    void OnPushClick()
    {
        if (mQuestionName == null || mQuestionText == null)
        {
            return;
        }

        string FlushName = mQuestionName.value;
        string FlushText = mQuestionText.value;

        string FlushType = getCurrentTab();

        if (FlushName != null && FlushName.Length > 50)
        {
            MessageCodeMgr.GetInstance().ShowMessage("GMNAMEERR");
            return;
        }
        if (FlushText != null && FlushText.Length > 180)
        {
            MessageCodeMgr.GetInstance().ShowMessage("GMTEXTERR");
            return;
        }

        if (FlushType == string.Empty || FlushName == string.Empty || FlushText == string.Empty)
        {
            MessageCodeMgr.GetInstance().ShowMessage("GMBUGPUSHERR");
            return;
        }
        
        // Title and body travel as one text field joined by eight dashes, e.g. "Lag" and "Freezes"
        // become "Lag--------Freezes"; the limits apply before joining, so the sent text can reach
        // 50 + 8 + 180 = 238 characters.
        FlushText = FlushName + "--------" + FlushText;

        // The manager must receive type and text before CreateQueryUrl, which reads both from its
        // fields.
        T3GMManager.GetInstance().setQuestionType(FlushType);
        // Filter words are stored one per CRLF-separated line with blank lines dropped; each word
        // found anywhere in the combined text is replaced by the chat replacement string, one word
        // at a time in list order.
        string[] mInvalidWordsList = ChatManager.GetInstance().mInvalidWords.Trim().Split(new string[1] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        if (mInvalidWordsList != null)
        {
            for (uint wordIndex = 0; wordIndex < mInvalidWordsList.Length; wordIndex++)
            {
                if (FlushText != null && FlushText.Contains(mInvalidWordsList[wordIndex]))
                {
                    FlushText = FlushText.Replace(mInvalidWordsList[wordIndex], ChatManager.GetInstance().replaceStr);
                }
            }
        }
        T3GMManager.GetInstance().setQuestionText(FlushText);

        string url = T3GMManager.GetInstance().CreateQueryUrl();
        // The reply arrives later in OnPushResult, so the inputs are cleared only there, and only
        // on success.
        SendRequire(url);

        if (mNameLable != null)
        {
            mNameLable.text = string.Empty;
        }
        if (mTextLable != null)
        {
            mTextLable.text = string.Empty;
        }
    }
    #region 网页回调
    public void SendRequire(string url)
    {
        // Uses the configured HTTP check timeout when network settings exist, else 10 000 ms;
        // OnPushResult receives the reply.
        int queryTimeOut = Setting.NetConfig != null ? Setting.NetConfig.HttpCheckTimeout : RequestOutTime;
        HttpAccessorManager.GetInstance().StartRequestGet(url, OnPushResult, queryTimeOut);
    }

    /// <summary>
    /// A null response is ignored silently; a reply without "result" anywhere in it is reported as
    /// a timeout.
    /// </summary>
    public void OnPushResult(string response)
    {
        if (response == null)
        {
            return;
        }
        if (!response.Contains("result"))
        {
            MessageCodeMgr.GetInstance().ShowMessage("GMTIMEOUTERR");
            return;
        }
        // Takes the text after the last colon and drops its final character, e.g. a reply ending
        // in ":1}" yields "1"; with no colon the whole reply is the last piece.
        string[] mFind = response.Split(new char[] { ':' });

        if (mFind == null)
        {
            return;
        }

        string Result = mFind[mFind.Length - 1];

        string realResult = string.Empty;

        if (Result != null)
        {
            realResult = Result.Substring(0, Result.Length - 1);
        }

        try
        {
            // A positive number means success: the inputs are cleared and the success message
            // shown. Zero, a negative number, or text that fails to convert (logged) all fall
            // through to the too-frequent message below.
            if (System.Convert.ToInt32(realResult) > 0)
            {

                clearQuestion();
                if (curTab != null)
                {
                    curTab = getCurrentClick();
                    if (curTab != null)
                    {
                        curTab.pressed = false;
                    }
                }
                MessageCodeMgr.GetInstance().ShowMessage("GMPUSHSUCCESS");
                return;

            }
        }
        catch (System.Exception ex) { Common.DebugLog.LogException(ex.Message.ToString()); }
        MessageCodeMgr.GetInstance().ShowMessage("GM_TOO_FREQUENCLY");
    }

    /// <summary>
    /// Same timeout rule as SendRequire, with OnListResult receiving the reply.
    /// </summary>
    public void GetListRequire(string url)
    {
        int queryTimeOut = Setting.NetConfig != null ? Setting.NetConfig.HttpCheckTimeout : RequestOutTime;
        HttpAccessorManager.GetInstance().StartRequestGet(url, OnListResult, queryTimeOut);
    }

    public void OnListResult(string response)
    {
        if (response == null)
        {
            Debug.Log("response == null");
            return;
        }

        if (mQuestionList == null)
        {
            Debug.Log("mQuestionList == null");
            return;
        }

        // All three markers must appear before parsing is tried; otherwise the reply is reported
        // like a timeout.
        if (!response.Contains("ixlelia") || !response.Contains("result") || !response.Contains("cookie"))
        {
            MessageCodeMgr.GetInstance().ShowMessage("GMTIMEOUTERR");
            return;
        }

        try
        {
            // Reads the XML reply into an ixlelia object; any exception here or while filling rows
            // is caught below and shown as a result error.
            ixlelia mAnswer = GenericXmlSerializer.ReadFromXmlString<ixlelia>(response);

            if (mAnswer == null)
            {
                return;
            }

            // A result of zero or less means the server refused the query, and the list stays
            // empty.
            if (mAnswer.result <= 0)
            {
                MessageCodeMgr.GetInstance().ShowMessage("GMRESULTERR");
                return;
            }
            mQuestionList.Clear();
            if (mAnswer.questions != null)
            {
                // Rows are capped at GMREPLYCOUNT: with a cap of 5 and 8 questions the label reads
                // 5/5 and only the first five are added; with 3 questions it reads 3/5. Exactly 5
                // takes the else branch with the same outcome.
                if (mAnswer.questions.Count > Setting.GMREPLYCOUNT)
                {
                    if (mCountLabel != null)
                    {
                        mCountLabel.text = Setting.GMREPLYCOUNT + "/" + Setting.GMREPLYCOUNT;
                    }
                    for (int index = 0; index < Setting.GMREPLYCOUNT; index++)
                    {
                        UIQuestion question = mQuestionList.AddElmToList<UIQuestion>();
                        if (question != null)
                        {
                            // setData ignores entries whose askTime is null or under two
                            // characters, so such a row stays blank.
                            question.setData(mAnswer.questions[index]);
                        }
                    }
                }
                else
                {
                    if (mCountLabel != null)
                    {
                        mCountLabel.text = mAnswer.questions.Count + "/" + Setting.GMREPLYCOUNT;
                    }
                    for (int index = 0; index < mAnswer.questions.Count; index++)
                    {
                        UIQuestion question = mQuestionList.AddElmToList<UIQuestion>();
                        if (question != null)
                        {
                            question.setData(mAnswer.questions[index]);
                        }
                    }
                }
            }
        }
        catch
        {
            MessageCodeMgr.GetInstance().ShowMessage("GMRESULTERR");
        }
    }

    #endregion

    #region 反馈方法

    /// <summary>
    /// Receives the ask-time-plus-question string and the reply string from a clicked UIQuestion
    /// row.
    /// </summary>
    public void OnFlushQuestion(string name, string text)
    {
        if (mNameLable != null)
        {
            mNameLable.text = name;
        }
        if (mTextLable != null)
        {
            mTextLable.text = text;
        }
    }
    #endregion

    #region 获取当前页面
    /// <summary>
    /// Returns the localized name of the first pressed category in the fixed order bug, update,
    /// money, advice; empty when none is pressed, which makes OnPushClick reject the submit.
    /// </summary>
    public string getCurrentTab()
    {
        if (mBUG != null && mBUG.pressed)
        {
            return StringManagerParser.instance().GetStaticStringVal("GMBUG");
        }

        if (mUpdate != null && mUpdate.pressed)
        {
            return StringManagerParser.instance().GetStaticStringVal("GMUPDATE");
        }

        if (mMoney != null && mMoney.pressed)
        {
            return StringManagerParser.instance().GetStaticStringVal("GMMONEY");
        }

        if (mAdvice != null && mAdvice.pressed)
        {
            return StringManagerParser.instance().GetStaticStringVal("GMADVICE");
        }
        return string.Empty;
    }

    /// <summary>
    /// Same order as getCurrentTab, but returns the tab itself, or null when none is pressed.
    /// </summary>
    public ExUITab getCurrentClick()
    {
        if (mBUG != null && mBUG.pressed)
        {
            return mBUG;
        }

        if (mUpdate != null && mUpdate.pressed)
        {
            return mUpdate;
        }

        if (mMoney != null && mMoney.pressed)
        {
            return mMoney;
        }

        if (mAdvice != null && mAdvice.pressed)
        {
            return mAdvice;
        }
        return null;
    }

    /// <summary>
    /// Blanks both inputs after a successful submit.
    /// </summary>
    public void clearQuestion()
    {
        if (mQuestionName != null)
        {
            mQuestionName.text = string.Empty;
        }
        if (mQuestionText != null)
        {
            mQuestionText.text = string.Empty;
        }
    }

    #endregion


    /// <summary>
    /// Does nothing; the tab's own pressed state is what getCurrentTab reads at submit time.
    /// </summary>
    public void OnBugTabClick(ExUIWidget sender)
    {

    }

    public void OnUpdateTabClick(ExUIWidget sender)
    {

    }

    public void OnMoneyTabClick(ExUIWidget sender)
    {

    }

    public void OnAdviceTabClick(ExUIWidget sender)
    {

    }
}
