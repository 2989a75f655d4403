/*
 * Wires the help panel's question-mark and leave buttons, found under the default, pvp and
 * pethouse anchors, to two handlers. The question mark raises a GEShowWindow event asking for
 * "option_panel". The leave button opens a confirmation window whose text depends on whether the
 * current dungeon is of type Meet, and on confirmation LeaveDun asks the DungeonManager to leave.
 * Each button lookup is null-checked, so missing anchors are skipped.
 */
using System;
using UnityEngine;
public class UIHelpPanel : GameUIPanelBase
{
    GameObject mWindow;

    void Awake()
    {
        mWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window");

        // The same mBtn variable is reused for each lookup, and each assignment sets the button's
        // OnButtonClick, replacing any earlier handler.
        ExUIButton mBtn = ObjectCommon.GetChildExUIButton(mWindow, "it7/b1");
        if (null != mBtn)
        {
            mBtn.OnButtonClick = OnQuestionMarkButtonClick;
        }
        mBtn = ObjectCommon.GetChildExUIButton(mWindow, "it8/b1");
        if (null != mBtn)
        {
            mBtn.OnButtonClick = OnLeaveDunClick;
        }

        mBtn = ObjectCommon.GetChildExUIButton(gameObject, "Anchor_pvp/Window/it7/b1");
        if (null != mBtn)
        {
            mBtn.OnButtonClick = OnQuestionMarkButtonClick;
        }
        mBtn = ObjectCommon.GetChildExUIButton(gameObject, "Anchor_pvp/Window/it8/b1");
        if (null != mBtn)
        {
            mBtn.OnButtonClick = OnLeaveDunClick;
        }

        mBtn = ObjectCommon.GetChildExUIButton(gameObject, "Anchor_pethouse/Window/it7/b1");
        if (null != mBtn)
        {
            mBtn.OnButtonClick = OnQuestionMarkButtonClick;
        }
        mBtn = ObjectCommon.GetChildExUIButton(gameObject, "Anchor_pethouse/Window/it8/b1");
        if (null != mBtn)
        {
            mBtn.OnButtonClick = OnLeaveDunClick;
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        mWindow = null;
    }
    
    public override void OnShow(System.Object showParam = null)
    {
        
    }

    void OnDungeonRunChanged(ClientEvent eve)
    {

    }

    private void OnQuestionMarkButtonClick()
    {
        // SetID repeats the ID already given to AddEvent; the event is only filled in when
        // AddEvent returns non-null.
        ClientEvent eve = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShowWindow);
        if (null != eve)
        {
            eve.SetID(Common.GameEventID.GEShowWindow);
            eve.AddParameter("option_panel");
        }
    }

    private void OnLeaveDunClick()
    {
        // Only the confirmation text differs, Leave_Meet_Dungeon for Meet dungeons and
        // DungeonLeave otherwise; both pass LeaveDun as the confirm callback.
        if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetDunType() == Common.TDungeonType.Meet)
        {
            T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Leave_Meet_Dungeon"),
            LeaveDun);
        }
        else
        {
            T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("DungeonLeave"),
            LeaveDun);
        }
    }

    private void LeaveDun()
    {
        // LeaveDungeon is called once the leave is confirmed, for the Meet type and for other
        // dungeon types.
        if (T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().GetDunType() == Common.TDungeonType.Meet)
        {
            T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().LeaveDungeon();
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().LeaveDungeon();
        }
    }
}
