/*
 * VIP notice popup built like the update-log panel. Awake clears its rich label and, when
 * ServiceManager gives a VIP notice URL, requests it by HTTP GET with OnVipNoticeResponse as the
 * callback.
 */
using UnityEngine;
using System;
using T3GameClient;
using Common;

public class VipNoticePanel : TempPanelBase
{
	public const int timeout = 30000;
    public ExUIRichLabel mVipNoticeText = null;

    void Awake()
    {
		GameObject dialog = gameObject;
		mVipNoticeText = ObjectCommon.GetChildRichLabel(dialog, "rl1");
		
        if (mVipNoticeText != null)
		{
			mVipNoticeText.text = string.Empty;
		}

        string strUrl = ServiceManager.GetInstance().GetNewVipNoticeURL();
        if (string.IsNullOrEmpty(strUrl))
		   return;
		
		HttpAccessorManager.GetInstance().StartRequestGet(strUrl, OnVipNoticeResponse, timeout, true, null);    
    }

    void OnVipNoticeResponse(string response)
    {
        if (string.IsNullOrEmpty(response))
        {
            if (mVipNoticeText != null)
            {
                mVipNoticeText.text = string.Empty;
            }

            return;
        }

        // A response that contains the localized login_error_code string is not shown; the label
        // is blanked, as for an empty response.
        if(response.Contains(GalsaTix.StringManagerParser.instance().GetStaticStringVal("login_error_code")))
        {
            if (mVipNoticeText != null)
            {
                mVipNoticeText.text = string.Empty;
            }

            return;
        }

        if(mVipNoticeText != null)
        {
            // Only a response that passes both checks is translated by
            // PlatformManger.TranslatePlatformText and shown.
            mVipNoticeText.text = PlatformManger.TranslatePlatformText(response); 
        }
    }

    public override  void OnShow(object showParam = null)
    {
    }

	public  override void OnClose()
	{
	}
	
	public override void OnRemove()
	{
	}
} 
