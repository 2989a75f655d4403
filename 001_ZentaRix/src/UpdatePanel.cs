/*
 * Update-log popup. Awake clears its rich label and, when ServiceManager gives an update-log URL,
 * starts an HTTP GET with the timeout constant and OnUpdateResponse as the callback. A non-empty
 * response goes through PlatformManger.TranslatePlatformText into the label; an empty response
 * leaves the label blank.
 */
using UnityEngine;
using T3GameClient;
using Common;

public class UpdatePanel : TempPanelBase
{
	public const int timeout = 30000;
    public ExUIRichLabel mUpdateText = null;

    void Awake()
    {
		GameObject dialog = gameObject;
		mUpdateText = ObjectCommon.GetChildRichLabel(dialog, "rl1");
		
        if (mUpdateText != null)
		{
			mUpdateText.text = string.Empty;
		}
		
		string strUrl = ServiceManager.GetInstance().GetNewUpdateLogURL();
		if(string.IsNullOrEmpty(strUrl))
		   return;
		
		HttpAccessorManager.GetInstance().StartRequestGet(strUrl, OnUpdateResponse, timeout, true, null);    
    }

    void OnUpdateResponse(string response)
    {
		if(string.IsNullOrEmpty(response))
		   return;  
		 
        if(mUpdateText != null)
        {
            mUpdateText.text = PlatformManger.TranslatePlatformText(response); 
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
