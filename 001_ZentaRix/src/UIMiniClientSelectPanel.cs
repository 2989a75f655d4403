/*
 * Panel that shows how much of the mini client has been downloaded and lets the user choose
 * background, Wi-Fi-only background or forced updating. Each choice calls MiniClientControl and
 * hides this panel by name. Sizes that are zero or inconsistent skip the choice and start a forced
 * update at once.
 */
using UnityEngine;
using Common;

public class UIMiniClientSelectPanel : GameUIPanelBase
{
    public UIProgressBar mDownPBar;
    public UILabel mDownInfoLabel;

    protected bool mUpdateDepth = false;

    public override void OnShow(object showParam = null)
    {
        ShowMiniUpdateInfo();
    }

    public override void OnRemove()
    {

    }

    public override void OnClose()
    {

    }

    protected void ShowMiniUpdateInfo()
    {
        ulong total = MiniClientControl.GetInstance().totalSize;
        ulong needDown = MiniClientControl.GetInstance().needDownSize;
        // needDown > total is rejected so the unsigned subtraction below cannot wrap around.
        if(total == 0 || needDown == 0 || needDown > total)
        {
            OnForceUpdateClick();
            return;
        }

        float currentSize = total - needDown;
        float progress = currentSize / total;

        if (mDownPBar != null)
            mDownPBar.value = progress;
        if (mDownInfoLabel != null)
            mDownInfoLabel.text = string.Format("{0}/{1}", 
                ClientCommon.ConvertByteSize2String((ulong)currentSize),
                ClientCommon.ConvertByteSize2String(total));
    }

    protected void OnBackgroundUpdateClick()
    {
        MiniClientControl.GetInstance().SpringBackgroundUpdate();
        GameUIManager.instance.ShowWindow(name, false);
    }

    protected void OnBackgroundUpdateOnlyWifiClick()
    {
        MiniClientControl.GetInstance().SpringBackgroundUpdateOnlyWifi();
        GameUIManager.instance.ShowWindow(name, false);
    }
    
    protected void OnForceUpdateClick()
    {
        MiniClientControl.GetInstance().ForceUpdate();
        GameUIManager.instance.ShowWindow(name, false);
    }

    /// <summary>
    /// On the first frame after the panel becomes active, its UIPanel depth is set to 1000. Later
    /// frames do nothing.
    /// </summary>
    void Update()
    {
        if (!mUpdateDepth)
        {
            mUpdateDepth = true;
            UIPanel panel = gameObject.GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.depth = 1000;
            }
        }
    }
}
