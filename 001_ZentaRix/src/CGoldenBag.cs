/*
 * Shows the golden bag count and sends the bag-use request for the stored slot. OnShow subscribes
 * to the refresh event before sending the query, so the answer is not missed, then fills the label
 * at once from GoldenBagManager's current value. The mEveListen flag keeps the handler registered
 * at most once across show, close and remove.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using LorvoNor;

/// <summary>
/// Golden bag panel (goldbag_panel), opened by using a golden bag item; the item's bag slot comes
/// as the first show parameter. It asks how many bags were opened today, shows the count when
/// GEFlushGoldenBag tells it has come, and opens the bag in that slot.
/// </summary>
public class CGoldenBag : GameUIPanelBase
{
    private UILabel m_TimesLabel;
    /// <summary>
    /// Stays -1 until a show parameter is parsed; a show without one keeps the slot of the previous
    /// show.
    /// </summary>
    private int m_Slot = -1;
    private bool mEveListen = false;

    void Awake()
    {
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (window == null)
        {
            return;
        }
        UIButton openBtn = ObjectCommon.GetChildUIButton(window, "Btn1");
        if (openBtn != null)
        {
            EventDelegate.Set(openBtn.onClick, OnClickOpen);
        }
        m_TimesLabel = ObjectCommon.GetChildUILabel(window, "times");
    }

    public override void OnShow(object showParam = null)
    {
        List<string> paramList = showParam as List<string>;
        if (paramList != null && paramList.Count > 0)
        {
            // TryParse writes 0 when the text is not a number, so "x" gives slot 0, which
            // OnClickOpen accepts.
            int.TryParse(paramList[0], out m_Slot);
        }
        SetEventListen(true);
        MsgGoldenBag.AskOpenGoldenBagTimes();
        // FlushTimes ignores its event argument, so null is fine here.
        FlushTimes(null);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        SetEventListen(false);
        m_TimesLabel = null;
    }

    void SetEventListen(bool bListen)
    {
        // Skipping a repeated state means OnClose followed by OnRemove removes the handler only
        // once.
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEFlushGoldenBag, FlushTimes);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEFlushGoldenBag, FlushTimes);
        }
        mEveListen = bListen;
    }

    void FlushTimes(ClientEvent eve)
    {
        if (m_TimesLabel != null)
        {
            m_TimesLabel.text = GoldenBagManager.GetInstance().GetGoldenBagUseTimes().ToString();
        }
    }

    void OnClickOpen()
    {
        // A negative slot sends nothing.
        if (m_Slot < 0)
        {
            return;
        }
        MsgGoldenBag.GoldenBagUseRequest(m_Slot);
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("goldbag_panel");
    }
}
