/*
 * A list row that shows one PetManager.EventInfo from mEventTempList as a button. OnInitItem picks
 * the entry by mIndex, sets the label text, enables the button from mIsOpen and stores the entry's
 * mBtnEvent string. When clicked, OnClickBtn parses that string into a client event id followed by
 * parameters and raises the event through ClientEventManager.
 */
using UnityEngine;
using System;
using T3GameClient;
using BellaZo;

internal class CPetGetPath : UIListItem
{
    UIButton mBtn = null;  // 按钮
    UILabel mBtnLabel = null;  //按钮名字
    PetManager.EventInfo eventInfo = null;
    /// <summary>
    /// Holds the last non-empty mBtnEvent; an entry with an empty mBtnEvent leaves the earlier
    /// string in place.
    /// </summary>
    string mPathStr = string.Empty;

    private void Awake()
    {
        mBtn = gameObject.GetComponent<UIButton>();

        if (null != mBtn)
            EventDelegate.Set(mBtn.onClick, new EventDelegate.Callback(OnClickBtn));

        mBtnLabel = ObjectCommon.GetChildUILabel(gameObject, "name");
    }

    void OnDestroy()
    {
        mBtn = null;
        mBtnLabel = null;
        eventInfo = null;
    }

    void OnClickBtn()
    {
        if (string.IsNullOrEmpty(mPathStr))
            return;

        // The string is colon-separated, with the event id first and the parameters after it. For
        // example, "12:abc.creature:5" raises event 12 with the NPC alias for abc.creature and
        // then "5".
        string[] lpString = mPathStr.Split(':');

        if (lpString == null || lpString.Length < 1 || string.IsNullOrEmpty(lpString[0]))
            return;

        int lTouDispearTime = 0;
        // If the first field is not an integer, no event is raised.
        if (!int.TryParse(lpString[0], out lTouDispearTime))
            return;

        ClientEvent lcEvent = Singleton<ClientEventManager>.GetInstance().AddEvent((Common.GameEventID)lTouDispearTime);

        if (lcEvent != null)
        {
            for (int i = 1; i < lpString.Length; ++i)
            {
                // A field containing ".creature" is replaced by its NPC alias ID. If no NpcSheet
                // matches, the raw text is passed on unchanged.
                if (lpString[i].Contains(".creature"))
                {
                    NpcSheet mSheet = Singleton<SheetManager>.GetInstance().GetNpcSheet(lpString[i]);
                    if (mSheet != null && mSheet.sheetID != null)
                    {
                        uint ID = Singleton<NPCManager>.GetInstance().GetNPCAliasBySheetId(mSheet.sheetID.ID);
                        lpString[i] = ID.ToString();
                    }
                }
                lcEvent.AddParameter(lpString[i]);
            }
        }

    }

    public override void OnInitItem()
    {
        if (Singleton<PetManager>.GetInstance().mEventTempList == null)
            return;

        // If the index is out of range, eventInfo keeps its previous value, so the row can show an
        // earlier entry.
        if (mIndex > -1 && mIndex < Singleton<PetManager>.GetInstance().mEventTempList.Count)
        {
            if (Singleton<PetManager>.GetInstance().mEventTempList[mIndex] == null)
                return;
            eventInfo = Singleton<PetManager>.GetInstance().mEventTempList[mIndex];
        }

        if (eventInfo == null)
            return;

        if (mBtnLabel != null)
        {
            mBtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(eventInfo.mBtnName);
        }

        // A value above zero enables the button and zero or below disables it, but mPathStr is
        // still stored below.
        if (eventInfo.mIsOpen > 0)
        {
            if (mBtn != null)
                mBtn.enabled = true;
        }
        else
        {
            if (mBtn != null)
                mBtn.enabled = false;
        }

        if (!string.IsNullOrEmpty(eventInfo.mBtnEvent))
        {
            mPathStr = eventInfo.mBtnEvent;
        }
    }
}
