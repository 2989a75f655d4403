/*
 * Drives the arena window: Awake wires the buttons, caches labels, builds four award slots and
 * subscribes five client events, while OnShow checks that the window is unlocked, requests the PvP
 * score ranking for the player's camp and redraws every section. The event handlers all accept a
 * null event, so OnShow calls them directly and the event manager calls them again when game data
 * changes, until OnRemove unsubscribes them. Rows of the nearby-players list are RankPlayerItem
 * instances that each read their own entry from RankNewManager by list index. ItemAwardNode shows
 * one reward item's icon and count and opens its tooltip on tap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using ZentaRix;
using T3GameClient;
using BellaZo;
using GalsaTix;

public class CArenaPanel : GameUIPanelBase
{
    /// <summary>
    /// The slots are split in half: FlushReward fills indices 0 and 1 with the current rank's
    /// rewards and indices 2 and 3 with the next rank's rewards.
    /// </summary>
    private const int MAXAWARD = 4;     // 最大的物品奖励数量
    private const int MAXRANK = 3;      // 最大的排名显示数量
    /// <summary>
    /// Bound to the head sprite and texture in Awake, filled with the player's sex, role and head
    /// file in OnShow, and cleared in OnRemove.
    /// </summary>
    private HeadIconBase mHeadIcon = new HeadIconBase();

    private UILabel m_BtnLabel;
    private UILabel m_TodayTimesLabel;
    private UILabel m_LevelLabel;
    private UILabel m_MyPowerLabel;
    private UILabel m_ScoreLabel;
    private UIRichLabel m_RankNumLabel;
    private UILabel m_VictoryLabel;
    private UILabel m_InterTipLabel;
    private UILabel m_CurHornourLabel;

    /// <summary>
    /// Slots are created only when the "group" child exists, so entries can stay null; FlushReward
    /// checks each slot before using it.
    /// </summary>
    private ItemAwardNode[] m_Award = new ItemAwardNode[MAXAWARD];
    private UIListView m_OtherPlayerList;

    /// <summary>
    /// Set by FlushReward when a current-rank reward item is unbound money, and read by the award
    /// tip; it stays 0 until such an item is seen and keeps its last value if a later reward has no
    /// money.
    /// </summary>
    private int m_AwardCoinNum = 0;
    private UILabel m_LeftTimeTxtLabel;

    void Awake()
    {

        // Most controls are looked up under this window node, but the close button is found from
        // the panel root.
        GameObject obj = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
        // 关闭按钮
        UIButton closeBtn = ObjectCommon.GetChildUIButton(this.gameObject, "trAnchor/Btn0");

        if (null != closeBtn)
        {
            EventDelegate.Set(closeBtn.onClick, OnCilckCloseBtn);
        }

        // 排行榜按钮
        UIButton rankBtn = ObjectCommon.GetChildUIButton(obj, "Btn1");

        if (null != rankBtn)
        {
            EventDelegate.Set(rankBtn.onClick, OnClickRankBtn);
        }

        // 报名按钮
        UIButton bookBtn = ObjectCommon.GetChildUIButton(obj, "Btn2");

        if (null != bookBtn)
        {
            EventDelegate.Set(bookBtn.onClick, OnClickBookBtn);

            // Caption of the sign-up button that FlushUI switches between join and cancel; if Btn2
            // is missing it stays null and FlushUI does nothing.
            m_BtnLabel = ObjectCommon.GetChildUILabel(bookBtn.gameObject, "Label");
        }

        // 商店按钮
        GameObject shopBtn = ObjectCommon.GetChild(obj, "Btn3");
        if (null != shopBtn)
        {
            // The shop uses a UIEventListener rather than a UIButton, which is why its handler
            // takes the clicked GameObject.
            UIEventListener shopBtnButton = UIEventListener.Get(shopBtn);
            if (null != shopBtnButton)
            {
                shopBtnButton.onClick = OnCilckShopBtn;
            }
        }

        // 购买按钮
        UIButton btn4 = ObjectCommon.GetChildUIButton(obj, "Btn4");
        if (null != btn4)
        {
            // The buy button is hidden and its handler has an empty body.
            btn4.gameObject.SetActive(false);
            EventDelegate.Set(btn4.onClick, OnClickBuyBtn);
        }

        // Tip按钮
        UIButton btn5 = ObjectCommon.GetChildUIButton(obj, "Btn5");
        if (null != btn5)
        {
            // The same handler is bound with 0 here and 1 on Btn6; the value selects whether
            // OnClickTipBtn shows the rules text or the award explanation.
            EventDelegate.Set(btn5.onClick, OnClickTipBtn, 0);
        }

        UIButton btn6 = ObjectCommon.GetChildUIButton(obj, "Btn6");
        if (null != btn6)
        {
            EventDelegate.Set(btn6.onClick, OnClickTipBtn, 1);
        }

        m_LeftTimeTxtLabel = ObjectCommon.GetChildUILabel(obj, "l_lefttime");
        // 今日可参加次数
        m_TodayTimesLabel = ObjectCommon.GetChildUILabel(obj, "Label1");


        // 我的竞技场部分
        m_MyPowerLabel = ObjectCommon.GetChildUILabel(obj, "l2");


        // 我的个人信息
        GameObject miscGroup = ObjectCommon.GetChild(obj, "group");

        if (miscGroup != null)
        {
            UISprite head_icon = ObjectCommon.GetChildUISlicedSprite(miscGroup, "head");
            UITexture head_tex = ObjectCommon.GetChildUITexture(miscGroup, "head_tex");
            if (mHeadIcon != null)
            {
                mHeadIcon.SetIcon(head_icon, head_tex);
            }


            // 自己的等级
            m_LevelLabel = ObjectCommon.GetChildUILabel(miscGroup, "Level");
            // 自己的积分
            m_ScoreLabel = ObjectCommon.GetChildUILabel(miscGroup, "Integration/num");
            // 自己的排名
            m_RankNumLabel = ObjectCommon.GetChildUIRichLabel(miscGroup, "Rank/num");
            //自己的当前荣誉
            m_CurHornourLabel = ObjectCommon.GetChildUILabel(miscGroup, "it2/l_num1");

            // 奖励部分
            GameObject awardGO = null;
            for (int i = 0; i < MAXAWARD; ++i)
            {
                // Award slots are looked up under the window node as "it0" to "it3"; if a child is
                // missing, InitNode returns early and that slot's InitValue and Clear do nothing.
                awardGO = ObjectCommon.GetChild(obj, "it" + i.ToString());

                m_Award[i] = new ItemAwardNode();
                m_Award[i].InitNode(awardGO);
            }
        }

        // 人员列表
        m_OtherPlayerList = ObjectCommon.GetChildUIListView(obj, "List/sv/ListView");

        // Tip 显示
        m_InterTipLabel = ObjectCommon.GetChildUILabel(obj, "Tip");

        // The five registrations here are removed with the same delegates in OnRemove, not in
        // OnClose, so a closed but not removed panel keeps updating.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEBattleScoreChanged, OnPlayerGetBaseZhanDouLi);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERECEIVEPVPRANK, OnReceivePeerList);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEPvPTimesChange, OnPvPTimesChange);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshMacth, FlushUI);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEPlayerRank, FlushRewardUI);
    }

    public override void OnShow(object showParam = null)
    {
        // When the arena window is not unlocked, only the message is shown and none of the labels
        // below are refreshed.
        if (!Singleton<UIController>.GetInstance().IsWindowOpened(Window.Arena))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("FUNC_NOTOPEN");
            return;
        }

        UserEntity ue = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (ue == null)
        {
            return;
        }

        if (m_InterTipLabel != null)
        {
            m_InterTipLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Arenatip");
        }

        // The player's camp type is cast to the ranking scope, so the request asks for the PvP
        // score ranking of that camp; later GERECEIVEPVPRANK and GEPlayerRank events redraw the
        // list and rewards.
        Singleton<RankNewManager>.GetInstance().RequireRankList((ERankScope)ue.mSSCampType, ERankType.ERank_PlayerPVPScore);

        // These direct calls draw with whatever the managers hold right now, before any reply to
        // the request above.
        OnPlayerGetBaseZhanDouLi(null);
        OnReceivePeerList(null);
        FlushUI(null);
        OnPvPTimesChange(null);
        FlushReward();

        // 显示自己的等级
        if (null != m_LevelLabel)
        {
            m_LevelLabel.text = ue.GetLevelValue().ToString();
        }

        if (null != m_LeftTimeTxtLabel)
        {
            m_LeftTimeTxtLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ArenaLeftTime");
        }

        if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData((int)ue.mPlayerSex, ue.mPlayerRole, Singleton<NewCharInfoManager>.GetInstance().GetSelfFileID());
        }

        // 自己的排名
        if (null != m_RankNumLabel)
        {
            m_RankNumLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_rank"), Singleton<RankNewManager>.GetInstance().mPVPRank);
        }

        // 自己的积分
        if (null != m_ScoreLabel)
        {
            m_ScoreLabel.text = ue.mPvPScore.ToString();
        }

        //自己的当前荣誉
        if (m_CurHornourLabel != null)
        {
            m_CurHornourLabel.text = ue.mPvPHonor.ToString();
        }

        Singleton<PresentManager>.GetInstance().WantGetPresentListFromServer();
    }

    /// <summary>
    /// Drops the cached references, empties the player list and removes the five event handlers
    /// registered in Awake.
    /// </summary>
    public override void OnRemove()     // 面版销毁
    {

        m_MyPowerLabel = null;
        m_LevelLabel = null;
        m_RankNumLabel = null;
        m_BtnLabel = null;
        m_TodayTimesLabel = null;
        m_InterTipLabel = null;
        m_VictoryLabel = null;

        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
        }

        if (m_OtherPlayerList != null)
        {
            m_OtherPlayerList.Clear();
            m_OtherPlayerList = null;
        }

        m_LeftTimeTxtLabel = null;
        m_CurHornourLabel = null;
        m_ScoreLabel = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERECEIVEPVPRANK, OnReceivePeerList);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEPvPTimesChange, OnPvPTimesChange);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBattleScoreChanged, OnPlayerGetBaseZhanDouLi);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshMacth, FlushUI);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEPlayerRank, FlushRewardUI);
    }

    /// <summary>
    /// Only the list rows are emptied here; labels and event subscriptions stay in place for the
    /// next OnShow.
    /// </summary>
    public override void OnClose()
    {
        if (m_OtherPlayerList != null)
        {
            m_OtherPlayerList.Clear();
        }
    }

    // 关闭按钮
    private void OnCilckCloseBtn()
    {
        // 关闭竞技场界面
        GameUIManager.instance.CloseWindowToRollback("arena_panel");
    }

    // 排行榜按钮
    private void OnClickRankBtn()
    {
        // The ranking window replaces this one, which is closed rather than left underneath.
        GameUIManager.instance.ShowWindow("rank_panel");
        GameUIManager.instance.CloseWindow("arena_panel");
    }

    // 商店按钮
    private void OnCilckShopBtn(GameObject button)
    {
        List<string> param = new List<string>();
        param.Add("0");
        param.Add("0");

        GameUIManager.instance.ShowWindow("store_panel", true, param);
    }

    // 购买按钮
    private void OnClickBuyBtn()
    {
    }

    // Tip按钮
    private void OnClickTipBtn(int index)
    {
        // For an index other than 0 or 1 the list stays empty and the method returns without
        // opening a window.
        List<string> param = new List<string>();
        if (index == 0)
        {
            param.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ArenaPlayTitle"));
            param.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ArenaPlayExplain"));
        }
        else if (index == 1)
        {
            // The honour amount is the fixed 20 and the coin amount comes from m_AwardCoinNum;
            // with 5000 coins recorded, the second argument is the coin icon markup followed by
            // "5000".
            string tips = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ArenaAwardExplin"),
                "<I=1,34,34>#ui_icon_1:rongyu</I>" + 20, "<I=1,34,34>#ui_icon_1:tongqian</I>" + m_AwardCoinNum);
            param.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ArenaAwardTitle"));
            param.Add(tips);
        }

        if (param.Count == 0)
        {
            return;
        }

        GameUIManager.instance.ShowWindow("arena_tips_panel", true, param);
    }

    // 报名按钮
    private void OnClickBookBtn()
    {
        // The sign-up caption is not changed here; FlushUI redraws it when GERefreshMacth arrives.
        Singleton<ActivityManager>.GetInstance().SendArenaBook();
    }

    // 刷新UI
    private void FlushUI(ClientEvent eve)
    {
        if (m_BtnLabel == null)
        {
            return;
        }

        // The arena sheet is found by the entry name PvPManager holds, and matching state for that
        // sheet and the arena counter decides the caption.
        uint pvpId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(Singleton<PvPManager>.GetInstance().m_EntryArenaName);

        if (Singleton<T3GameClient.TeamManager>.GetInstance().IsMatching(pvpId, ECounterType.counter_arena))
        {
            m_BtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("arena_cancle_join");
        }
        else
        {
            m_BtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("arena_join");
        }
    }

    // 显示自己的基础战斗力
    private void OnPlayerGetBaseZhanDouLi(ClientEvent eve)
    {
        UserEntity ue = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (ue == null)
        {
            return;
        }

        if (null != m_MyPowerLabel)
        {
            // Shows the player's battle score text, refreshed whenever GEBattleScoreChanged fires.
            m_MyPowerLabel.text = ue.GetBatScoreStr();
        }

        if (null != m_VictoryLabel)
        {
            m_VictoryLabel.text = Singleton<PvPManager>.GetInstance().c_Kills.ToString();
        }
    }

    private void FlushRewardUI(ClientEvent eve)
    {
        FlushReward();
    }

    private void OnReceivePeerList(ClientEvent eve)
    {
        List<PBMsgRankCharNode> sortedList = Singleton<RankNewManager>.GetInstance().getMyAroundFourPlayer();
        // The rank label is refreshed before the null check, so it updates even when no
        // nearby-player list is available yet.
        FlushRankLable();
        if (sortedList == null || m_OtherPlayerList == null)
        {
            return;
        }

        m_OtherPlayerList.Clear();
        // Only the row count is passed; each RankPlayerItem fetches its own entry by index in
        // OnInitItem.
        m_OtherPlayerList.AddItem<RankPlayerItem>(sortedList.Count, false);
        // 填充列表的时候 可以决定是否默认选中第一行
        m_OtherPlayerList.SetSelectByIndex(0);
    }

    // 刷新自己的可以次数
    private void OnPvPTimesChange(ClientEvent eve)
    {
        UserEntity ue = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (ue == null)
        {
            return;
        }

        // Stays 0 if the arena sheet is not a DungeonSheet, so the label then reads "done/0"; for
        // example 3 runs done of 5 allowed shows "3/5".
        int due = 0;

        int done = Singleton<TimeManager>.GetInstance().GetDoneTime(Singleton<SheetManager>.GetInstance().GetSheetIDByName(Singleton<PvPManager>.GetInstance().m_EntryArenaName), 12);
        DungeonSheet dunSh = Singleton<SheetManager>.GetInstance().GetSheetByName(Singleton<PvPManager>.GetInstance().m_EntryArenaName) as DungeonSheet;
        if (dunSh != null)
        {
            due = dunSh.GetDungeonMaxTimes();
        }

        // 自己竞技场剩余次数
        string res = string.Format("{0}/{1}", done, due);
        if (null != m_TodayTimesLabel)
        {
            m_TodayTimesLabel.text = res;
        }
    }

    // 刷新自己的排名
    private void FlushRankLable()
    {
        if (m_RankNumLabel != null)
        {
            m_RankNumLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_rank"), Singleton<RankNewManager>.GetInstance().mPVPRank);
        }            
    }

    // 刷新奖励物品数据
    private void FlushReward()
    {
        // Fills slots 0 and 1 from the current rank's reward and slots 2 and 3 from the next
        // rank's; if the current reward is null the method returns before the second half, leaving
        // slots 2 and 3 with their earlier content.
        DfnRewardItem[] items = null;
        RankRewardSheet rankRewards = Singleton<RankNewManager>.GetInstance().GetPVPRankRewardSheet();

        if (rankRewards != null)
        {
            items = rankRewards.GetRewardItem(Singleton<RankNewManager>.GetInstance().mPVPRank);
        }

        if (items == null)
        {
            return;
        }

        for (int i = 0; i < MAXAWARD/2; ++i)
        {
            if (m_Award != null && m_Award.Length > i && m_Award[i] != null)
            {
                // Slots beyond the reward's item count are cleared; a reward with one item shows
                // it in slot 0 and empties slot 1.
                if (items.Length > i)
                {
                    ItemSheet itmSh = Singleton<SheetManager>.GetInstance().GetItemSheet(items[i].Item);
                    if (itmSh == null)
                    {
                        m_Award[i].Clear();
                    }
                    else
                    {
                        if (itmSh.m_ItemType == TItemType.Horn)
                        {
                        }
                        else if (itmSh.m_ItemType == TItemType.UnboundMoney)
                        {
                            // Remembers the coin count so the award tip can show it.
                            m_AwardCoinNum = items[i].Count;
                        }

                        m_Award[i].InitValue(itmSh, items[i].Count);
                    }
                }
                else
                {
                    m_Award[i].Clear();
                }
            }
        }

        if (rankRewards != null)
        {
            items = rankRewards.GetNextRewardItem(Singleton<RankNewManager>.GetInstance().mPVPRank);
        }
        
        if (items == null)
        {
            return;
        }

        for (int i = 0; i < MAXAWARD / 2; ++i)
        {
            // The offset i + MAXAWARD / 2 maps i = 0 and 1 onto slots 2 and 3.
            if (m_Award != null && m_Award.Length > (i + MAXAWARD / 2) && m_Award[i + MAXAWARD / 2] != null)
            {
                if (items.Length > i)
                {
                    ItemSheet itmSh = Singleton<SheetManager>.GetInstance().GetItemSheet(items[i].Item);
                    if (itmSh == null)
                    {
                        m_Award[i + MAXAWARD / 2].Clear();
                    }
                    else
                    {
                        m_Award[i + MAXAWARD / 2].InitValue(itmSh, items[i].Count);
                    }
                }
                else
                {
                    m_Award[i + MAXAWARD / 2].Clear();
                }
            }
        }
    }
}
/// <summary>
/// One row of the nearby-players list; it reads its player from the manager's list at its own index
/// and its rank number from the matching entry of mAroundPlayerIndex.
/// </summary>
internal class RankPlayerItem : UIListItem
{
    private HeadIconBase mHeadIcon = new HeadIconBase();
    private GameObject m_ParentObject;
    private UILabel m_LevelLabel;
    private UILabel m_NameLabel;
    private UILabel m_ScoreLabel;
    private UILabel m_RankLabel;
    private UISprite m_RankImgSp;
    private UISprite m_BgSp;
    private UILabel m_BattleScoreLabel;
    private ExUIButton m_IconBtn;
    private UISprite m_Select;
    private UIButton m_ItemBtn;

    /// <summary>
    /// Clears a subset of the references; unlike OnDestroy it leaves the rank sprite, battle score
    /// label, selection sprite, button and head icon set.
    /// </summary>
    public void DataClear()
    {
        m_ParentObject = null;
        m_LevelLabel = null;
        m_NameLabel = null;
        m_ScoreLabel = null;
        m_RankLabel = null;
        m_BgSp = null;
        m_IconBtn = null;
    }

    /// <summary>
    /// Looks up the row's children, makes sure the row has a UIButton so a tap selects it, hides
    /// the selection sprite and blanks every text until OnInitItem fills them.
    /// </summary>
    void Awake()
    {
        m_ParentObject = gameObject;
        if (m_ParentObject == null)
        {
            return;
        }

        // 奖励积分
        m_ScoreLabel = ObjectCommon.GetChildUILabel(m_ParentObject, "jifen");

        // 排名标识数
        m_RankLabel = ObjectCommon.GetChildUILabel(m_ParentObject, "rank");

        // 等级
        m_LevelLabel = ObjectCommon.GetChildUILabel(m_ParentObject, "it/b1/rl");

        // 姓名
        m_NameLabel = ObjectCommon.GetChildUILabel(m_ParentObject, "NameLabel");


        UISprite head_icon = ObjectCommon.GetChildUISlicedSprite(m_ParentObject, "it/ss_icon");
        UITexture head_tex = ObjectCommon.GetChildUITexture(m_ParentObject, "it/head_tex");
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIcon(head_icon, head_tex);
        }

        // 排名图像
        m_RankImgSp = ObjectCommon.GetChildUISprite(m_ParentObject, "img2");

        // 背景光效
        m_BgSp = ObjectCommon.GetChildUISprite(m_ParentObject, "bg");

        // 玩家战斗力
        m_BattleScoreLabel = ObjectCommon.GetChildUILabel(m_ParentObject, "zhanli");

        // 玩家头像按钮
        m_IconBtn = ObjectCommon.GetChildExUIButton(m_ParentObject, "it/b1");

        // 选中背景图
        m_Select = ObjectCommon.GetChildUISprite(gameObject, "selecte");

        // A UIButton is added when the prefab has none, so the row is always clickable.
        m_ItemBtn = gameObject.GetComponent<UIButton>();
        if (m_ItemBtn == null)
        {
            m_ItemBtn = gameObject.AddComponent<UIButton>();
        }

        if (m_ItemBtn != null)
        {
            EventDelegate.Set(m_ItemBtn.onClick, OnClickBtn);
        }

        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(false);
        }

        if (m_IconBtn != null)
        {
            m_IconBtn.OnButtonClick = OnIconBtnClick;
        }

        if (m_BattleScoreLabel != null)
        {
            m_BattleScoreLabel.text = string.Empty;
        }

        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = string.Empty;
        }

        if (m_RankLabel != null)
        {
            m_RankLabel.text = string.Empty;
        }

        if (m_ScoreLabel != null)
        {
            m_ScoreLabel.text = string.Empty;
        }

        if (m_NameLabel != null)
        {
            m_NameLabel.text = string.Empty;
        }
    }

    private void OnIconBtnClick()
    {
        // The list is fetched again on click, so the row shows the entry currently at its index,
        // not the one it was drawn with.
        List<PBMsgRankCharNode> sortedList = Singleton<RankNewManager>.GetInstance().getMyAroundFourPlayer();
        if (sortedList == null || index >= sortedList.Count)
        {
            return;
        }

        int[] RankIndex = Singleton<RankNewManager>.GetInstance().mAroundPlayerIndex;
        PBMsgRankCharNode playerInfo = sortedList[index];
        if (playerInfo == null || RankIndex == null)
        {
            return;
        }

        // Another player's data is copied into the shared OtherCharInfo after clearing it, then
        // the menu is requested; the player's own row opens the property window instead.
        if (!Singleton<FriendManager>.GetInstance().IsMySelf(playerInfo.char_id))
        {
            // 如果是其他玩家->对方的菜单请求
            OtherCharInfo other = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();

            // 塞入变量
            other.Clear();
            other.playerId = playerInfo.char_id;
            other.name = playerInfo.char_name;
            other.teamid = 0;   // 只用于显示菜单
            other.power = playerInfo.char_battlescore;
            other.guildName = playerInfo.guild_name;
            other.camp = playerInfo.char_camp;
            other.role = (ERole)playerInfo.char_role;
            other.sex = (ESex)playerInfo.char_sex;
            other.level = playerInfo.char_level;
            other.headName = playerInfo.head_icon;

            Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(other, false);
        }
        else
        {
            // 显示属性面板
            GameUIManager.instance.ShowWindow("property_background_panel", true);
            // 关闭竞技场排名界面
            GameUIManager.instance.CloseWindow("rank_panel");
        }
    }

    public override void OnInitItem()
    {
        List<PBMsgRankCharNode> sortedList = Singleton<RankNewManager>.GetInstance().getMyAroundFourPlayer();
        // Rows whose index lies beyond the current list keep the blank texts set in Awake.
        if (sortedList == null || index >= sortedList.Count)
        {
            return;
        }

        int[] RankIndex = Singleton<RankNewManager>.GetInstance().mAroundPlayerIndex;
        PBMsgRankCharNode playerInfo = sortedList[index];
        if (playerInfo == null || RankIndex == null)
        {
            return;
        }

        if (m_NameLabel != null)
        {
            m_NameLabel.text = playerInfo.char_name;
        }

        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = playerInfo.char_level.ToString();
        }

        if (m_ScoreLabel != null)
        {
            m_ScoreLabel.text = playerInfo.rank_val.ToString();
        }

        if (m_BattleScoreLabel != null)
        {
            m_BattleScoreLabel.text = playerInfo.char_battlescore.ToString();
        }

        if (m_RankLabel != null && m_RankImgSp != null)
        {
            // Ranks 1 to 3 use a medal sprite and hide the text; any other rank shows formatted
            // text and hides the sprite. If the index is beyond mAroundPlayerIndex, both keep
            // their previous state.
            if (index < RankIndex.Length)
            {
                m_RankLabel.gameObject.SetActive(false);
                m_RankImgSp.gameObject.SetActive(true);

                int temp = RankIndex[index];
                if (temp == 1)
                {
                    m_RankImgSp.spriteName = "diyiming";
                }
                else if (temp == 2)
                {
                    m_RankImgSp.spriteName = "dierming";
                }
                else if (temp == 3)
                {
                    m_RankImgSp.spriteName = "disanming";
                }
                else
                {
					m_RankLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_rank"), temp);
                    m_RankLabel.gameObject.SetActive(true);
                    m_RankImgSp.gameObject.SetActive(false);
                }
            }
        }

        if (m_BgSp != null)
        {
            // 判断是否是自己
            if (playerInfo.char_name.Equals(UserEntity.UserName))
            {
                m_BgSp.spriteName = "2ziji";
            }
            else
            {
                m_BgSp.spriteName = "weixuanzhong";
            }

            // This switch runs after the self check and overwrites the background for list
            // positions 0 to 2, so it follows row position, not rank; the own row at index 1 still
            // gets "2dierming".
            switch (index)
            {
                case 0:
                    m_BgSp.spriteName = "1diyiming";            // 第一名的光效
                    break;
                case 1:
                    m_BgSp.spriteName = "2dierming";
                    break;
                case 2:
                    m_BgSp.spriteName = "3dierming";
                    break;
            }
        }

        if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData(playerInfo.char_sex, playerInfo.char_role, playerInfo.head_icon);
        }

        // Redrawing a row restores its highlight to match the list's current selection index.
        if (index == mSelectIndex)
        {
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }
    }

    public override void SetSelect(bool state)
    {
        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(state);
        }
    }

    private void OnClickBtn()
    {
        // Selection goes through the owning list view, not through SetSelect directly, so the list
        // tracks which row is chosen.
        listView.SetSelectByIndex(index);
    }

    void OnDestroy()
    {
        // Releases every cached reference and clears the head icon when the row object is
        // destroyed.
        m_ParentObject = null;
        m_LevelLabel = null;
        m_NameLabel = null;
        m_ScoreLabel = null;
        m_RankLabel = null;
        m_RankImgSp = null;
        m_BgSp = null;
        m_BattleScoreLabel = null;
        m_IconBtn = null;
        m_Select = null;
        m_ItemBtn = null;

        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }
}

/// <summary>
/// One reward slot made of an item icon and a count label; it remembers the last item shown so a
/// tap can open its tooltip.
/// </summary>
public class ItemAwardNode
{
    private UIIconBase m_IconBase;

    private UILabel m_NumLabel;
    private GameObject m_Go;
    private ItemSheet m_Sheet;
    public void InitNode(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        // The icon component is added on the "ss_icon" child, given that child's sliced sprite,
        // and gets a click listener that opens the tooltip.
        m_IconBase = ObjectCommon.AddChildComponent<UIIconBase>(obj, "ss_icon");
        if (m_IconBase != null)
        {
            m_IconBase.spirteIcon = ObjectCommon.GetChildUISlicedSprite(obj, "ss_icon");

            UIEventListener itemBtn = m_IconBase.gameObject.AddComponent<UIEventListener>();
            if (itemBtn != null)
            {
                itemBtn.onClick = OnClickItemBtn;
            }
        }

        m_NumLabel = ObjectCommon.GetChildUILabel(obj, "l_num");
		if (m_NumLabel != null)
        {
            m_NumLabel.text = string.Empty;
        }
    }

    public void OnClickItemBtn(GameObject obj)
    {
        // No tooltip opens until InitValue has stored an item sheet.
        if (m_Sheet == null)
        {
            return;           
        }

        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(m_Sheet, ShowTipsType.STT_ItemSheet);
    }

    public void InitValue(ItemSheet itemSheet, int num)
    {
        // Does nothing when the slot was never bound or the sheet is null, leaving the previous
        // display.
        if (m_IconBase == null || m_NumLabel == null || itemSheet == null)
        {
            return;
        }

        m_Sheet = itemSheet;
        m_IconBase.FlushItemIcon(itemSheet.m_Atlas, itemSheet.m_Icon);
        // Counts of 100000 or more are shown in ten-thousands with the "Myriad" string after them,
        // using integer division: 250000 becomes "25" and 123456 becomes "12", while 99999 stays
        // "99999".
        if (num >= 100000)
        {
            num /= 10000;
            m_NumLabel.text = string.Format("{0}{1}", num.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Myriad"));
        }
        else
        {
            m_NumLabel.text = num.ToString();
        }
    }

    public void Clear()
    {
        if (m_IconBase != null)
        {
            m_IconBase.ClearItem();
        }
        if (m_NumLabel != null)
        {
            m_NumLabel.text = string.Empty;
        }
    }
}
