/*
 * Drives the equipment-dungeon panel: it lists up to three difficulty entries read from a
 * shared-time sheet, shows each entry's reward items, and shows the remaining-entry time. It also
 * handles matchmaking, direct entry and buying extra entries. Awake binds the child widgets once.
 * OnShow starts listening for events, loads the list named by its first parameter and selects
 * entry m_InitBtnIndex. Choosing a difficulty sets m_CurDungeonSheet, which the match, enter and
 * label-refresh handlers all read. Event handlers update the spend price, the time label and the
 * match-button text until OnRemove stops listening.
 */
using System.Collections.Generic;
using UnityEngine;
using BellaZo;
using T3GameClient;

public class CEquipDungeonPanel : GameUIPanelBase
{
    private const int c_drop_max_item = 5;//掉落物品最多显示个数
    /// <summary>
    /// Dungeon sheets in the same order they were read from the shared list. A difficulty button
    /// index is used directly as an index into this list.
    /// </summary>
    private List<DungeonSheet> m_DungeonSheetList;
    /// <summary>
    /// Entry chosen last by RefreshDungeonDorpList. Stays null until a valid entry is selected, and
    /// every handler that uses it checks for that null first.
    /// </summary>
    private DungeonSheet m_CurDungeonSheet;

    private UILabel m_TitleLabel;
    private UILabel m_DungeonDesLabel;
    private UILabel m_TimeLabel;
    private UILabel m_QuickTeamLabel;

    /// <summary>
    /// Records whether the three client-event handlers are registered, so SetEventListen never adds
    /// or removes them twice.
    /// </summary>
    private bool m_EveListen;
    /// <summary>
    /// Price read from parameter 0 of the dungeon-time-change event and handed to BuyTimeBtn's
    /// purchase request.
    /// </summary>
    private int m_CurSpendPrice;
    /// <summary>
    /// Sheet ID of the shared list, not of one difficulty. The time counter, the time request and
    /// the buy-times call are all keyed on it.
    /// </summary>
    private uint m_TotalDungeonSheetId;
    private UIGameItemEx2[] m_DropItemArray = new UIGameItemEx2[c_drop_max_item];
    private GameObject[] m_BtnEffectGo = new GameObject[3];

    private UIButton[] m_DifBtns = new UIButton[3];
    private UILabel[] m_DifLabels = new UILabel[3];
    /// <summary>
    /// Never assigned in this class, so it keeps its default of 0 and OnShow always starts on the
    /// first difficulty.
    /// </summary>
    private int m_InitBtnIndex;

    /// <summary>
    /// Binds every widget under "Anchor/Window". If that child is missing, no handlers are bound
    /// and all cached references stay null. Each step checks for null, so a prefab lacking any one
    /// child still sets up the rest.
    /// </summary>
    void Awake()
    {
        GameObject widget = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (widget == null) return;

        UIButton closedButton = ObjectCommon.GetChildUIButton(widget, "Btn0");
        if (closedButton != null)
            EventDelegate.Set(closedButton.onClick, OnClickCloseBtn);

        m_TitleLabel = ObjectCommon.GetChildUILabel(widget, "Title1");
        if (m_TitleLabel != null)
            m_TitleLabel.text = string.Empty;

        UIButton battleAtOnceButton = ObjectCommon.GetChildUIButton(widget, "Btn2");
        if (battleAtOnceButton != null)
            EventDelegate.Set(battleAtOnceButton.onClick, ClickBattleAtOnceBtn);

        GameObject difgroup = ObjectCommon.GetChild(widget, "Difficulty");
        if (difgroup != null)
        {
            m_DifBtns[0] = ObjectCommon.GetChildUIButton(difgroup, "Btn1");
            if (m_DifBtns[0] != null)
            {
                // The difficulty index (0, 1, 2) is bound as the click argument, so one handler
                // serves all three buttons.
                EventDelegate.Set(m_DifBtns[0].onClick, OnClickDiffBtn, 0);
                m_DifLabels[0] = ObjectCommon.GetChildUILabel(m_DifBtns[0].gameObject, "Lv");
                m_BtnEffectGo[0] = ObjectCommon.GetChild(m_DifBtns[0].gameObject, "effect");
            }
            m_DifBtns[1] = ObjectCommon.GetChildUIButton(difgroup, "Btn2");
            if (m_DifBtns[1] != null)
            {
                EventDelegate.Set(m_DifBtns[1].onClick, OnClickDiffBtn, 1);
                m_DifLabels[1] = ObjectCommon.GetChildUILabel(m_DifBtns[1].gameObject, "Lv");
                m_BtnEffectGo[1] = ObjectCommon.GetChild(m_DifBtns[1].gameObject, "effect");
            }
            m_DifBtns[2] = ObjectCommon.GetChildUIButton(difgroup, "Btn3");
            if (m_DifBtns[2] != null)
            {
                EventDelegate.Set(m_DifBtns[2].onClick, OnClickDiffBtn, 2);
                m_DifLabels[2] = ObjectCommon.GetChildUILabel(m_DifBtns[2].gameObject, "Lv");
                if (m_DifLabels[2] != null)
                    m_DifLabels[2].text = string.Empty;
                m_BtnEffectGo[2] = ObjectCommon.GetChild(m_DifBtns[2].gameObject, "effect");
            }
        }

        GameObject itemgroup = ObjectCommon.GetChild(widget, "Awardgroup");
        if (itemgroup != null)
        {
            for (int i = 0; i < c_drop_max_item; ++i)
            {
                // Attaches the item component to children "it0" to "it4". A slot whose child is
                // missing stays null and is skipped in later loops.
                m_DropItemArray[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(itemgroup, string.Format("it{0}", i));
                if (m_DropItemArray[i] == null) continue;

                m_DropItemArray[i].SetOnClicked(OnClickItemBtn);
            }
        }

        m_DungeonDesLabel = ObjectCommon.GetChildUILabel(widget, "info/Label");
        if (m_DungeonDesLabel != null)
            m_DungeonDesLabel.text = string.Empty;

        UIButton quickTeamBtn = ObjectCommon.GetChildUIButton(widget, "Btn1");
        if (quickTeamBtn != null)
        {
            EventDelegate.Set(quickTeamBtn.onClick, ClickQuickTeamBtn);
            m_QuickTeamLabel = ObjectCommon.GetChildUILabel(quickTeamBtn.gameObject, "Label");
        }

        UIButton callFriendBtn = ObjectCommon.GetChildUIButton(widget, "Btn3");
        if (callFriendBtn != null)
            EventDelegate.Set(callFriendBtn.onClick, CallFirendBtn);

        GameObject timegroup = ObjectCommon.GetChild(widget, "Times");
        if (timegroup != null)
        {
            UIButton buyTimesBtn = ObjectCommon.GetChildUIButton(timegroup, "Btn4");
            if (buyTimesBtn != null)
                EventDelegate.Set(buyTimesBtn.onClick, BuyTimeBtn);

            m_TimeLabel = ObjectCommon.GetChildUILabel(timegroup, "Label");
            if (m_TimeLabel != null)
                m_TimeLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Registers listeners before sending the time request, so the time-change event is already
    /// being listened for when it arrives. With no parameter list, or an empty one, the previously
    /// loaded list is redisplayed.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);

        List<string> param = showParam as List<string>;
        if (param != null && param.Count >= 1)
        {
            string curDungeonMapSheetName = param[0];
            m_TotalDungeonSheetId = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetIDByName(curDungeonMapSheetName);
            LorvoNor.MsgDungeon.SendEquipDungeonTime(m_TotalDungeonSheetId);
            GetDungeonList(curDungeonMapSheetName);
        }

        RefreshDungeonDorpList(m_InitBtnIndex);
        ControlBtnEffectShow(m_InitBtnIndex);
    }

    /// <summary>
    /// Leaves listeners registered while the panel is closed. They are removed only in OnRemove.
    /// </summary>
    public override void OnClose()
    {
    }

    /// <summary>
    /// Clears each drop slot, then drops the cached references. Listeners are removed last.
    /// </summary>
    public override void OnRemove()
    {
        m_TitleLabel = null;
        if (m_DropItemArray != null)
        {
            for (int i = 0; i < c_drop_max_item; i++)
            {
                if (m_DropItemArray[i] == null) continue;
                m_DropItemArray[i].Clear();
            }
        }
        m_DropItemArray = null;
        m_DungeonDesLabel = null;
        m_TimeLabel = null;

        SetEventListen(false);
    }

    /// <summary>
    /// Guard for repeated calls: calling it twice with true registers only once, and calling it
    /// with false before any true does nothing.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == m_EveListen)
            return;

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEActiveDungeonTimeChange, OnActiveDungeonTimeChange);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEApplyTeamPvEOK, OnUpdateTeamBtnEvent);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshMacth, RefrsehBtnStatus);
            m_EveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEActiveDungeonTimeChange, OnActiveDungeonTimeChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEApplyTeamPvEOK, OnUpdateTeamBtnEvent);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshMacth, RefrsehBtnStatus);
            m_EveListen = false;
        }
    }

    #region [缓冲动画控制]
    /// <summary>
    /// If the entry at index needs a higher level than the player, all button effects are hidden
    /// (-1 matches no slot). Otherwise only the effect on button 0 is lit, whatever index was
    /// passed.
    /// </summary>
    private void ControlBtnEffectShow(int index)
    {
        if (m_DungeonSheetList == null ||
            index >= m_DungeonSheetList.Count ||
            m_DungeonSheetList[index] == null)
            return;

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (m_DungeonSheetList[index].LevelValue > user.GetLevelValue())
        {
            SetBtnEffect(-1);
        }
        else
        {
            SetBtnEffect(0);
        }
    }
    #endregion

    #region [初始化显示界面]
    /// <summary>
    /// Reloads the list and rebuilds m_DungeonSheetList. i keeps counting in the second loop, so
    /// buttons beyond the list length are hidden. Example: a list of 2 shows buttons 0 and 1 and
    /// hides button 2. Null entries and entries with empty names still advance i, but their button
    /// is neither shown nor hidden.
    /// </summary>
    private void GetDungeonList(string dgListSheetName)
    {
        if (string.IsNullOrEmpty(dgListSheetName)) return;
        BellaZo.DgShareTimeSheet dungeonShareSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDgShareTimeSheet(dgListSheetName);
        if (dungeonShareSheet == null || dungeonShareSheet.DungeonList == null) return;

        if (m_DungeonSheetList == null)
            m_DungeonSheetList = new List<DungeonSheet>();

        if (m_DungeonDesLabel != null)
            m_DungeonDesLabel.text = dungeonShareSheet.ListDesc;

        if (m_TitleLabel != null)
            m_TitleLabel.text = dungeonShareSheet.ListName;

        m_DungeonSheetList.Clear();
        int i = 0;

        for (; i < dungeonShareSheet.DungeonList.Length; ++i)
        {
            if (dungeonShareSheet.DungeonList[i] == null) continue;
            string dungeonSheetName = dungeonShareSheet.DungeonList[i].DungeonName;
            if (string.IsNullOrEmpty(dungeonSheetName)) continue;

            DungeonSheet curDungeonSheet = SheetManager.GetInstance().GetDungeonSheet(dungeonSheetName);
            // Called before the sheet is added, with the list position i used as the button slot.
            SetDungeonLevel(dungeonShareSheet.DungeonList[i].DungeonDiff, curDungeonSheet, i);
            m_DungeonSheetList.Add(curDungeonSheet);
            if (m_DifBtns != null && i < m_DifBtns.Length && m_DifBtns[i] != null)
            {
                m_DifBtns[i].gameObject.SetActive(true);
            }
        }

        if (m_DifBtns == null)
            return;

        for (; i < m_DifBtns.Length; i++)
        {
            if (i >= m_DifBtns.Length || m_DifBtns[i] == null)
                continue;
            m_DifBtns[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Enables a difficulty button only when the player's level is at least the sheet's LevelValue.
    /// The button's label shows that level through the "BuildLv" format string.
    /// </summary>
    private void SetDungeonLevel(uint dungeonDifficulty, DungeonSheet dungeonSheet, int index)
    {
        if (m_DungeonSheetList == null || m_DifBtns == null || index >= m_DifBtns.Length || 
            m_DifLabels == null || index >= m_DifLabels.Length)
            return;

        if (m_DifBtns[index] != null)
        {
            UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();

            if (dungeonSheet.LevelValue > user.GetLevelValue())
            {
                m_DifBtns[index].isEnabled = false;
            }
            else
            {
                m_DifBtns[index].isEnabled = true;
            }
        }

        if (m_DifLabels[index] != null)
            m_DifLabels[index].text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), dungeonSheet.LevelValue);
    }

    /// <summary>
    /// Selects entry index as m_CurDungeonSheet, then fills drop slots in reward order. Example: 3
    /// reward names fill slots 0 to 2, and the second loop starts at counter 3 and hides slots 3
    /// and 4. A slot with an empty name keeps whatever it showed before. Names past slot 4 are
    /// ignored.
    /// </summary>
    private void RefreshDungeonDorpList(int index)
    {
        if (m_DungeonSheetList == null ||
            index >= m_DungeonSheetList.Count || m_DungeonSheetList[index] == null)
            return;
        m_CurDungeonSheet = m_DungeonSheetList[index];

        List<string> itemNameList = m_DungeonSheetList[index].mRewardShowItemsSheetName;

        if (itemNameList == null) return;
        int counter = 0;
        for (; counter < itemNameList.Count; counter++)
        {
            if (string.IsNullOrEmpty(itemNameList[counter]) || counter >= m_DropItemArray.Length || m_DropItemArray[counter] == null)
                continue;

            ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(itemNameList[counter]);
            m_DropItemArray[counter].SetSheet(itemSheet, false);

            if (m_DropItemArray[counter].gameObject != null)
                m_DropItemArray[counter].gameObject.SetActive(true);
        }

        for (; counter < c_drop_max_item; counter++)
        {
            if (m_DropItemArray[counter] == null || m_DropItemArray[counter].gameObject == null)
                continue;
            m_DropItemArray[counter].gameObject.SetActive(false);
        }
        // Passes null because the handler ignores its event argument. The match-button text is
        // refreshed right after the selection changes.
        RefrsehBtnStatus(null);
    }


    /// <summary>
    /// Also runs as the GERefreshMacth handler. It sets the button to cancel while TeamManager
    /// reports a match for the current entry, and to quick match otherwise.
    /// </summary>
    private void RefrsehBtnStatus(ClientEvent eve)
    {
        if (m_CurDungeonSheet == null)
        {
            return;
        }

        if (TeamManager.GetInstance().IsMatching(m_CurDungeonSheet.sheetID.ID, ECounterType.counter_Equipdungeon))
        {
            if (m_QuickTeamLabel != null)
                m_QuickTeamLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_cancle_join");
        }
        else
        {
            if (m_QuickTeamLabel != null)
                m_QuickTeamLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("quick_match");
        }
    }

    private void FlushLeftTime()
    {
        if (m_TimeLabel == null)
            return;

        // Prefixes the localized "leftTime" text to the remaining-time string for the shared
        // list's equipment-dungeon counter.
        m_TimeLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("leftTime") + TimeManager.GetInstance().GetLeftTimeStr(m_TotalDungeonSheetId, (int)ECounterType.counter_Equipdungeon);
    }

    /// <summary>
    /// Lights only the effect at index and turns off the others. Any index outside 0 to 2 turns all
    /// of them off.
    /// </summary>
    private void SetBtnEffect(int index)
    {
        if (m_BtnEffectGo == null)
            return;

        for (int counter = 0; counter < m_BtnEffectGo.Length; counter++)
        {
            if (m_BtnEffectGo[counter] == null)
                continue;

            if (counter == index)
            {
                NGUITools.SetActive(m_BtnEffectGo[counter], true);
            }
            else
            {
                NGUITools.SetActive(m_BtnEffectGo[counter], false);
            }
        }
    }
    #endregion

    #region [按钮功能处理函数]
    void OnClickCloseBtn()
    {
        // Closes the window by its registered name with rollback.
        GameUIManager.instance.CloseWindowToRollback("muti_dungeon_panel");
    }

    void OnClickItemBtn(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
            return;

        ItemSheet currentItem = currentSelect.GetSheet();
        if (currentItem == null)
            return;
        if (currentItem != null)
            CommonTipsManager.GetInstance().ShowItemToolTip(currentItem, ShowTipsType.STT_ItemSheet);
    }

    /// <summary>
    /// Moves the highlight to the clicked button before reloading its rewards and the current
    /// entry.
    /// </summary>
    void OnClickDiffBtn(int index)
    {
        SetBtnEffect(index);
        RefreshDungeonDorpList(index);
    }

    /// <summary>
    /// Toggles matchmaking for the current entry: it cancels the booking if one is matching, and
    /// books one otherwise.
    /// </summary>
    void ClickQuickTeamBtn()
    {
        if (m_CurDungeonSheet == null || m_CurDungeonSheet.sheetID == null)
            return;

        if (TeamManager.GetInstance().IsMatching(m_CurDungeonSheet.sheetID.ID, ECounterType.counter_Equipdungeon))
        {
            TeamManager.GetInstance().SendCancleBook(m_CurDungeonSheet.sheetID.ID, (uint)ECounterType.counter_Equipdungeon);
        }
        else
        {
            TeamManager.GetInstance().SendBook(m_CurDungeonSheet.sheetID.ID, (uint)ECounterType.counter_Equipdungeon);
        }
    }

    void CallFirendBtn()
    {
        if (m_CurDungeonSheet == null)
            return;
    }

    /// <summary>
    /// Asks the consume manager to charge m_CurSpendPrice. The purchase itself is sent only through
    /// the OnBuyTimes callback.
    /// </summary>
    void BuyTimeBtn()
    {
        Common.TConsumeFunction func = Common.TConsumeFunction.enBuyEquipdgTimes;
        VItemManager.GetInstance().WantConsume(func, m_CurSpendPrice, OnBuyTimes, null);
    }

    void OnBuyTimes()
    {
        ActivityManager.GetInstance().BuyEquipDungeonTime(m_TotalDungeonSheetId);
    }
    /// <summary>
    /// A player in a team enters at once. Otherwise a two-button confirmation is shown, and
    /// OnAffirmed is set before the dialog opens so confirming calls OnRealEnterDirectly.
    /// </summary>
    void ClickBattleAtOnceBtn()
    {
        if (TeamManager.GetInstance().IsInTeam())
        {
            OnRealEnterDirectly();
        }
        else
        {
            List<string> btnNameList = new List<string>();
            btnNameList.Add("Button_SingleEnter");
            btnNameList.Add("Button_WaitAgain");
            AffrimManager.GetInstance().OnAffirmed = OnRealEnterDirectly;

            string addText = string.Empty;
            // A remaining time of exactly 0 adds a red "noLeftTime" warning to the confirmation
            // text.
            if (TimeManager.GetInstance().GetLeftTime(m_TotalDungeonSheetId, (int)ECounterType.counter_Equipdungeon) == 0)
            {
                addText = string.Format("<S=TextRed>{0}</S>", GalsaTix.StringManagerParser.instance().GetStaticStringVal("noLeftTime"));
            }
            AffrimManager.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("sure_to_enter_multi_directly") + addText;

            GameUIManager.instance.ShowWindow("affirm_panel", true, btnNameList, null);
        }
    }

    /// <summary>
    /// Withdraws any team-PvE match and any equipment-dungeon booking for the current entry, then
    /// sends the enter request for that sheet ID.
    /// </summary>
    public void OnRealEnterDirectly()
    {
        if (m_CurDungeonSheet == null || m_CurDungeonSheet.sheetID == null)
            return;
        uint sheetID = m_CurDungeonSheet.sheetID.ID;


        if (TeamPvEManager.GetInstance().IsMatching(sheetID))
        {
            LorvoNor.MsgActivity.SendCancleTeamPvE(sheetID);
        }
        if (TeamManager.GetInstance().IsMatching(sheetID, ECounterType.counter_Equipdungeon))
        {
            TeamManager.GetInstance().SendCancleBook(sheetID, (uint)ECounterType.counter_Equipdungeon);
        }

        LorvoNor.MsgDungeon.SendEnterDungeonEx(sheetID, false);

    }
    #endregion

    /// <summary>
    /// Parameter 0 carries the buy price. The time label is then refreshed from TimeManager, not
    /// from the event.
    /// </summary>
    void OnActiveDungeonTimeChange(ClientEvent eve)
    {
        if (eve == null)
            return;
        eve.GetParameterInt32(ref m_CurSpendPrice, 0);
        FlushLeftTime();
    }

    /// <summary>
    /// Handler for GEApplyTeamPvEOK. Unlike RefrsehBtnStatus, it checks TeamPvEManager and uses the
    /// "pve_join" text when no match is running.
    /// </summary>
    void OnUpdateTeamBtnEvent(ClientEvent eve)
    {
        if (m_CurDungeonSheet == null || m_CurDungeonSheet.sheetID == null) return;
        if (m_QuickTeamLabel == null) return;

        if (TeamPvEManager.GetInstance().IsMatching(m_CurDungeonSheet.sheetID.ID))
            m_QuickTeamLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_cancle_join");
        else
            m_QuickTeamLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_join");
    }

}
