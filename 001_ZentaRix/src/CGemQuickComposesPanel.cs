/*
 * Runs a panel that composes gems from the bag into the currently chosen socketed gem, to make
 * that gem's target gem. On show it reads the current gem from GemSlotManager and works out how
 * many points the upgrade needs. It then lists bag gems of the same base type at or below the
 * current level, pre-checks enough of them, and sends a cost query with the checked slots. The
 * query reply is cached in mPBQuery and fills the cost labels, and each later check change queries
 * again. The compose button confirms the costs and sends the compose request with the same slot
 * list, while gem state events reload everything and money events refresh the balance view.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;
using Common;
using BellaZo;
using INVENTORY;
using T3GameClient;
using LorvoNor;


/// <summary>
/// Event handlers are registered only between OnShow and OnClose. Widget fields stay null when
/// their child objects are missing, so each method that touches them checks first.
/// </summary>
public class CGemQuickComposesPanel : GameUIPanelBase
{
    /// <summary>
    /// Slot views for the current gem and the gem it becomes; FlushComposeItem and FlushTargetItem
    /// fill them.
    /// </summary>
    private UIGameItemEx2 mComposeItem = null;
    private UIGameItemEx2 mTargetItem = null;
    private UIButton mTranslateBtn = null;
    /// <summary>
    /// Cost labels, blanked in Awake and by ClearCost, and filled from mPBQuery by FlushCost.
    /// </summary>
    private ExUIRichLabel mLabCostLq = null;
    private ExUIRichLabel mLabCostMoney = null;
    private ExUIRichLabel mLabCostBaseGem = null;
    private ExUIListViewTest mGemListView = null;
    private CUserBalancePanel m_UserBalancePanel = null;

    /// <summary>
    /// Slot type and index of the gem being upgraded, copied from GemSlotManager in
    /// InitQuickComposesGem and sent with every query and compose request.
    /// </summary>
    private int mCurType;
    private int mCurIndex;
    private ItemSheet mCurItemSheet = null;
    private ItemSheet mTargetItemSheet = null;
    /// <summary>
    /// Slots of the checked rows, rebuilt by UpdateSelectSlotList just before each request so it
    /// matches the checkboxes at send time.
    /// </summary>
    private List<int> mCurSelectSlotList = null;
    /// <summary>
    /// Row components in the order they were added to mGemListView: same-type gems first, then the
    /// others, each group in CompareTo order.
    /// </summary>
    private List<UIGemItem> mGemItemList = null;
    /// <summary>
    /// Last successful query reply. It stays null until a reply with ret_code 1 arrives, and while
    /// it is null the compose button does nothing.
    /// </summary>
    private PBMsgGemComposeQuickQueryResponse mPBQuery = null;
    /// <summary>
    /// Points the upgrade needs, where a level-L gem counts 4^(L-1); set by CalculateNeedGemPoint.
    /// </summary>
    private int mCurNeedGemPoint;
    /// <summary>
    /// Time of the last accepted compose click, used for the one-second throttle.
    /// </summary>
    private float mLastComposeClick = 0;

    private void Awake()
    {
        // Because the timer starts at Awake time, a compose click within the panel's first second
        // is rejected as well.
        mLastComposeClick = Time.time;
        mGemItemList = new List<UIGemItem>();
        mCurSelectSlotList = new List<int>();
        GameObject windowRoot = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
        // Without the window root the panel is left unbound: all widget fields stay null and later
        // methods skip them.
        if (windowRoot == null)
        {
            return;
        }
        UIButton closeBtn = ObjectCommon.GetChildUIButton(windowRoot, "lv0/b_close");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, new EventDelegate.Callback(this.OnBtnCloseClick));
        }
        mGemListView = ObjectCommon.GetChildExUIListViewTest(windowRoot, "lv1/sv/ExUIGrid/ExUIDragPanelContents/list_quest");

        GameObject contentRoot = ObjectCommon.GetChild(windowRoot, "lv2");
        if (contentRoot == null)
        {
            return;
        }
        UIButton funTipBtn = ObjectCommon.GetChildUIButton(contentRoot, "b2");
        if (funTipBtn != null)
        {
            EventDelegate.Set(funTipBtn.onClick, new EventDelegate.Callback(this.OnBtnFunTipClick));
        }
        mComposeItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(contentRoot, "item");
        mTargetItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(contentRoot, "item2");
        mTranslateBtn = ObjectCommon.GetChildUIButton(contentRoot, "b1");
        if (mTranslateBtn != null)
        {
            EventDelegate.Set(mTranslateBtn.onClick, new EventDelegate.Callback(this.OnBtnTranslateClick));
        }
        GameObject costInfo = ObjectCommon.GetChild(contentRoot, "cost_info");
        if (costInfo != null)
        {
            mLabCostLq = ObjectCommon.GetChildRichLabel(costInfo, "rl_lq");
            mLabCostMoney = ObjectCommon.GetChildRichLabel(costInfo, "rl_tq");
            if (mLabCostLq != null)
            { 
                mLabCostLq.text = string.Empty;
            }
            if (mLabCostMoney != null)
            {
                mLabCostMoney.text = string.Empty;
            }
        }
        costInfo = ObjectCommon.GetChild(contentRoot, "othercost_info");
        if (costInfo != null)
        {
            mLabCostBaseGem = ObjectCommon.GetChildRichLabel(costInfo, "rl_tq");
            if (mLabCostBaseGem != null)
            {
                mLabCostBaseGem.text = string.Empty;
            }
        }

        // Reuses a CUserBalancePanel already on trAnchor and adds one only if none is there.
        GameObject balanceRoot = ObjectCommon.GetChild(gameObject, "trAnchor");
        if (balanceRoot != null)
        {
            m_UserBalancePanel = balanceRoot.GetComponent<CUserBalancePanel>();
            if (m_UserBalancePanel == null)
            {
                m_UserBalancePanel = balanceRoot.AddComponent<CUserBalancePanel>();
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Handlers are registered before the query is sent, so the reply event has a handler when
        // it arrives.
        SetEventListen(true);
        InitQuickComposesGem();
    }

    /// <summary>
    /// Drops widget and data references. Event handlers are removed in OnClose, not here.
    /// </summary>
    public override void OnRemove()
    {
        mComposeItem = null;
        mTargetItem = null;
        mTranslateBtn = null;
        mLabCostLq = null;
        mLabCostMoney = null;
        mLabCostBaseGem = null;
        mGemListView = null;
        m_UserBalancePanel = null;
        mCurItemSheet = null;
        mTargetItemSheet = null;

        if (mCurSelectSlotList != null)
        {
            mCurSelectSlotList.Clear();
        }
        mCurSelectSlotList = null;

        if (mGemItemList != null)
        {
            mGemItemList.Clear();
        }
        mGemItemList = null;

        mPBQuery = null;
    }

    private bool mEveListen = false;
    /// <summary>
    /// The mEveListen guard turns a repeated call with the same value into a no-op, so handlers are
    /// not added twice or removed when absent.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            // Money events refresh the balance view only; they do not query costs again.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            // Query replies fill the cost labels, compose replies show the success text, check
            // events trigger a new query, and gem state events reload the whole panel.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.emEvent_GemQuick_Query, OnQuickComposeQueryResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.emEvent_GemQuick_Compose, OnQuickComposeTransResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.emEvent_GemQuick_Checked, OnItemCheckedResponse);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGemStateChange, OnStateChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOtherJewelStateChange, OnStateChanged);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.emEvent_GemQuick_Query, OnQuickComposeQueryResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.emEvent_GemQuick_Compose, OnQuickComposeTransResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.emEvent_GemQuick_Checked, OnItemCheckedResponse);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGemStateChange, OnStateChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOtherJewelStateChange, OnStateChanged);
        }
        mEveListen = bListen;
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    private void RefreshMoneyInfo(ClientEvent eve)
    {
        PlushMoney();
    }

    /// <summary>
    /// Does nothing when trAnchor was missing in Awake.
    /// </summary>
    public void PlushMoney()
    {
        if (m_UserBalancePanel != null)
        {
            m_UserBalancePanel.RefreshBalanceInfo();
        }
    }
    
    private void OnBtnCloseClick()
    {
        GameUIManager.instance.CloseWindowToRollback("quick_compose_panel");
    }

    private void OnBtnFunTipClick()
    {
        Singleton<HelpPanelManager>.GetInstance().ShowHelpWindow("quick_compose", 0);
    }

    /// <summary>
    /// Needs a cached query reply. It applies the click throttle, checks the unbound balance, then
    /// either composes at once or asks for confirmation with the costs spelled out.
    /// </summary>
    private void OnBtnTranslateClick()
    {
        if (mPBQuery == null)
        {
            return;
        }
        // A click less than one second after the last accepted one only shows a message. Rejected
        // clicks do not move the timer.
        if (Time.time - mLastComposeClick < 1f)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage("OPERATE_TOO_FREQUENCLY");
            return;
        }
        mLastComposeClick = Time.time;
        // The variable holds the UNBOUND_YUANBAO balance, compared with cost_ubyb. If the balance
        // is short, the confirm window calls GuideCharge instead of composing.
        int bindYuanbbao = Singleton<MoneyManger>.Instance.GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO);
        if (bindYuanbbao < mPBQuery.cost_ubyb)
        {
            string content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("consum_not_enough_noReplace"), ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundYuanBao, mPBQuery.cost_ubyb, TSizeType.TST_30));
            // 魔晶不足，去补充

            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(content, this.GuideCharge, null, TConsumeFunction.None);
            return;
        }
        // When both yuanbao costs are zero or below, the request is sent without confirmation.
        if (mPBQuery.cost_byb <= 0 && mPBQuery.cost_ubyb <= 0)
        {
            SendGemCompose();
        }
        else
        {
            string content = string.Empty;
            // Reached only when at least one of the two costs is positive. tips1 is used when
            // exactly one is nonzero and takes that cost as its second argument; tips2 takes both.
            // The first argument joins the cost_lingqi_actual and cost_money texts, each followed
            // by a space and left out when zero. Example: cost_byb 20 and cost_ubyb 0 pick this
            // branch with the BoundYuanBao text.
            if (mPBQuery.cost_byb != 0 && mPBQuery.cost_ubyb == 0)
            {
                content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("qiuck_compose_tips1"),
                    (mPBQuery.cost_lingqi_actual == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.LingQi, mPBQuery.cost_lingqi_actual, TSizeType.TST_30) + " ") +
                    (mPBQuery.cost_money == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundMoney, mPBQuery.cost_money, TSizeType.TST_30) + " "),
                    mPBQuery.cost_byb == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.BoundYuanBao, mPBQuery.cost_byb, TSizeType.TST_30));
            }
            else if (mPBQuery.cost_byb == 0 && mPBQuery.cost_ubyb != 0)
            {
                content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("qiuck_compose_tips1"),
                    (mPBQuery.cost_lingqi_actual == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.LingQi, mPBQuery.cost_lingqi_actual, TSizeType.TST_30) + " ") +
                    (mPBQuery.cost_money == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundMoney, mPBQuery.cost_money, TSizeType.TST_30) + " "),
                    mPBQuery.cost_ubyb == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundYuanBao, mPBQuery.cost_ubyb, TSizeType.TST_30));
            }
            else
            {
                content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("qiuck_compose_tips2"),
                    (mPBQuery.cost_lingqi_actual == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.LingQi, mPBQuery.cost_lingqi_actual, TSizeType.TST_30) + " ") +
                    (mPBQuery.cost_money == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundMoney, mPBQuery.cost_money, TSizeType.TST_30) + " "),
                    mPBQuery.cost_byb == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.BoundYuanBao, mPBQuery.cost_byb, TSizeType.TST_30) + " ",
                    mPBQuery.cost_ubyb == 0 ? string.Empty : ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundYuanBao, mPBQuery.cost_ubyb, TSizeType.TST_30));
            }
            // Composing happens only if the player confirms.
            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(content, SendGemCompose, null, TConsumeFunction.None);
        }
    }

    /// <summary>
    /// Reads the checkboxes again, so the request carries the current selection rather than the
    /// slots from the last query.
    /// </summary>
    private void SendGemCompose()
    {
        UpdateSelectSlotList();
        MsgGem.SendGemComposeTransRequest(mCurType, mCurIndex, mCurSelectSlotList);
    }

    /// <summary>
    /// ret_code 1 means success here. Any other code is shown as a message key and the labels are
    /// blanked, but mPBQuery keeps its earlier reply.
    /// </summary>
    private void OnQuickComposeQueryResponse(ClientEvent eve)
    {
        PBMsgGemComposeQuickQueryResponse pb = eve.GetParameter<PBMsgGemComposeQuickQueryResponse>(0);
        if (pb == null)
        {
            return;
        }
        if (pb.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage(pb.ret_code.ToString());
            ClearCost();
            return;
        }
        mPBQuery = pb;
        FlushCost();
    }

    /// <summary>
    /// Only shows text. The list and costs are rebuilt by OnStateChanged when a gem state event
    /// arrives.
    /// </summary>
    private void OnQuickComposeTransResponse(ClientEvent eve)
    {
        PBMsgGemComposeQuickComposeResponse pb = eve.GetParameter<PBMsgGemComposeQuickComposeResponse>(0);
        if (pb == null)
        {
            return;
        }
        if (pb.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage(pb.ret_code + string.Empty);
            return;
        }
        // com_gem_id is looked up as an item sheet so its name can fill the success text; an
        // unknown id shows nothing.
        ItemSheet item = Singleton<SheetManager>.GetInstance().GetItemSheet(pb.com_gem_id);
        if (item != null)
        {
            string text = Singleton<StrMgrEx>.GetInstance().GetStr("QuickCompose_Gem_Success");
            string content = string.Format(text, item.m_Name);
            // 升级成功
            Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(content, string.Empty);
        }
    }

    /// <summary>
    /// Runs when a row's check state changes. It sets the shared mEnoughGemPoint flag from the
    /// checked points, then queries costs again with the new slots. Example: with 48 needed, three
    /// checked level-3 gems give 3 × 16 = 48, so the flag becomes true.
    /// </summary>
    private void OnItemCheckedResponse(ClientEvent eve)
    {
        if (mCurNeedGemPoint <= CalculateCurGemPoint())
        {
            Singleton<GemSlotManager>.Instance.mEnoughGemPoint = true;
        }
        else
        {
            Singleton<GemSlotManager>.Instance.mEnoughGemPoint = false;
        }
        UpdateSelectSlotList();
        MsgGem.SendGemComposeQueryRequest(mCurType, mCurIndex, mCurSelectSlotList);
    }

    /// <summary>
    /// Only the first statelist entry is used. It becomes the current gem in GemSlotManager, and
    /// then the panel reloads from it.
    /// </summary>
    private void OnStateChanged(ClientEvent eve)
    {
        PBGemStateResponse response = null;
        if (eve != null && eve.GetParametersCout() > 0)
        {
            eve.GetParameter(out response, 0);
        }
        if (response == null || response.statelist == null || response.statelist.Count == 0)
        {
            return;
        }

        uint gem_type = response.statelist[0].gem_type;
        uint gem_index = response.statelist[0].gem_index;
        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(response.statelist[0].gem_sheet) as ItemSheet;
        Singleton<GemSlotManager>.GetInstance().SetCurGemInfo((TGemSlotType)gem_type, (byte)gem_index, itemSheet);
        InitQuickComposesGem();
    }

    /// <summary>
    /// Order matters here. CalculateNeedGemPoint needs both sheets, FlushInfo's default selection
    /// needs mCurNeedGemPoint, and UpdateSelectSlotList must read the checks FlushInfo just set
    /// before the query is sent.
    /// </summary>
    private void InitQuickComposesGem()
    {
        mCurItemSheet = Singleton<GemSlotManager>.Instance.GetCurGemItemSheet();
        if (mCurItemSheet != null)
        {
            // A gem of level 10 or more closes the panel instead of loading it.
            if (mCurItemSheet.gemLevel >= 10)
            {
                GameUIManager.instance.CloseWindowToRollback("quick_compose_panel");
                Singleton<MessageCodeMgr>.Instance.ShowMessage("Gem_MaxLevel_NotCompose");
                
                return;
            }
            // The target is found by the name stored in gemTarget. If the lookup gives no
            // ItemSheet, mTargetItemSheet is null and the needed points drop to zero.
            mTargetItemSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(mCurItemSheet.gemTarget) as ItemSheet;
        }
        mCurType = Singleton<GemSlotManager>.Instance.GetCurGemSlotType();
        mCurIndex = Singleton<GemSlotManager>.Instance.GetCurGemIndex();
        CalculateNeedGemPoint();
        FlushInfo();
        PlushMoney();
        UpdateSelectSlotList();
        MsgGem.SendGemComposeQueryRequest(mCurType, mCurIndex, mCurSelectSlotList);
    }

    private void FlushInfo()
    {
        FlushComposeItem();
        FlushTargetItem();
        FlushListView();
    }

    private void FlushComposeItem()
    {
        if (mComposeItem == null)
        {
            return;
        }
        mComposeItem.SetSheet(mCurItemSheet);
    }

    private void FlushTargetItem()
    {
        if (mTargetItem == null)
        {
            return;
        }
        // Without a target sheet the view keeps whatever it showed before.
        if (mTargetItemSheet == null)
        {
            return;
        }
        mTargetItem.SetSheet(mTargetItemSheet);
    }

    /// <summary>
    /// Rebuilds the rows from scratch. Bag gems pass the BagGem filter, lose other base types and
    /// higher levels, split into same-type and other-type groups, and are added same-type first.
    /// </summary>
    private void FlushListView()
    {
        List<TInvLocation> sameGemSortList = new List<TInvLocation>();
        List<TInvLocation> otherGemSortList = new List<TInvLocation>();
        if (mGemListView == null || mGemItemList == null)
        {
            return;
        }
        mGemListView.Clear();
        mGemItemList.Clear();
        PlayerInvManager.CItemFilterParam formulaParam = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.BagGem);
        
        List<TInvLocation> invGemList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(formulaParam, TItemAssemble.enBag);
        ExcludeGemSortList(ref invGemList);
        ReSortList(invGemList, ref sameGemSortList, ref otherGemSortList);

        FlushList(sameGemSortList);
        FlushList(otherGemSortList);
        // Runs after both FlushList calls, so the rows it checks exist and both lists are already
        // in CompareTo order.
        DefaultSelect(sameGemSortList, otherGemSortList);
        mGemListView.Move2Top();
    }

    /// <summary>
    /// Sorts the given list in place, which is how the caller's lists reach DefaultSelect already
    /// sorted. Null locations are skipped, but a null row component is still appended to
    /// mGemItemList, so later loops skip null entries.
    /// </summary>
    private void FlushList(List<TInvLocation> gemInvList)
    {
        if (mGemListView == null || mGemItemList == null)
        {
            return;
        }

        UIGemItem item = null;
        int count = gemInvList.Count;
        gemInvList.Sort(CompareTo);
        for (int i = 0; i < count; i++)
        {
            if (gemInvList[i] == null)
            {
                continue;
            }
            item = mGemListView.AddElmToList<UIGemItem>();
            if (item != null)
            {
                item.FillGem(gemInvList[i]);
                item.SetChecked(false);
            }
            if (mGemItemList != null)
            {
                mGemItemList.Add(item);
            }
        }
    }

    /// <summary>
    /// Walks from the current gem level downward, taking whole stacks until the running total
    /// reaches mCurNeedGemPoint. Within each level, same-type gems are taken before other-type
    /// gems, so higher-level and same-type gems are spent first. If the bag never reaches the
    /// total, every listed stack at or below the current level ends up selected and mEnoughGemPoint
    /// is left untouched. With no current gem sheet, nothing is selected.
    /// </summary>
    private void DefaultSelect(List<TInvLocation> sameInvList, List<TInvLocation> otherInvList)
    {
        bool bBreak = false;
        ItemSheet sheet = null;
        List<TInvLocation> selectList = new List<TInvLocation>();
        int preVal = 0;
        if (mCurItemSheet == null)
        {
            return;
        }
        int curLv = mCurItemSheet.gemLevel;
        // Levels run down to 1. No stack above curLv is in the lists, because ExcludeGemSortList
        // dropped those.
        for (int level = curLv; level > 0; level--)
        {
            if (bBreak)
            {
                break;
            }

            for (int i = 0; i < sameInvList.Count; i++)
            {
                if (sameInvList[i] == null)
                {
                    continue;
                }
                sheet = Singleton<PlayerInvManager>.GetInstance().GetItemSheet(sameInvList[i]);
                if (sheet == null)
                {
                    continue;
                }
                if (sheet.gemLevel == level)
                {
                    // Whole stacks are added, so the total can overshoot. Example: with 48 needed,
                    // a stack of four level-3 gems gives 64 and the search stops after it.
                    preVal += CalculateInvGemPiint(sameInvList[i], sheet);
                    selectList.Add(sameInvList[i]);
                    if (preVal >= mCurNeedGemPoint)
                    {
                        Singleton<GemSlotManager>.Instance.mEnoughGemPoint = true;
                        bBreak = true;
                        break;
                    }
                }
            }
            if (bBreak)
            {
                break;
            }

            for (int j = 0; j < otherInvList.Count; j++)
            {
                if (otherInvList[j] == null)
                {
                    continue;
                }
                sheet = Singleton<PlayerInvManager>.GetInstance().GetItemSheet(otherInvList[j]);
                if (sheet == null)
                {
                    continue;
                }
                if (sheet.gemLevel == level)
                {
                    preVal += CalculateInvGemPiint(otherInvList[j], sheet);
                    selectList.Add(otherInvList[j]);
                    if (preVal >= mCurNeedGemPoint)
                    {
                        Singleton<GemSlotManager>.Instance.mEnoughGemPoint = true;
                        bBreak = true;
                        break;
                    }
                }
            }
        }
        SelectGemItem(selectList);
    }

    /// <summary>
    /// Matches by Slot only, and every row with a matching slot gets checked.
    /// </summary>
    private void SelectGemItem(List<TInvLocation> gemInvList)
    {
        if (mGemItemList == null)
        {
            return;
        }
        for (int i = 0; i < gemInvList.Count; i++)
        {
            if (gemInvList[i] == null)
            {
                continue;

            }
            for (int j = 0; j < mGemItemList.Count; j++)
            {
                if (mGemItemList[j] == null)
                {
                    continue;
                }
                if (gemInvList[i].Slot == mGemItemList[j].GetSlot())
                {
                    mGemItemList[j].SetChecked(true);
                }
            }
        }
    }

    /// <summary>
    /// Blanks the three labels but keeps mPBQuery, so the compose button still acts on the last
    /// good reply.
    /// </summary>
    private void ClearCost()
    {
        if (mLabCostLq != null)
        {
            mLabCostLq.text = string.Empty;
        }
        if (mLabCostMoney != null)
        {
            mLabCostMoney.text = string.Empty;
        }
        if (mLabCostBaseGem != null)
        {
            mLabCostBaseGem.text = string.Empty;
        }
    }

    private void FlushCost()
    {
        FlushCostLq();
        FlushCostMoney();
        FlushCostGem();
    }

    private void FlushCostLq()
    {
        if (mLabCostLq == null)
        {
            return;
        }
        if (mPBQuery == null)
        {
            mLabCostLq.text = string.Empty;
            return;
        }
        // The label shows cost_lingqi_need, while the confirm text in OnBtnTranslateClick uses
        // cost_lingqi_actual.
        mLabCostLq.text = ClientRTextSupport.GetPriceRichTextEx(TConsumeType.LingQi, mPBQuery.cost_lingqi_need, TSizeType.TST_30);
    }

    private void FlushCostMoney()
    {
        if (mLabCostMoney == null)
        {
            return;
        }
        if (mPBQuery == null)
        {
            mLabCostMoney.text = string.Empty;
            return;
        }
        mLabCostMoney.text = ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundMoney, mPBQuery.cost_money, TSizeType.TST_30);
    }

    private void FlushCostGem()
    {
        if (mLabCostBaseGem == null)
        {
            return;
        }
        if (mPBQuery == null)
        {
            mLabCostBaseGem.text = string.Empty;
            return;
        }
        string text = string.Empty;
        // Each gem cost appears only when positive.
        if (mPBQuery.cost_byb_gem > 0)
        {
            text += ClientRTextSupport.GetPriceRichTextEx(TConsumeType.BoundYuanBao, mPBQuery.cost_byb_gem, TSizeType.TST_30);
        }
        if (mPBQuery.cost_ubyb_gem > 0)
        {
            // A space goes in only when the bound part is already there. Example: both costs
            // positive give "bound unbound", and only cost_ubyb_gem gives the unbound text alone.
            text += (text == string.Empty ? text : " ");
            text += ClientRTextSupport.GetPriceRichTextEx(TConsumeType.UnBoundYuanBao, mPBQuery.cost_ubyb_gem, TSizeType.TST_30);
        }
        mLabCostBaseGem.text = text;
    }

    /// <summary>
    /// 重新排序，把与当前宝石类型相同放起前面
    /// </summary>
    private void ReSortList(List<TInvLocation> invList, ref List<TInvLocation> simpleTypeList, ref List<TInvLocation> otherTypeList)
    {
        // Appends to the caller's lists and never clears them. It relies on ExcludeGemSortList
        // having run first, which removes locations whose sheet lookup gives null before gemType
        // is read here.
        if (invList == null || mCurItemSheet == null)
        {
            return;
        }
        
        TGemType curTpye = mCurItemSheet.gemType;
        ItemSheet gemSheet = null;
        int count = invList.Count;
        for (int i = 0; i < count; i++)
        {
            if (invList[i] == null)
            {
                continue;
            }
            gemSheet = Singleton<PlayerInvManager>.Instance.GetItemSheet(invList[i]);
            if (curTpye == gemSheet.gemType)
            {
                simpleTypeList.Add(invList[i]);
            }
            else
            {
                otherTypeList.Add(invList[i]);
            }
        }
    }

    /// <summary>
    /// Keeps only gems that share the current base type and are at or below the current level. The
    /// loop runs backward so a removal does not shift entries not yet visited.
    /// </summary>
    private void ExcludeGemSortList(ref List<TInvLocation> invList)
    {
        if (invList == null || mCurItemSheet == null)
        {
            return;
        }

        int curLv = mCurItemSheet.gemLevel;
        int baseType = mCurItemSheet.gemBaseType;
        ItemSheet gemSheet = null;
        int count = invList.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            gemSheet = Singleton<PlayerInvManager>.Instance.GetItemSheet(invList[i]);
            if (gemSheet == null)
            {
                invList.Remove(invList[i]);
            }
            else if (baseType != gemSheet.gemBaseType)
            {
                invList.Remove(invList[i]);
            }
            else if (curLv < gemSheet.gemLevel)
            {
                invList.Remove(invList[i]);
            }
        }
    }

    /// <summary>
    /// Collects the slots of checked rows in row order. If mGemItemList is null, the old list is
    /// left as it is.
    /// </summary>
    private void UpdateSelectSlotList()
    {
        if (mGemItemList == null)
        {
            return;
        }
        if (mCurSelectSlotList == null)
        {
            mCurSelectSlotList = new List<int>();
        }
        else
        {
            mCurSelectSlotList.Clear();
        }
        for (int i = 0, count = mGemItemList.Count; i < count; i++)
        {
            if (mGemItemList[i] == null)
            {
                continue;
            }

            if (mGemItemList[i].IsSelect())
            {
                mCurSelectSlotList.Add(mGemItemList[i].GetSlot());
            }
        }
    }

    /// <summary>
    /// Sums 4^(level-1) × count over checked rows whose GetGemData succeeds. Example: a level-2
    /// stack of 3 and a level-1 stack of 5 give 4 × 3 + 1 × 5 = 17.
    /// </summary>
    private int CalculateCurGemPoint()
    {
        int totalPoint = 0;
        int level = 0;
        int gemCount = 0;
        if (mGemItemList == null)
        {
            return 0;
        }
        for (int i = mGemItemList.Count, j = 0; j < i; j++)
        {
            if (mGemItemList[j] == null)
            {
                continue;
            }
            if (mGemItemList[j].IsSelect() && mGemItemList[j].GetGemData(out level, out gemCount))
            {
                totalPoint += Pow(4, level - 1) * gemCount;
                level = 0;
                gemCount = 0;
            }
        }
        return totalPoint;
    }

    private int CalculateInvGemPiint(TInvLocation inv, ItemSheet sheet)
    {
        if (inv == null || sheet == null)
        {
            return 0;
        }
        // Same formula for a bag location, using the count the inventory reports for the whole
        // stack.
        return Pow(4, sheet.gemLevel - 1) * Singleton<PlayerInvManager>.GetInstance().GetItemCount(inv);
    }

    /// <summary>
    /// Point gap between the target gem and the current gem. Example: current level 3 and target
    /// level 4 give 64 − 16 = 48. A missing sheet gives 0, so any selection, even none, counts as
    /// enough.
    /// </summary>
    private void CalculateNeedGemPoint()
    {
        if (mCurItemSheet == null)
        {
            mCurNeedGemPoint = 0;
            return;
        }
        if (mTargetItemSheet == null)
        {
            mCurNeedGemPoint = 0;
            return;
        }
        mCurNeedGemPoint = Pow(4, mTargetItemSheet.gemLevel - 1) - Pow(4, mCurItemSheet.gemLevel - 1);
    }

    private void ClearData()
    {
        if (mCurSelectSlotList != null)
        {
            mCurSelectSlotList.Clear();
        }
        if (mGemItemList != null)
        {
            mGemItemList.Clear();
        }
        mPBQuery = null;
    }
    
    /// <summary>
    /// Callback for the confirm window shown when the unbound balance is too low.
    /// </summary>
    private void GuideCharge()
    {
        Singleton<ChargeManager>.GetInstance().Go2Charge();
    }

    /// <summary>
    /// Integer power by repeated multiplication. A power of 0 or below gives 1, so a level-0 gem
    /// counts 1, the same as level 1.
    /// </summary>
    private int Pow(int value, int power)
    {
        int result = 1;
        while (power > 0)
        {
            power--;
            result *= value;
        }
        return result;
    }

    /// <summary>
    /// Sort order: null before non-null, then higher gem level first, with ties decided by
    /// CompateInv.
    /// </summary>
    private int CompareTo(TInvLocation xInv, TInvLocation yInv)
    {
        int xLevel = 0;
        int yLevel = 0;
        if (xInv == null && yInv == null)
        {
            return 0;
        }
        if (xInv != null && yInv == null)
        {
            return 1;
        }
        if (xInv == null && yInv != null)
        {
            return -1;
        }
        xLevel = Singleton<GemSlotManager>.Instance.GetGemLevel(xInv);
        yLevel = Singleton<GemSlotManager>.Instance.GetGemLevel(yInv);
        if (xLevel > yLevel)
        {
            return -1;
        }
        else if (xLevel == yLevel)
        {
            return Singleton<PlayerInvManager>.GetInstance().CompateInv(xInv, yInv);
        }
        else
        {
            return 1;
        }
    }
}
