/*
 * Info block used by the goods purchase dialog: SetData shows a current-status marker only for the
 * left block, plus a VIP level label and a content line.
 */
using UnityEngine;


public class VipGoodsBuyInfo : MonoBehaviour
{
    #region member
    private GameObject mCurrentStatus = null;
    private UILabel mVipLabel = null;
    private UILabel mContentLabel = null;
    #endregion

    #region unity function
    void Awake()
    {
        mContentLabel = ObjectCommon.GetChildUILabel(gameObject, "l2");
        mVipLabel = ObjectCommon.GetChildUILabel(gameObject, "l1");
        mCurrentStatus = ObjectCommon.GetChild(gameObject, "l0");
    }
    #endregion

    #region interface function

    /// <summary>
    /// Each child label is updated only if Awake found it, so a block missing a child still accepts
    /// data.
    /// </summary>
    public void SetData(bool isLeft, int vip, string content)
    {
        if(null != mCurrentStatus)
        {
            mCurrentStatus.SetActive(isLeft);
        }

        if(null != mVipLabel)
        {
            mVipLabel.text = "VIP" + vip.ToString();
        }

        if(null != mContentLabel)
        {
            mContentLabel.text = content;
        }
    }
    #endregion
}
