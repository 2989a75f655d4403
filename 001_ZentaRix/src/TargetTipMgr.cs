/*
 * Holds the text and callback for the target tip panel. ShowTargetTipWindow stores both before
 * opening the window, so the panel's OnShow reads WarningStr. Hiding clears them first.
 */
using UnityEngine;

public class TargetTipMgr : T3GameClient.Singleton<TargetTipMgr>
{
    protected string mWarningStr;

    public string WarningStr{
        get
        {
            return mWarningStr;
        }
        set
        {
            mWarningStr = value;
        }
    }

    public void Clear()
    {
        OnClosed = null;
        mWarningStr = string.Empty;
    }

    public void ShowTargetTipWindow(string warningWords, Common.VoidDelegate onCanceled)
    {
        OnClosed = onCanceled;
        mWarningStr = warningWords;
        GameUIManager.instance.ShowWindow("target_tip_panel", true, null, null);
    }

    public void HideTargetTipWindow()
    {
        Clear();
        GameUIManager.instance.CloseWindow("target_tip_panel");
    }

    public Common.VoidDelegate OnClosed = null;
}
