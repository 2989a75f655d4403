/*
 * Shows one earlier question as a list row labelled with its ask time. Clicking a row unpresses
 * the previously selected row, tracked in a static field shared by all rows. It then raises the
 * static onChangeDelegate with the ask time plus question, and with the reply time plus reply, or
 * a no-reply text when the reply is empty.
 */
using Common;
using T3GameClient;
using UnityEngine;

/// <summary>
/// 问题里面的项
/// </summary>
internal class UIQuestion : EXUIListItemTest
{
    public delegate void OnChange(string name, string text);

    private ExUITab mQuestionItem;
    private UILabel textLable;

    private static ExUITab mCurrentSelectdTab; //记录最后一次选择的页签（页签值为true表示被选中）
    public static OnChange onChangeDelegate;
    private ixlelia.question mAnswer = null;

    public UIQuestion()
    {

    }

    public override void Release()
    {
        mQuestionItem = null;
        if (textLable != null)
        {
            textLable.text = string.Empty;
        }
        textLable = null;
        mAnswer = null;
        // The delegate is static, so releasing any row clears it for every row and every
        // subscriber.
        onChangeDelegate = null;
        base.Release();
    }

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        mQuestionItem = ObjectCommon.GetChildExUITab(obj, "b1");
        if (mQuestionItem != null)
        {
            mQuestionItem.OnClickHandler = OnTabClicked;
        }
        textLable = ObjectCommon.GetChildUILabel(obj, "l1");
    }

    public void setData(ixlelia.question answer)
    {
        // Entries whose askTime is null or under two characters are ignored, and the row keeps its
        // earlier data.
        if (answer == null || answer.askTime == null || answer.askTime.Length < 2)
            return;

        if (mQuestionItem != null)
        {
            mQuestionItem.pressed = false;
        }

        mAnswer = answer;

        if (textLable != null)
        {
            textLable.text = answer.askTime;
        }
    }
    public void OnTabClicked(ExUIWidget sender)
    {
        if (mCurrentSelectdTab != null && mCurrentSelectdTab.pressed)
        {
            mCurrentSelectdTab.pressed = false;
        }
        mCurrentSelectdTab = mQuestionItem;

        if (onChangeDelegate != null)
        {
            // Same check as setData, plus a required questionText; a row without data returns here
            // even though it has already become the selected row.
            if (mAnswer == null || mAnswer.askTime == null || mAnswer.askTime.Length < 2 || mAnswer.questionText == null)
                return;

            string name = mAnswer.askTime + "\n" + mAnswer.questionText;

            string text = string.Empty;

            // An empty reply shows the localized GMNOREPLY text instead.
            if (mAnswer.answerText != string.Empty)
            {
                text = mAnswer.answerTime + "\n" + mAnswer.answerText;
            }
            else
            {
                text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GMNOREPLY");
            }
            onChangeDelegate(name, text);
        }

    }
}
