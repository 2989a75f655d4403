/*
 * Runs the equipment soul-ball refining panel. A quality filter picks which bag equipment fills
 * the left list, and picking an item sends a request to the server for that item's soul-ball data.
 * The reply redraws a graph of balls and lines, along with the item's fixed properties, stars,
 * bonus sum and score. Picking an item arrives as a GEPropertyTitleItemChanged event;
 * enGEVitaInfoUpdate then reads the stored reply and runs FlushBalls, SelectDefaultBall and
 * PushEquipInfo in that order. The upgrade button hands the selected ball's cost to VItemManager
 * with SendVitalize as the callback, and the enGEEquipVitaResult reply plays the ball effect and
 * refreshes the same views. mPBVitaInfo and mCurSelectedBallIndex are the state that every ball
 * method shares.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using BellaZo;
using ZentaRix;
using GalsaTix;
using Common;
using T3GameClient;
using ErrorCode = Common.GameErrorCode;

/// <summary>
/// Overrides the GameUIPanelBase hooks OnReflectionInit, OnShow, OnClose, OnRemove and
/// GetRollbackdata; every other member is an event handler or a view helper called from them.
/// </summary>
class CEquipUpgradePanel : GameUIPanelBase
{
    public UIPopupList m_EquipPopupList;
    public UIListView m_EquipList;
    /// <summary>
    /// Parent of every cloned ball and line; the configured positions are local to this view's
    /// transform.
    /// </summary>
    public UIScrollView m_ScorllView;
    /// <summary>
    /// Template for ball clones; it stays hidden and is only copied.
    /// </summary>
    public GameObject m_Tempball;
    public GameObject m_Templine;
    public GameObject m_CurrEquipObj;
    public UIGameItemEx2 m_CurrUIItem;
    public UILabel m_PlusValue;
    public UILabel m_ScuessValue;
    public UILabel m_EquipScore;
    public UISprite[] m_CurrStars;                      // 星级表示
    public ExUIRichLabel[] m_EquipProValue;             // 装备的固定属性
    public UILabel m_MoneyValue;
    public UILabel m_LingQiValue;

    /// <summary>
    /// Current quality filter; UnKnown stands for the all-equipment entry and also picks the
    /// Vitalize filter in PushEquipListByType.
    /// </summary>
    TItemClass m_PopListSelect = TItemClass.UnKnown;   // 当前选中的下拉菜单
    /// <summary>
    /// Keys are the exact localized strings written into the popup, so the popup's current value
    /// can be used directly as a lookup key.
    /// </summary>
    Dictionary<string, TItemClass> mEquipPopupDataList = new Dictionary<string, TItemClass>();   // 装备品质下拉菜单数据
    /// <summary>
    /// One view per ball config entry, indexed the same way as the server's ball_info list and
    /// vit_slot; a slot stays null where its config entry was null.
    /// </summary>
    ItemSoulBall[] mItemSoulBalls;                      // 所有的符印聚魂球

    /// <summary>
    /// Records whether the handlers are registered, so SetEventListen adds or removes them only
    /// once.
    /// </summary>
    bool mEveListen = false;

    // 炼化状态
    private PBMsgVitaInfo mPBVitaInfo = null;           // 装备魂傀球信息
    /// <summary>
    /// Index into ball_info, where -1 means no selection; it starts at 0 by default, so the first
    /// default search tries ball 1 before anything else.
    /// </summary>
    private int mCurSelectedBallIndex;                  // 当前选中的球索引
    /// <summary>
    /// Item being refined; it is matched against list entries by InvType and Slot, never by
    /// reference.
    /// </summary>
    INVENTORY.TInvLocation m_CurrInvLocation = null;    // 当前装备
    private List<int> mShowArgs = null;                 // 跳转参数

    /// <summary>
    /// One object reused for rollback; OnShow reads it back and GetRollbackdata overwrites it.
    /// </summary>
    EquipUpgradeData m_EquipUpgradeData = null;

    /// <summary>
    /// Static, so it is shared by every instance; it holds the last filtered list so
    /// UpdateOperateItem can turn the current location into a row index.
    /// </summary>
    public static List<INVENTORY.TInvLocation> mCurrentInvList = new List<INVENTORY.TInvLocation>();

    public override void OnReflectionInit()
    {
        base.OnStart();

        if (m_CurrEquipObj != null)
        {
            // Adds the item component when the object lacks one, so m_CurrUIItem is set whenever
            // m_CurrEquipObj exists.
            if (m_CurrEquipObj.GetComponent<UIGameItemEx2>() == null)
                m_CurrEquipObj.AddComponent<UIGameItemEx2>();

            m_CurrUIItem = m_CurrEquipObj.GetComponent<UIGameItemEx2>();
        }
        if (m_Tempball != null)
        {
            // Only the clones are placed in the view; the templates are hidden so they never show
            // themselves.
            m_Tempball.SetActive(false);
        }
        if (m_Templine != null)
        {
            m_Templine.SetActive(false);
        }
        // The coroutine contains no yield return, so StartCoroutine runs it to completion right
        // here and the ball views exist before the popup setup below.
        StopCoroutine("InstantiateBallAndLine");
        StartCoroutine("InstantiateBallAndLine");


        // Clearing first keeps a repeated init from throwing on duplicate keys; Add would also
        // throw if two of these localized strings were equal, so all six must differ.
        mEquipPopupDataList.Clear();
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("AllEquip"), TItemClass.UnKnown);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("WhiteEquip"), TItemClass.White);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("GreenEquip"), TItemClass.Green);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("BlueEquip"), TItemClass.Blue);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("PurpleEquip"), TItemClass.Purple);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("OrangeEquip"), TItemClass.Orange);
        if (m_EquipPopupList != null)
        {
            // Fills the items before hooking onChange, so later popup changes reach
            // OnChangeEquipType with a value that exists in the dictionary.
            InitPopupListData(m_EquipPopupList, mEquipPopupDataList);
            EventDelegate.Add(m_EquipPopupList.onChange, OnChangeEquipType);
        }
    }

    /// <summary>
    /// Builds the line and ball views from ItemSoulBallConfig. If the scroll view, a template, the
    /// config or either config list is missing, it exits before creating anything, which leaves
    /// mItemSoulBalls null; every ball method checks for that.
    /// </summary>
    IEnumerator InstantiateBallAndLine()
    {
        GameObject ball = m_Tempball;
        GameObject line = m_Templine;
        if (m_ScorllView == null)
        {
            yield break;
        }
        if (ball == null || line == null)
        {
            yield break;
        }
        ItemSoulBallConfig config = CEquipOperateManager.GetInstance().m_ItemSoulBallConfig;
        if (config == null || config.m_SoulBallConfigList == null || config.m_SoulLineConfigList == null)
        {
            yield break;
        }
        // Holds only the non-null line entries, so after a skipped entry its indices no longer
        // match config indices.
        List<GameObject> mLines = new List<GameObject>();
        for(int i = 0; i < config.m_SoulLineConfigList.Count; i++)
        {
            if (config.m_SoulLineConfigList[i] == null)
            {
                continue;
            }
            GameObject cloneLine = UnityEngine.Object.Instantiate(line) as GameObject;
            cloneLine.name = "line" + i.ToString();
            // Assigning a parent keeps the world transform, which is why local position, rotation
            // and scale are set after this line.
            cloneLine.transform.parent = m_ScorllView.transform;
            cloneLine.transform.localPosition = new Vector3(config.m_SoulLineConfigList[i].m_PosX, config.m_SoulLineConfigList[i].m_PosY, config.m_SoulLineConfigList[i].m_PosZ);
            cloneLine.transform.localRotation = Quaternion.Euler(config.m_SoulLineConfigList[i].m_RotX, config.m_SoulLineConfigList[i].m_RotY, config.m_SoulLineConfigList[i].m_RotZ);
            // Width and height from the config apply only when the clone carries a UISprite.
            if (cloneLine.GetComponent<UISprite>() != null)
            {
                cloneLine.GetComponent<UISprite>().width = config.m_SoulLineConfigList[i].m_Width;
                cloneLine.GetComponent<UISprite>().height = config.m_SoulLineConfigList[i].m_Height;
            }
            cloneLine.transform.localScale = Vector3.one;
            cloneLine.SetActive(false);
            mLines.Add(cloneLine);
        }
        // Sized to the full config count, so each view's index equals its config index even when
        // entries are skipped.
        mItemSoulBalls = new ItemSoulBall[config.m_SoulBallConfigList.Count];
        for (int i = 0; i < config.m_SoulBallConfigList.Count;i++)
        {
            if (config.m_SoulBallConfigList[i] == null)
            {
                continue;
            }
            GameObject cloneball = UnityEngine.Object.Instantiate(ball) as GameObject;
            cloneball.name = "ball" + i.ToString();
            cloneball.transform.parent = m_ScorllView.transform;
            cloneball.transform.localPosition = new Vector3(config.m_SoulBallConfigList[i].m_PosX, config.m_SoulBallConfigList[i].m_PosY, config.m_SoulBallConfigList[i].m_PosZ);
            cloneball.transform.localScale = Vector3.one;
            cloneball.transform.localRotation = Quaternion.Euler(0, 0, 0);
            cloneball.SetActive(false);

            if (i > 0)
            {
                mItemSoulBalls[i] = new ItemSoulBall();
                if (mLines.Count > i)
                {
                    mItemSoulBalls[i].Init(mLines[i - 1], cloneball, i, OnBallClicked);
                }
                else
                {
                    mItemSoulBalls[i].Init(null, cloneball, i, OnBallClicked);
                }
            }
            else
            {
                mItemSoulBalls[i] = new ItemSoulBall();
                mItemSoulBalls[i].Init(null, cloneball, i, OnBallClicked);
            }
        }
    }

    /// <summary>
    /// Copies only the keys into the popup; the matching classes stay in the dictionary for
    /// OnChangeEquipType.
    /// </summary>
    void InitPopupListData(UIPopupList popList, Dictionary<string, TItemClass> dict)
    {
        popList.items.Clear();
        foreach (var key in dict.Keys)
        {
            popList.items.Add(key);
        }
    }

    /// <summary>
    /// A non-null parameter replaces the stored data, and the "as" cast turns any other type into
    /// null. A null parameter keeps the previous m_EquipUpgradeData, so the last location and
    /// filter come back.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        if (showParam != null)
        {
            m_EquipUpgradeData = showParam as EquipUpgradeData;
        }
        if (m_EquipUpgradeData != null)
        {
            m_CurrInvLocation = m_EquipUpgradeData.m_CurrLoc;
            m_PopListSelect = m_EquipUpgradeData.m_PopListSelect;
        }

        //刷新左侧列表
        if (m_CurrInvLocation == null)
        {
            m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
        }
        else if (m_PopListSelect == TItemClass.UnKnown)
        {
            m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
        }
        else
        {
            // When a filter is set, the popup label follows the current item's own class rather
            // than m_PopListSelect; classes without a case, such as Shen or Sheng, leave the popup
            // value as it was.
            ItemSheet sheet = PlayerInvManager.GetInstance().GetItemSheet(m_CurrInvLocation);
            if (sheet == null)
            {
                // Handlers are registered even on this early return, so later inventory and
                // selection events still reach the panel.
                SetEventListen(true);
                return;
            }
            switch (sheet.ItemClass)
            {
                case TItemClass.White:
                    m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("WhiteEquip");
                    break;
                case TItemClass.Green:
                    m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("GreenEquip");
                    break;
                case TItemClass.Blue:
                    m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("BlueEquip");
                    break;
                case TItemClass.Purple:
                    m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("PurpleEquip");
                    break;
                case TItemClass.Orange:
                    m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("OrangeEquip");
                    break;
                default:
                    break;
            }
        }

        SetEventListen(true);
    }
    /// <summary>
    /// Removing the handlers keeps a closed panel from rebuilding its list or reacting to server
    /// replies.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
    }
    /// <summary>
    /// Drops the scene references, calls Remove on each soul-ball view, and then nulls the array
    /// slots; Array.Clear keeps the arrays' length.
    /// </summary>
    public override void OnRemove()
    {
        m_EquipPopupList = null;
        m_EquipList = null;
        m_ScorllView = null;
        m_Tempball = null;
        m_Templine = null;
        m_CurrEquipObj = null;
        if (m_CurrUIItem != null)
        {
            m_CurrUIItem.Clear();
        }
        m_CurrUIItem = null;
        m_PlusValue = null;
        m_ScuessValue = null;
        m_EquipScore = null;
        if (m_CurrStars != null)
        {
            Array.Clear(m_CurrStars, 0, m_CurrStars.Length);
        }
        if (m_EquipProValue != null)
        {
            Array.Clear(m_EquipProValue, 0, m_EquipProValue.Length);
        }
        m_MoneyValue = null;
        m_LingQiValue = null;
        if (mItemSoulBalls != null)
        {
            for (int i = 0; i < mItemSoulBalls.Length; i++)
            {
                if (mItemSoulBalls[i] == null)
                {
                    continue;
                }
                mItemSoulBalls[i].Remove();
            }
            Array.Clear(mItemSoulBalls, 0, mItemSoulBalls.Length);
        }
    }
    /// <summary>
    /// Saves the current location and filter into the reused data object that OnShow reads back
    /// when it is passed in again.
    /// </summary>
    public override void GetRollbackdata(ref System.Object data)
    {
        if (m_EquipUpgradeData == null)
        {
            m_EquipUpgradeData = new EquipUpgradeData();
        }
        m_EquipUpgradeData.m_CurrLoc = m_CurrInvLocation;
        m_EquipUpgradeData.m_PopListSelect = m_PopListSelect;
        data = m_EquipUpgradeData;
    }

    /// <summary>
    /// A call that matches the current state does nothing, so OnShow and OnClose can run repeatedly
    /// without adding or removing a handler twice.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            // All four inventory events rebuild the list with the current filter.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
            // Server replies for vita info and refine results both arrive as events, and their
            // data is read from CEquipOperateManager.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEVitaInfoUpdate, OnUpdateEquipVitaInfo);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEEquipVitaResult, OnEquipVitaResult);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEPropertyTitleItemChanged, OnEquipItemClicked);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEVitaInfoUpdate, OnUpdateEquipVitaInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEEquipVitaResult, OnEquipVitaResult);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEPropertyTitleItemChanged, OnEquipItemClicked);

            mEveListen = false;
        }
    }
    /// <summary>
    /// Rebuilds the whole list; PushEquipList then selects the row again through m_CurrInvLocation.
    /// </summary>
    void UpdateEquipList(ClientEvent eve)
    {
        PushEquipListByType(m_PopListSelect);
    }

    /// <summary>
    /// Parameter 0 must be a TInvLocation; without one nothing changes. This only stores the
    /// location and sends a request, and the views are redrawn later in OnUpdateEquipVitaInfo.
    /// </summary>
    void OnEquipItemClicked(ClientEvent eve)
    {
        if(eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        INVENTORY.TInvLocation loc = null;
        eve.GetParameter(ref loc, 0);
        if(loc == null)
        {
            return;
        }
        if(loc != null)
        {
            // 重设魂傀球信息
            m_CurrInvLocation = loc;
            LorvoNor.MsgItem.SendVitaInfo(loc);
        }
    }

    // 更新装备魂傀球信息
    void OnUpdateEquipVitaInfo(ClientEvent eve)
    {
        // Takes the reply stored on CEquipOperateManager rather than from the event; a null reply
        // leaves the previous data and views in place.
        PBMsgVitaInfo vitaInfo = CEquipOperateManager.GetInstance().m_PBMsgVitaInfo;
        if (vitaInfo == null)
        {
            return;
        }
        mPBVitaInfo = vitaInfo;
        // Order matters. FlushBalls draws the new states, SelectDefaultBall needs the new
        // mPBVitaInfo to choose a ball and resets every view's selected flag, and PushEquipInfo
        // then draws the item side.
        FlushBalls();
        SelectDefaultBall();
        PushEquipInfo();
    }

    // 炼化结果处理
    void OnEquipVitaResult(ClientEvent eve)
    {
        PBMsgVitResponse response = CEquipOperateManager.GetInstance().m_PBMsgVitResponse;
        if (response == null)
        {
            return;
        }
        // Messages and effects run before the result check, so a failed request still shows its
        // message; only a success replaces mPBVitaInfo.
        VitalEffect(response);
        if (response.ret_code != (int)ErrorCode.MSG_SUCCEED)
        {
            return;
        }
        mPBVitaInfo = response.vita_info;
        FlushBalls();
        SelectDefaultBall();
        PushEquipInfo();
        // Refreshes only the list row of the refined item, since its data changed.
        UpdateOperateItem();
    }

    // 炼化效果
    void VitalEffect(PBMsgVitResponse pbResponse)
    {
        // Three outcomes. A non-success ret_code shows a message keyed by the code's text and
        // plays no effect. A non-success ration_hit plays the lose effect with VITALIZE_FAILED.
        // Otherwise the success effect plays, with VITALIZE_SOUL_FULL when the ball is now
        // LOCK_GOT, or VITALIZE_SUCCESS when it is not.
        if (pbResponse == null)
        {
            return;
        }
        int slot = pbResponse.vit_slot;
        if (pbResponse.ret_code != (int)ErrorCode.MSG_SUCCEED)
        {
            MessageCodeMgr.GetInstance().ShowMessage(pbResponse.ret_code.ToString());

            return;
        }
        if (pbResponse.ration_hit != (int)ErrorCode.MSG_SUCCEED)
        {
            PlayBallLoseEffect(slot);
            MessageCodeMgr.GetInstance().ShowMessage("VITALIZE_FAILED");
            return;
        }
        if (IsPerfectBall(pbResponse))
        {
            MessageCodeMgr.GetInstance().ShowMessage("VITALIZE_SOUL_FULL");
        }
        else
        {
            MessageCodeMgr.GetInstance().ShowMessage("VITALIZE_SUCCESS");
        }
        PlayBallEffect(slot);
    }

    // 判断魂傀球是不是炼化满了
    bool IsPerfectBall(PBMsgVitResponse pbResponse)
    {
        if (pbResponse == null)
        {
            return false;
        }
        int slot = pbResponse.vit_slot;
        var vitaInfo = pbResponse.vita_info;
        if (vitaInfo == null)
        {
            return false;
        }
        var ballInfoLst = vitaInfo.ball_info;
        if (ballInfoLst == null)
        {
            return false;
        }
        if (slot < 0 || slot >= ballInfoLst.Count)
        {
            return false;
        }
        var ballInfo = ballInfoLst[slot];
        if (ballInfo == null)
        {
            return false;
        }
        if (ballInfo.state == (int)E_VIT_BALL_STATUE.enBS_LOCK_GOT)
        {
            return true;
        }
        return false;
    }

    // 播放球炼化成功的效果
    void PlayBallEffect(int slot)
    {
        if (mItemSoulBalls == null)
        {
            return;
        }
        if (slot < 0 || slot >= mItemSoulBalls.Length)
        {
            return;
        }
        ItemSoulBall soulBall = mItemSoulBalls[slot];
        if (soulBall == null)
        {
            return;
        }
        soulBall.PlayEffect();
    }

    /// <summary>
    /// Same lookup as PlayBallEffect, but plays the failure effect.
    /// </summary>
    void PlayBallLoseEffect(int slot)
    {
        if (mItemSoulBalls == null)
        {
            return;
        }
        if (slot < 0 || slot >= mItemSoulBalls.Length)
        {
            return;
        }
        ItemSoulBall soulBall = mItemSoulBalls[slot];
        if (soulBall == null)
        {
            return;
        }
        soulBall.PlayLoseEffect();
    }

    /// <summary>
    /// The popup value must be one of mEquipPopupDataList's keys; an unknown string would make the
    /// indexer throw KeyNotFoundException.
    /// </summary>
    void OnChangeEquipType()
    {
        TItemClass type;
        type = mEquipPopupDataList[m_EquipPopupList.value];
        m_PopListSelect = type;
        PushEquipListByType(m_PopListSelect);
    }

    /// <summary>
    /// Green, Blue, Purple and Orange each have their own filter. UnKnown and every other class,
    /// White included, use the Vitalize filter, and all lists come from enBagEquip. The result is
    /// stored in the static mCurrentInvList before the rows are built.
    /// </summary>
    void PushEquipListByType(TItemClass type)
    {
        List<INVENTORY.TInvLocation> locLst = null;
        PlayerInvManager.CItemFilterParam paramData = null;
        switch (type)
        {
            case TItemClass.Green:
                paramData = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.DisGreen);
                locLst = PlayerInvManager.GetInstance().GetSortedList(paramData, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Blue:
                paramData = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.DisBlue);
                locLst = PlayerInvManager.GetInstance().GetSortedList(paramData, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Purple:
                paramData = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.DisPurple);
                locLst = PlayerInvManager.GetInstance().GetSortedList(paramData, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Orange:
                paramData = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.DisOrange);
                locLst = PlayerInvManager.GetInstance().GetSortedList(paramData, TItemAssemble.enBagEquip);
                break;
            case TItemClass.UnKnown:
                paramData = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.Vitalize);
                locLst = PlayerInvManager.GetInstance().GetSortedList(paramData, TItemAssemble.enBagEquip);
                break;
            default:
                paramData = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.Vitalize);
                locLst = PlayerInvManager.GetInstance().GetSortedList(paramData, TItemAssemble.enBagEquip);
                break;
        }
        mCurrentInvList = locLst;

        PushEquipList(locLst);
    }

    /// <summary>
    /// The list must be non-null. It creates one row per entry and then selects the row whose
    /// InvType and Slot match m_CurrInvLocation, scrolling to it. With no current location, or no
    /// match, row 0 is selected.
    /// </summary>
    public void PushEquipList(List<INVENTORY.TInvLocation> list)
    {
        if (m_EquipList == null)
        {
            return;
        }
        m_EquipList.Clear();
        int count = list.Count;
        m_EquipList.AddItem<CEquipUpListItem>(count, false);

        if (m_CurrInvLocation == null)
        {
            m_EquipList.SetSelectByIndex(0);
        }
        else
        {
            bool isFind = false;
            for(int i = 0; i < list.Count; i++)
            {
                if(list[i] == null)
                {
                    continue;
                }
                if(list[i].InvType == m_CurrInvLocation.InvType && list[i].Slot == m_CurrInvLocation.Slot)
                {
                    isFind = true;
                    m_EquipList.MoveTo(i, true);
                    m_EquipList.SetSelectByIndex(i);
                    break;
                }
            }

            if (!isFind)
            {
                m_EquipList.SetSelectByIndex(0);
            }
        }
    }

    /// <summary>
    /// Looks up the current location in mCurrentInvList with the same InvType and Slot match, and
    /// refreshes only that row; nothing happens if it is not found.
    /// </summary>
    void UpdateOperateItem()
    {
        if (m_CurrInvLocation == null)
        {
            return;
        }

        for (int i = 0; i < mCurrentInvList.Count; i++ )
        {
            if (mCurrentInvList[i] == null)
            {
                continue;
            }
            if (m_CurrInvLocation.InvType == mCurrentInvList[i].InvType && m_CurrInvLocation.Slot == mCurrentInvList[i].Slot)
            {
                m_EquipList.ChangeItem(i);
                break;
            }
        }
    }

    /// <summary>
    /// Needs static_prop. The location comes from the reply's item_slot rather than
    /// m_CurrInvLocation, so the icon always matches the data being shown. A missing item or sheet
    /// stops after the icon, leaving the previous property, star and score text.
    /// </summary>
    void PushEquipInfo()
    {
        if (mPBVitaInfo == null || mPBVitaInfo.static_prop == null)
        {
            return;
        }
        // 显示装备
        if (m_CurrEquipObj == null)
        {
            return;
        }
        INVENTORY.TInvLocation loc = new INVENTORY.TInvLocation(mPBVitaInfo.item_slot);
        if (m_CurrUIItem != null)
        {
            m_CurrUIItem.SetMask(false);
            m_CurrUIItem.SetLock(false);
            m_CurrUIItem.SetInfo(loc);
        }
        GameItemSlot gameItem = PlayerInvManager.GetInstance().GetItem(loc);
        if (gameItem == null)
        {
            return;
        }
        ItemSheet itemSheet = gameItem.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        // 当前装备固定属性
        SetProList(m_EquipProValue, mPBVitaInfo.static_prop.properties, itemSheet.ItemClass);
        // 星级表示
        SetEquipStar(m_CurrStars, gameItem.GetProStar());
        // 刷新概率提升
        FlushIncSum(mPBVitaInfo.ball_info);
        // 刷新战力增加
        FlushBattleScore(mPBVitaInfo.score);
    }

    //设置装备固定属性
    void SetProList(ExUIRichLabel[] label, List<PBProperty> curProList, TItemClass mclass)
    {
        if (label == null || curProList == null)
        {
            return;
        }
        // Works on a null-free copy, so the RemoveAt calls below never change the caller's list.
        List<PBProperty> list = new List<PBProperty>();
        for (int i = 0; i < curProList.Count; i++)
        {
            if (curProList[i] == null)
            {
                continue;
            }
            list.Add(curProList[i]);
        }
        
        PBProperty hi_PAttack = null;
        PBProperty low_PAttack = null;
        PBProperty hi_MAttack = null;
        PBProperty low_MAttack = null;

        //把PA和MA属性单独拿出来
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i] == null)
            {
                continue;
            }
            if (list[i].funcType == (Int32)CharPropertyType.CPT_PAPhyAttack_Max)
            {
                hi_PAttack = list[i];
                list.RemoveAt(i);
            }
            else if (list[i].funcType == (Int32)CharPropertyType.CPT_PAPhyAttack_Min)
            {
                low_PAttack = list[i];
                list.RemoveAt(i);
            }
            else if (list[i].funcType == (Int32)CharPropertyType.CPT_PAMagAttack_Max)
            {
                hi_MAttack = list[i];
                list.RemoveAt(i);
            }
            else if (list[i].funcType == (Int32)CharPropertyType.CPT_PAMagAttack_Min)
            {
                low_MAttack = list[i];
                list.RemoveAt(i);
            }
            else
            {
                continue;
            }
        }

        //先加载物理攻击和魔法攻击属性
        int count_pm = 0;
        if (hi_PAttack != null && low_PAttack != null)
            count_pm++;
        if (hi_MAttack != null && low_MAttack != null)
            count_pm++;
        int labelCount = label.Length;
        int valueCount = list.Count + count_pm;
        for (int i = 0; i < labelCount; i++)
        {
            if (label[i] != null)
            {
                label[i].text = string.Empty;
                switch (mclass)
                {
                    case TItemClass.White:
                        label[i].color = Color.white;
                        break;
                    case TItemClass.Green:
                        label[i].color = PkgSetting.ClassGreen;
                        break;
                    case TItemClass.Blue:
                        label[i].color = PkgSetting.ClassBlue;
                        break;
                    case TItemClass.Purple:
                        label[i].color = PkgSetting.ClassPurple;
                        break;
                    case TItemClass.Orange:
                    case TItemClass.Shen:
                    case TItemClass.Sheng:
                        label[i].color = PkgSetting.ClassOrange;
                        break;
                    default:
                        break;
                }
            }
        }

        // With one pair it always goes to label 0. The format follows the max entry's funcMode:
        // value modes print plain numbers, ratio modes add "%", and any other mode leaves the
        // label empty.
        if (count_pm == 1)
        {
            if (hi_PAttack != null && low_PAttack != null)
            {
                if (hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_VALUE || hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_VALUE)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        String.Format("{0} {1} - {2}", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), low_PAttack.value, hi_PAttack.value);
                }
                else if (hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_RATIO || hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_RATIO)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        String.Format("{0} {1}% - {2}%", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), low_PAttack.value, hi_PAttack.value);
                }
            }
            else if(hi_MAttack != null && low_MAttack != null)
            {
                if (hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_VALUE || hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_VALUE)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        String.Format("{0} {1} - {2}", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), low_MAttack.value, hi_MAttack.value);
                }
                else if (hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_RATIO || hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_RATIO)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        String.Format("{0} {1}% - {2}%", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), low_MAttack.value, hi_MAttack.value);
                }
            }
        }
        else if (count_pm == 2)
        {
            if (hi_PAttack != null && low_PAttack != null)
            {
                if (hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_VALUE || hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_VALUE)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + 
                        String.Format("{0} {1} - {2}", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), low_PAttack.value, hi_PAttack.value);
                }
                else if (hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_RATIO || hi_PAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_RATIO)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        String.Format("{0} {1}% - {2}%", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), low_PAttack.value, hi_PAttack.value);
                }
            }
            if (hi_MAttack != null && low_MAttack != null)
            {
                if (hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_VALUE || hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_VALUE)
                {
                    label[1].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        String.Format("{0} {1} - {2}", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), low_MAttack.value, hi_MAttack.value);
                }
                else if (hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_RATIO || hi_MAttack.funcMode == (int)E_FUNCTION_MODE.enFM_ADD_RATIO)
                {
                    label[1].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                        String.Format("{0} {1}% - {2}%", PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), low_MAttack.value, hi_MAttack.value);
                }
            }
        }

        // Other properties start after the attack lines. For example, 4 labels, both pairs and 3
        // other properties give attack lines in labels 0 and 1 and properties 0 and 1 in labels 2
        // and 3; property 2 is skipped because 2 + 2 reaches the label count.
        for (int i = 0; i < labelCount; i++)
        {
            if (i >= valueCount || i >= list.Count || count_pm + i >= labelCount || list[i] == null)
            {
                continue;
            }
            if (list[i].funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_VALUE || list[i].funcMode == (int)E_FUNCTION_MODE.enFM_ADD_VALUE)
            {
                label[count_pm + i].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                    String.Format("{0} {1}", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)list[i].funcType), list[i].value);
            }
            else if (list[i].funcMode == (int)E_FUNCTION_MODE.enFM_PLUS_RATIO || list[i].funcMode == (int)E_FUNCTION_MODE.enFM_ADD_RATIO)
            {
                label[count_pm + i].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") +
                    String.Format("{0} {1}%", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)list[i].funcType), list[i].value);
            }
        }
    }

    // 刷新概率加成
    void FlushIncSum(System.Collections.Generic.List<PBMsgVitBall> pbBallList)
    {
        if (m_PlusValue == null)
        {
            return;
        }
        if (pbBallList == null)
        {
            m_PlusValue.text = "+0%";
            return;
        }
        int sum = 0;
        for (int i = 0; i < pbBallList.Count; i++)
        {
            PBMsgVitBall pbBall = pbBallList[i];
            if (pbBall == null)
            {
                continue;
            }
            if (pbBall.state != (int)E_VIT_BALL_STATUE.enBS_UNLOCK && pbBall.state != (int)E_VIT_BALL_STATUE.enBS_LOCK_GOT)
            {
                continue;
            }
            sum += pbBall.value;
        }
        m_PlusValue.text = string.Format("+{0}%", sum);
    }

    // 刷新战斗力增加
    void FlushBattleScore(Int32 batScore)
    {
        if (m_EquipScore == null)
        {
            return;
        }
        if (batScore <= 0)
        {
            m_EquipScore.text = "0";
            return;
        }
        m_EquipScore.text = string.Format("+{0}", batScore);
    }

    /// <summary>
    /// 刷新成功概率
    /// </summary>
    void FlushLabSuccessRatio(int ratio)
    {
        if (m_ScuessValue == null)
        {
            return;
        }
        if (ratio <= 0)
        {
            m_ScuessValue.text = string.Format("0%");
            return;
        }
        m_ScuessValue.text = string.Format("{0}%", ratio);
    }

    // 选中魂傀球聚魂的状态改变了
    public void OnSelectedSoulChanged(PBMsgVitBall pbBall)
    {
        if (pbBall == null)
        {
            FlushLabSuccessRatio(0);
            FlushMoney(0);
            FlushLingqi(0);
            return;
        }
        FlushLabSuccessRatio(pbBall.sus_ration);
        FlushMoney(pbBall.cost_my);
        FlushLingqi(pbBall.cost_lq);
    }

    // 刷新花费金额
    void FlushMoney(int price)
    {
        if (m_MoneyValue == null)
        {
            return;
        }
        var moneyValue = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
        m_MoneyValue.text = price.ToString();
        if (moneyValue >= 0 && moneyValue < price)
        {
            m_MoneyValue.color = PkgSetting.LackRed;
        }
        else
        {
            m_MoneyValue.color = PkgSetting.MainText;
        }
    }

    // 刷新灵气消耗
    void FlushLingqi(int price)
    {
        if (m_LingQiValue == null)
        {
            return;
        }
        int lingQi = 0;
        var userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity != null)
        {
            lingQi = userEntity.GetLingQiValue();
        }
        m_LingQiValue.text = price.ToString();
        if (lingQi >= 0 && lingQi < price)
        {
            m_LingQiValue.color = PkgSetting.LackRed;
        }
        else
        {
            m_LingQiValue.color = PkgSetting.MainText;
        }
    }

    /// <summary>
    /// Sets every star to "xing2", then sets the first value stars to "xing1". For example, value 3
    /// with 5 stars lights stars 0 to 2. Values above the length light all stars, and a negative
    /// value leaves the sprites as they were.
    /// </summary>
    void SetEquipStar(UISprite[] stars, Int32 value)
    {
        if (stars == null || value < 0)
        {
            return;
        }

        for (int i = 0; i < stars.Length; i++)
        {
            if (stars[i] == null)
            {
                continue;
            }
            stars[i].spriteName = "xing2";
        }

        for (int i = 0; i < value; i++)
        {
            if (i >= stars.Length)
            {
                continue;
            }
            if (stars[i] == null)
            {
                continue;
            }
            stars[i].spriteName = "xing1";
        }
    }

    /////////////////////////////////    业务逻辑   /////////////////////////////////

    void OnClickEquipUpBtn()
    {
        // 注魂球消耗
        var pbBall = GetSelectedBall();
        if (pbBall == null)
        {
            return;
        }
        var cost = pbBall.cost_lq;
        var func = TConsumeFunction.eTCFEquipVitalize + mCurSelectedBallIndex;
        VItemManager.GetInstance().WantConsume(func, cost, SendVitalize);
    }

    /// <summary>
    /// Reads the selected ball again when the callback runs, builds the location from item_slot's
    /// inv_type and slot, and sends the ball's own slot field rather than the panel index.
    /// </summary>
    void SendVitalize()
    {
        if (mPBVitaInfo == null || mPBVitaInfo.item_slot == null)
        {
            return;
        }

        var loc = new INVENTORY.TInvLocation((INVENTORY.TInventory)mPBVitaInfo.item_slot.inv_type, mPBVitaInfo.item_slot.slot);
        var pbBall = GetSelectedBall();
        if (pbBall == null)
        {
            return;
        }
        LorvoNor.MsgItem.SendVitalize(loc, pbBall.slot);
    }

    // 魂傀球点击事件
    void OnBallClicked(int index)
    {
        SelectBall(index);
    }

    // 设置根据联系状态设置魂傀球状态
    void FlushBalls()
    {
        if (mItemSoulBalls == null)
        {
            return;
        }
        int sum = mItemSoulBalls.Length;
        List<PBMsgVitBall> ballList = null;
        if (mPBVitaInfo != null)
        {
            ballList = mPBVitaInfo.ball_info;
        }
        int ballsCount = ballList == null ? 0 : ballList.Count;
        for (int i = 0; i < sum; i++)
        {
            ItemSoulBall soulBall = mItemSoulBalls[i];
            if (soulBall == null)
            {
                continue;
            }
            PBMsgVitBall ballInfo = null;
            if (i < ballsCount)
            {
                ballInfo = ballList[i];
            }
            bool selected = mCurSelectedBallIndex == i;
            soulBall.FlushBallUsingItemSoul(ballInfo, selected);
        }
    }

    // 判断魂傀球是否是可选择的状态
    bool IsBallSelectable(PBMsgVitBall ball)
    {
        if (ball == null)
        {
            return false;
        }
        if (ball.state == (int)E_VIT_BALL_STATUE.enBS_READY || ball.state == (int)E_VIT_BALL_STATUE.enBS_UNLOCK)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks the next ball after a refine. If the ball after the current one is READY, it is
    /// chosen. Otherwise the current ball is kept if it is still selectable. If the current ball
    /// turned LOCK_GOT, the first selectable ball from it onward is chosen. For example, with
    /// current 2 and ball 3 READY the result is 3.
    /// </summary>
    bool GetDefaultBall(ref int index, ref PBMsgVitBall pbBall)
    {
        index = -1;
        pbBall = null;
        if (mPBVitaInfo == null)
        {
            return false;
        }
        var ballList = mPBVitaInfo.ball_info;
        if (ballList == null)
        {
            return false;
        }
        if (mCurSelectedBallIndex != -1)
        {
            var newIndex = mCurSelectedBallIndex + 1;
            if (newIndex < ballList.Count)
            {
                var ball = ballList[newIndex];
                if (ball != null && ball.state == (int)E_VIT_BALL_STATUE.enBS_READY)
                {
                    pbBall = ball;
                    index = newIndex;
                    return true;
                }
            }
            if (mCurSelectedBallIndex < ballList.Count)
            {
                var ball = ballList[mCurSelectedBallIndex];
                if (IsBallSelectable(ball))
                {
                    pbBall = ball;
                    index = mCurSelectedBallIndex;
                    return true;
                }
                else if(ball.state == (int)E_VIT_BALL_STATUE.enBS_LOCK_GOT)
                {
                    for (var i = mCurSelectedBallIndex; i < ballList.Count; i++)
                    {
                        var tempBall = ballList[i];
                        if (tempBall == null)
                        {
                            continue;
                        }
                        if (IsBallSelectable(tempBall))
                        {
                            pbBall = tempBall;
                            index = i;
                            return true;
                        }
                    }
                }
            }
        }
        // 设置默认值
        var ret = false;
        for (var i = 0; i < ballList.Count; i++)
        {
            var ball = ballList[i];
            if (ball == null)
            {
                continue;
            }
            if (!IsBallSelectable(ball))
            {
                continue;
            }
            pbBall = ball;
            index = i;
            ret = true;
        }
        return ret;
    }
    
    // 设置默认缺省选中项
    void SelectDefaultBall()
    {
        var index = -1;
        PBMsgVitBall pbball = null;
        if (!GetDefaultBall(ref index, ref pbball))
        {
            mCurSelectedBallIndex = -1;
            OnSelectedSoulChanged(null);
            return;
        }
        SelectBall(index);
    }

    // 选中其中一个球
    void SelectBall(int index)
    {
        if (index < 0)
        {
            return;
        }
        if (mPBVitaInfo == null)
        {
            return;
        }
        var ballList = mPBVitaInfo.ball_info;
        if (ballList == null)
        {
            return;
        }
        if (index >= ballList.Count)
        {
            return;
        }
        var pbBall = ballList[index];
        if (pbBall == null)
        {
            return;
        }
        if (!IsBallSelectable(pbBall))
        {
            return;
        }
        mCurSelectedBallIndex = index;
        OnSelectedSoulChanged(pbBall);
        if (mItemSoulBalls != null)
        {
            for(var i = 0; i < mItemSoulBalls.Length; i++)
            {
                var itemBall = mItemSoulBalls[i];
                if (itemBall == null)
                {
                    continue;
                }
                var selected = i == mCurSelectedBallIndex;
                itemBall.SetSelected(selected);
            }
        }
    }

    // 获取当前选中的魂傀球
    PBMsgVitBall GetSelectedBall()
    {
        if (mPBVitaInfo == null || mPBVitaInfo.ball_info == null)
        {
            return null;
        }
        if (mCurSelectedBallIndex < 0 || mCurSelectedBallIndex >= mPBVitaInfo.ball_info.Count)
        {
            return null;
        }
        var pbBall = mPBVitaInfo.ball_info[mCurSelectedBallIndex];
        return pbBall;
    }
}
