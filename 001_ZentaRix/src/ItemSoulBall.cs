using UnityEngine;
using T3GameClient;

/// <summary>
/// One soul ball of the equipment upgrade panel, placed from the ball config: the ball object
/// (selected mark "ss1", unselected mark "ss0", hole label "l_lv", quality sprite "img", success
/// effect "effect1" and failure effect "effect2", as the soul-ball list row has them) and the
/// line that joins it to the previous ball. A click on the ball reports the ball's index.
/// </summary>
public class ItemSoulBall
{
    public delegate void OnBallClicked(int index);

    private GameObject mLine;
    private GameObject mBall;
    private int mIndex = -1;
    private OnBallClicked mOnClicked;

    private GameObject mSelectedObj;
    private GameObject mUnselectedObj;
    private UILabel mHoleLabel;
    private UISprite mHoleImg;
    private UIDynamicEffect mEffectSuccess;
    private UIDynamicEffect mEffectFail;

    public void Init(GameObject line, GameObject ball, int index, OnBallClicked onClicked)
    {
        mLine = line;
        mBall = ball;
        mIndex = index;
        mOnClicked = onClicked;
        if (mBall == null)
        {
            return;
        }
        UIButton button = mBall.GetComponent<UIButton>();
        if (button != null)
        {
            EventDelegate.Set(button.onClick, new EventDelegate.Callback(OnClick));
        }
        mSelectedObj = ObjectCommon.GetChild(mBall, "ss1", false);
        mUnselectedObj = ObjectCommon.GetChild(mBall, "ss0", false);
        mHoleLabel = ObjectCommon.GetChildUILabel(mBall, "l_lv");
        mHoleImg = ObjectCommon.GetChildUISprite(mBall, "img");
        mEffectSuccess = ObjectCommon.GetChildComponent<UIDynamicEffect>(mBall, "effect1");
        mEffectFail = ObjectCommon.GetChildComponent<UIDynamicEffect>(mBall, "effect2");
    }

    /// <summary>
    /// Shows the ball (and its line) for the server's ball info, or hides both when the equipment
    /// has no ball at this index.
    /// </summary>
    public void FlushBallUsingItemSoul(ZentaRix.PBMsgVitBall ballInfo, bool selected)
    {
        bool show = ballInfo != null;
        if (mBall != null)
        {
            mBall.SetActive(show);
        }
        if (mLine != null)
        {
            mLine.SetActive(show);
        }
        if (!show)
        {
            return;
        }
        if (mHoleLabel != null)
        {
            // Holes are shown one-based, as in the soul-ball list.
            mHoleLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Hole"), (mIndex + 1).ToString());
        }
        if (mHoleImg != null)
        {
            mHoleImg.spriteName = Singleton<CEquipOperateManager>.GetInstance().GetBallColor(ballInfo.quantity);
        }
        SetSelected(selected);
    }

    public void SetSelected(bool selected)
    {
        if (mSelectedObj != null)
        {
            mSelectedObj.SetActive(selected);
        }
        if (mUnselectedObj != null)
        {
            mUnselectedObj.SetActive(!selected);
        }
    }

    public void PlayEffect()
    {
        if (mEffectSuccess != null)
        {
            mEffectSuccess.OnPlay(-1);
        }
    }

    public void PlayLoseEffect()
    {
        if (mEffectFail != null)
        {
            mEffectFail.OnPlay(-1);
        }
    }

    /// <summary>
    /// Destroys the ball and line objects the panel cloned for it.
    /// </summary>
    public void Remove()
    {
        if (mBall != null)
        {
            Object.Destroy(mBall);
        }
        if (mLine != null)
        {
            Object.Destroy(mLine);
        }
        mBall = null;
        mLine = null;
        mOnClicked = null;
        mSelectedObj = null;
        mUnselectedObj = null;
        mHoleLabel = null;
        mHoleImg = null;
        mEffectSuccess = null;
        mEffectFail = null;
    }

    private void OnClick()
    {
        if (mOnClicked != null)
        {
            mOnClicked(mIndex);
        }
    }
}
