/*
 * Plain data for one guide step, filled by LitJson from public field names; mForce defaults to
 * true, strings to empty.
 */
using UnityEngine;

#region 引导数据

internal class GuideEventTemplate
{
    public string mId = string.Empty;
    public string mActionObj = string.Empty;
    public string mTargetObj = string.Empty;
    public string mContent = string.Empty;
    public bool mForce = true;
    public string mLinkEvent = string.Empty;
    public string mEffect = string.Empty;
}

#endregion
