/*
 * Keeps marquee notice texts in a first-in, first-out queue and opens the marquee window when a
 * notice arrives while the panel is missing or hidden. The panel then takes notices one at a time
 * until PopNextNotice returns null.
 */
using T3GameClient;
using UnityEngine;

/// <summary>
/// 走马灯公告管理
/// </summary>
internal class AnnounceNoticeManagerEx : Singleton<AnnounceNoticeManagerEx>
{
    QuickList<string> mNoticeLine;
    public AnnounceNoticeManagerEx()
    {
        mNoticeLine = new QuickList<string>(20);
    }

    public void PushNotice(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        // The text is converted by PlatformManger before it is queued, so every later reader sees
        // the converted string.
        text = PlatformManger.TranslatePlatformText(text);
        mNoticeLine.Add(text);

        //does not exist or is hide now
        if (CAnnounceNoticePanelEx.Instance == null || !(CAnnounceNoticePanelEx.Instance.gameObject.activeSelf))
        {
            //show gm_information_panel
            GameUIManager.instance.ShowWindow("gm_information_panel");
        }
    }

    public string PopNextNotice()
    {
        int count = mNoticeLine.Count;
        if (count == 0)
        {
            return null;
        }
        string next = mNoticeLine[0];
        // Removing index 0 takes the oldest entry, so notices play in the order they were pushed.
        mNoticeLine.RemoveAt(0);
        return next;
    }

    public void Clear()
    {
        mNoticeLine.Clear();
    }
}
