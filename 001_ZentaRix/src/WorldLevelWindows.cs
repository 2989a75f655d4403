/*
 * Drives a world-level ranking window. WorldLevelPanel, when shown, sets the shared SelectIndex on
 * the WorldLevelManager singleton to the last unlocked tier, subscribes to four client events,
 * requests world-level info, and fills its header and tab list. Each WLNameListViewItem tab shows
 * one tier's description and is enabled only below the unlocked count. A tab click stores its
 * index as SelectIndex and raises GEFlushWorldLevelPlayerInfo, which the panel handles by
 * rebuilding the ranking list. Each WLPlayerListViewItem reads that same SelectIndex to pick its
 * award map and player list, so SelectIndex must be set before the rows initialise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using Common;
using BellaZo;
using T3GameClient;

/// <summary>
/// 世界等级行
/// </summary>
class WLNameListViewItem : UIListItem
{

    private UILabel    m_Name         = null;         //  页签名字
    private UISprite   m_Select       = null;         //  页签选中项
    
    /// <summary>
    /// Looks up the child widgets once. The highlight starts hidden, so only SetSelect shows it.
    /// EventDelegate.Set replaces any handlers already on onClick, which leaves this row's click as
    /// the single one bound.
    /// </summary>
    void Awake()
    {
        this.m_Name = ObjectCommon.GetChildUILabel(this.gameObject, "name");
        this.m_Select = ObjectCommon.GetChildUISprite(this.gameObject, "select");
        if (this.m_Select != null)
        {
            this.m_Select.gameObject.SetActive(false);
        }

        UIButton btn = this.gameObject.GetComponent<UIButton>();

        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, this.OnWLNameClick);
        }
    }
    
    void OnDestroy()
    {
        this.m_Name = null;
        this.m_Select = null;
    }

    /// <summary>
    /// A negative mIndex leaves the row untouched. The tab whose index equals the stored
    /// SelectIndex replays the click path, so it both highlights itself and raises the player-list
    /// refresh when the tabs are built.
    /// </summary>
    public override void OnInitItem()
    {
        int maxCnt = Singleton<WorldLevelManager>.GetInstance().GetCurWorldLevelMaxCnt();
        if(mIndex > -1)
        {
            if (this.m_Name != null)
            {
                m_Name.text = Singleton<WorldLevelManager>.GetInstance().GetWorldLevelDesByIndex(mIndex);
            }

            if(mIndex == Singleton<WorldLevelManager>.GetInstance().SelectIndex)
            {
                OnWLNameClick();
            }

            UIButton btn = this.gameObject.GetComponent<UIButton>();

            if(btn == null)
            {
                return;
            }

            // Tabs at or beyond the unlocked count are disabled. For example, with maxCnt 3, tabs
            // 0, 1 and 2 stay clickable.
            btn.isEnabled = mIndex < maxCnt;
        }
    }

    public override void SetSelect(bool state)
    {
        if(this.m_Select != null)
        {
            this.m_Select.gameObject.SetActive(state);
        }
    }

    /// <summary>
    /// SelectIndex is written before the event is raised. The panel's FlushWorldLevelPlayerList and
    /// every player row read SelectIndex when the event is handled, so reversing the order would
    /// show the previous tier.
    /// </summary>
    private void OnWLNameClick()
    {
        if(mIndex < 0)
        {
            return;
        }

        Singleton<WorldLevelManager>.GetInstance().SelectIndex = mIndex;
        this.listView.SetSelectByIndex(mIndex);

        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushWorldLevelPlayerInfo);
    }

}

/// <summary>
/// 世界等级玩家排名行
/// </summary>
class WLPlayerListViewItem : UIListItem
{

    private UISprite m_Select = null;
    private UILabel m_NameLabel = null;
    private UISprite m_RankImgSp = null;
    private UILabel m_RankLabel = null;
    private UILabel m_ProfessionLabel = null;
    private UILabel m_DynamicLabel = null;
    private UILabel m_LevelLabel = null;
    private GameObject m_LevelLabelObj = null;
    private GameObject m_PlayerHeadObj = null;
    private UIGameItemEx2 mRewardItem = null;
    /// <summary>
    /// Holds the player last bound by FlushPlayerInfo. The head click returns early while it is
    /// null.
    /// </summary>
    private PBWLPlayerInfo m_pbWlPlayerInfo = null;
    private UISprite m_Camp = null;  //  阵营
    private UISprite m_bg = null;  //  背景

    private UIButton m_ItemBtn = null;


    /// <summary>
    /// Both strings are static, so they are shared by all rows and reloaded in every Awake.
    /// static_string is used as a format with the rank number as its argument.
    /// </summary>
    private static string static_string = string.Empty;
    private static string static_noplayer = string.Empty;

    /// <summary>
    /// Bound to the head sprite and texture in Awake, filled per player in FlushPlayerInfo, and
    /// cleared in OnDestroy.
    /// </summary>
    private HeadIconBase mHeadIcon = new HeadIconBase();
         
    void Awake()
    {
        this.m_Select = ObjectCommon.GetChildUISprite(this.gameObject, "select");
        if (this.m_Select != null)
        {
            this.m_Select.gameObject.SetActive(false);
        }
        this.m_NameLabel = ObjectCommon.GetChildUILabel(this.gameObject, "l1");
        this.m_RankImgSp = ObjectCommon.GetChildUISprite(this.gameObject, "Img0");
        this.m_RankLabel = ObjectCommon.GetChildUILabel(this.gameObject, "l0");
        this.m_ProfessionLabel = ObjectCommon.GetChildUILabel(this.gameObject, "l3");
        this.m_DynamicLabel = ObjectCommon.GetChildUILabel(this.gameObject, "l4");
        this.m_LevelLabel = ObjectCommon.GetChildUILabel(this.gameObject, "l2");
        this.m_LevelLabelObj = ObjectCommon.GetChild(this.gameObject, "l2");
        this.m_PlayerHeadObj = ObjectCommon.GetChild(this.gameObject, "head");

        if (this.m_PlayerHeadObj != null)
        {
            UISprite PicButton = ObjectCommon.GetChildUISlicedSprite(this.m_PlayerHeadObj, "ss");
            UITexture crossTex_head = ObjectCommon.GetChildUITexture(this.m_PlayerHeadObj, "head_tex");

            if (this.mHeadIcon != null)
            {
                this.mHeadIcon.SetIcon(PicButton, crossTex_head);
            }

            UIButton btnComponent = ObjectCommon.GetChildComponent<UIButton>(this.m_PlayerHeadObj, "ss");
            if (btnComponent != null)
			{
                EventDelegate.Set(btnComponent.onClick, this.OnGuildMasterHeadClick);		
			}
        }
        //  奖励物品0

        GameObject item_root0 = ObjectCommon.GetChild(this.gameObject, "it");
        if (item_root0 != null)
        {
            // The reward widget is added as a component at runtime and cleared, so a row without
            // an award shows nothing.
            this.mRewardItem = item_root0.AddComponent<UIGameItemEx2>();
            this.mRewardItem.Clear();
        }

        this.m_ItemBtn = this.gameObject.GetComponent<UIButton>();
        if(this.m_ItemBtn != null)
        {
            EventDelegate.Set(this.m_ItemBtn.onClick, this.OnClickBtn);
        }

        this.m_Camp = ObjectCommon.GetChildUISprite(this.gameObject, "Img1"); //  阵营
        this.m_bg = ObjectCommon.GetChildUISprite(this.gameObject, "ss0"); //   背景

        static_string = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Rank_Ranking");
        static_noplayer = GalsaTix.StringManagerParser.instance().GetStaticStringVal("WorldLevelNoPlayer");
    }

    /// <summary>
    /// Clears the head icon and reward widget before dropping the references, so they release what
    /// they hold.
    /// </summary>
    void OnDestroy()
	{
		this.m_Select = null;
        this.m_NameLabel = null;
        this.m_RankImgSp = null;
        this.m_RankLabel = null;
        this.m_ProfessionLabel = null;
        this.m_DynamicLabel = null;
        this.m_LevelLabel = null;
        this.m_LevelLabelObj = null;
        this.m_PlayerHeadObj = null;

        if (this.mHeadIcon != null)
        {
            this.mHeadIcon.Clear();
            this.mHeadIcon = null;
        }

        if (this.mRewardItem != null)
        {
            this.mRewardItem.Clear();
        }
       
        this.mRewardItem = null;
        this.m_Camp = null;
        this.m_bg = null;
        this.m_ItemBtn = null;
    }

    /// <summary>
    /// The award map is keyed by 1-based rank, while the player list is 0-based, like mIndex. With
    /// 10 awards, rows 0 to 9 exist, and row 4 reads award key 5 and player entry 4. A row outside
    /// the award count, or one whose key is missing, is left unfilled.
    /// </summary>
    public override void OnInitItem()
    {
        int selectIndex = Singleton<WorldLevelManager>.GetInstance().SelectIndex;

        Dictionary<int, PBWLAward> AwardMap = Singleton<WorldLevelManager>.GetInstance().GetWorldLevelRankRewardsInfo(selectIndex);

        List<PBWLPlayerInfo> wlPlayerInfoList = Singleton<WorldLevelManager>.GetInstance().GetPlayerInfoByIndex(selectIndex);

        if (AwardMap == null)
        {
            return;
        }
       
        int count = AwardMap.Count;

        if (this.mIndex < 0 || this.mIndex >= count)
        {
            return;
        }

        if (!AwardMap.ContainsKey(this.mIndex + 1))
        {
            return;
        }

        PBWLAward pbWlAward = AwardMap[this.mIndex + 1];
        FlushRank();
        FlushPlayerInfo(wlPlayerInfoList);
        FlushRewardItem(pbWlAward);
    }

    /// <summary>
    /// Both widgets are required because the default case switches both of them.
    /// </summary>
    void FlushRank()
    {
        if(this.m_RankImgSp == null || this.m_RankLabel == null)
        {
            return;
        }

        this.m_RankLabel.gameObject.SetActive(false);
        this.m_RankImgSp.gameObject.SetActive(true);

        int rankNum = this.mIndex + 1;
        // Ranks 1 to 3 show a fixed image. Other ranks hide the image and format the text instead.
        // For example, mIndex 6 gives rankNum 7 and String.Format(static_string, 7).
        switch (rankNum)
        {
            case 1:
                    this.m_RankImgSp.spriteName = "diyiming";
                    break;
            
            case 2:
                    this.m_RankImgSp.spriteName = "dierming";
                    break;

            case 3:
                    this.m_RankImgSp.spriteName = "disanming";
                break;

            default:
                    this.m_RankLabel.gameObject.SetActive(true);
                    this.m_RankImgSp.gameObject.SetActive(false);
                    this.m_RankLabel.text = String.Format(static_string, rankNum);
                break;
        }
    }

    /// <summary>
    /// Fills the row from the player at mIndex. When the list is shorter than the award rows, the
    /// extra rows show the no-player text. For example, 3 players and 10 awards leave rows 3 to 9
    /// as placeholders.
    /// </summary>
    void FlushPlayerInfo(List<PBWLPlayerInfo> pbWlPlayerInfoList)
    {
        if(pbWlPlayerInfoList == null || this.mIndex >= pbWlPlayerInfoList.Count || this.mIndex < 0)
        {
            if (this.m_NameLabel != null)
            {
                this.m_NameLabel.gameObject.SetActive(false);
            }

            if (this.m_PlayerHeadObj != null)
            {
                this.m_PlayerHeadObj.SetActive(false);
            }

            if (this.m_ProfessionLabel != null)
            {
                this.m_ProfessionLabel.gameObject.SetActive(false);
            }

            if (this.m_LevelLabelObj != null)
            {
                this.m_LevelLabelObj.SetActive(false);
            }

            if (this.m_DynamicLabel != null)
            {
                this.m_DynamicLabel.gameObject.SetActive(true);
                this.m_DynamicLabel.text = static_noplayer; //  此处存放无玩家上榜信息
            }

            if(this.m_Camp != null)
            {
                this.m_Camp.gameObject.SetActive(false);
            }
        }
        else
        {
            PBWLPlayerInfo pbWlPlayerInfo = pbWlPlayerInfoList[this.mIndex];

            // A null entry returns here, which also skips the background update below.
            if(pbWlPlayerInfo == null)
            {
                return;
            }

            m_pbWlPlayerInfo = pbWlPlayerInfo;

            if (this.m_NameLabel != null)
            {
                this.m_NameLabel.gameObject.SetActive(true);
                this.m_NameLabel.text = pbWlPlayerInfo.player_name;
            }

            if (this.m_PlayerHeadObj != null)
            {
                this.m_PlayerHeadObj.SetActive(true);
            }

            if (this.mHeadIcon != null)
            {
                this.mHeadIcon.SetIconData(pbWlPlayerInfo.sex, pbWlPlayerInfo.role_type, pbWlPlayerInfo.icon);
            }

            if (this.m_ProfessionLabel != null)
            {
                this.m_ProfessionLabel.gameObject.SetActive(true);
                this.m_ProfessionLabel.text = ClientCommon.GetRoleName((ERole)pbWlPlayerInfo.role_type);
            }

            if (this.m_LevelLabelObj != null)
            {
                this.m_LevelLabelObj.SetActive(true);
            }

            if (this.m_LevelLabel != null)
            {
                this.m_LevelLabel.text = pbWlPlayerInfo.player_level.ToString();
            }

            if (this.m_DynamicLabel != null)
            {
                this.m_DynamicLabel.gameObject.SetActive(false);
            }

            // The camp sprite is shown only for camp_type 1 to 3, and its name is built by
            // formatting that number. Any other value hides the camp sprite.
            if (this.m_Camp != null && pbWlPlayerInfo.camp_type >= 1 && pbWlPlayerInfo.camp_type <= 3)
            {
                this.m_Camp.gameObject.SetActive(true);
                string campName = String.Format("zhenying{0}", pbWlPlayerInfo.camp_type);
                this.m_Camp.spriteName = campName;
            }
            else if (this.m_Camp != null)
            {
                this.m_Camp.gameObject.SetActive(false);
            }
        }

        if (this.m_bg != null)
        {
            //  选择的是自己当前世界等级界面则要加亮
            if (this.mIndex == Singleton<WorldLevelManager>.GetInstance().CurWorldLevel)
            {
                this.m_bg.spriteName = "2ziji";
            }
            else
            {
                this.m_bg.spriteName = "weixuanzhong";
            }
            switch(this.mIndex)
            {
                case 0:
                    this.m_bg.spriteName = "1diyiming";
                    break;

                case 1:
                    this.m_bg.spriteName = "2dierming";
                    break;

                case 2:
                    this.m_bg.spriteName = "3dierming";
                    break;
            }
        }
    }

    //  刷新奖励物品
    private void FlushRewardItem(PBWLAward pbWlAward)
    {
        if (this.mRewardItem == null)
            return;

        if (pbWlAward == null)
        {
            mRewardItem.Clear();
        }
        else
        {
            ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(pbWlAward.item_sheet) as ItemSheet;
            this.mRewardItem.SetSheet(sheet, pbWlAward.count, true);
        }
    }

    public override void SetSelect(bool state)
    {
        if(this.m_Select != null)
        {
            this.m_Select.gameObject.SetActive(state);
        }
    }

    
    /// <summary>
    /// Clicking another player's head fills the shared OtherCharInfo and asks for the player menu.
    /// Clicking your own head opens the property panel and closes rank_panel instead.
    /// </summary>
    void OnGuildMasterHeadClick()
    {
        if(m_pbWlPlayerInfo == null)
        {
            return;
        }
        if (!Singleton<FriendManager>.GetInstance().IsMySelf(m_pbWlPlayerInfo.player_id))
        {
            OtherCharInfo otherCharInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
            // Clear runs first so that fields from a previous use of the shared info object do not
            // carry over. Team, power and guild are then set to zero or empty, because the ranking
            // entry is not read for them.
            otherCharInfo.Clear();
            otherCharInfo.playerId = m_pbWlPlayerInfo.player_id;
            otherCharInfo.name = m_pbWlPlayerInfo.player_name;
            otherCharInfo.teamid = 0;
            otherCharInfo.power = 0;
            otherCharInfo.guildName = "";
            otherCharInfo.camp = m_pbWlPlayerInfo.camp_type;
            otherCharInfo.role = (ERole)m_pbWlPlayerInfo.role_type;
            otherCharInfo.sex = (ESex)m_pbWlPlayerInfo.sex;
            otherCharInfo.level = m_pbWlPlayerInfo.player_level;
            otherCharInfo.headName = m_pbWlPlayerInfo.icon;
            Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(otherCharInfo, true);      //  弹出界面
        }
        else
        {
            GameUIManager.instance.ShowWindow("property_background_panel", true, null, null);
            GameUIManager.instance.CloseWindow("rank_panel");
            return;
        }
    }

    /// <summary>
    /// Only moves the list highlight. Unlike a tab click, it does not change SelectIndex or raise
    /// an event.
    /// </summary>
    private void OnClickBtn()
    {
        if (this.listView != null)
        {
            this.listView.SetSelectByIndex(mIndex);
        }
    }

}

/// <summary>
/// 世界等级界面
/// </summary>
public class WorldLevelPanel : GameUIPanelBase
{
    /// <summary>
    /// Tracks whether the four event handlers are registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    private bool			 mEveListen = false;

    private UILabel          m_WorldLevelLabel      = null;        //  世界等级
    private UILabel          m_ExpAddPercentLabel   = null;        //  经验加成百分比
    private UIListView       m_WorldLevelNameList   = null;        //  世界等级页签
    private UIListView       m_WorldLevelPlayerList = null;        //  玩家排名列表


	/// <summary>
	/// If "Anchor/Window" is missing, all four widget references stay null, and every Flush method
	/// returns early.
	/// </summary>
	void Awake ()
	{
        UIButton btnComponent = ObjectCommon.GetChildComponent<UIButton>(this.gameObject, "trAnchor/Btn0");
        if (btnComponent != null)
        {
            EventDelegate.Set(btnComponent.onClick, this.OnClickCloseBtn);
        }

        GameObject window = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
        if(window != null)
        {
            GameObject right = ObjectCommon.GetChild(window, "right");
            btnComponent = ObjectCommon.GetChildComponent<UIButton>(right, "b_t");
            if(btnComponent != null)
            {
                EventDelegate.Set(btnComponent.onClick, this.OnClickHelpBtn);
            }

            m_WorldLevelLabel = ObjectCommon.GetChildComponent<UILabel>(right, "num");
            m_ExpAddPercentLabel = ObjectCommon.GetChildComponent<UILabel>(right, "exp");
            m_WorldLevelNameList = ObjectCommon.GetChildComponent<UIListView>(window, "listview1/ListView");
            m_WorldLevelPlayerList = ObjectCommon.GetChildComponent<UIListView>(window, "listview2/ListView");
        }
	}

    /// <summary>
    /// The selection defaults to the last unlocked tier. A maxCnt of 5 gives SelectIndex 4, and 0
    /// stays 0. Listening starts before the request goes out, so any of the four events raised
    /// afterwards reach the panel. The two flushes then draw from whatever the manager already
    /// holds.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        int maxCnt = Singleton<WorldLevelManager>.GetInstance().GetCurWorldLevelMaxCnt();
        if (maxCnt > 0)
        {
            --maxCnt;
        }
        Singleton<WorldLevelManager>.GetInstance().SelectIndex = maxCnt;

        SetEventListen(true);
        LorvoNor.MsgWorldLevel.SendGetWorldLevelInfoRequest(Singleton<WorldLevelManager>.GetInstance().GetWorldLevelIdList());
        FlushWorldLevelInfo(null);
        FlushWorldLevelNameList(null);
    }

    public override void OnRemove()
    {
       
    }

    /// <summary>
    /// Unsubscribes so a closed panel no longer reacts to level-up or world-level events.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
    }

    //  设置事件监听
    private void SetEventListen(bool bListen)
    {
        // Returns early when the requested state is the current one, so repeated show or close
        // calls do not register handlers twice or remove handlers that were never added.
        if (bListen == this.mEveListen) return;

        if (bListen)
        {
            // Both a level-up and an explicit world-level refresh update the header labels.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOnLevelUp, FlushWorldLevelInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushWorldLevelInfo, FlushWorldLevelInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushWorldLevelNameInfo, FlushWorldLevelNameList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushWorldLevelPlayerInfo, FlushWorldLevelPlayerList);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOnLevelUp, FlushWorldLevelInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushWorldLevelInfo, FlushWorldLevelInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushWorldLevelNameInfo, FlushWorldLevelNameList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushWorldLevelPlayerInfo, FlushWorldLevelPlayerList);
        }
        this.mEveListen = bListen;

    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("worldlv_panel");
    }

    private void OnClickHelpBtn()
    {
        Singleton<HelpPanelManager>.GetInstance().ShowHelpWindow("worldlv_panel", 0);
    }

    //  刷新世界等级信息
    private void FlushWorldLevelInfo(ClientEvent eve)
    {
        // Both labels must exist, because each refresh writes both of them. A percent of 20 is
        // shown as "20%".
        if(m_WorldLevelLabel == null || m_ExpAddPercentLabel == null)
        {
            return;
        }

        this.m_WorldLevelLabel.text = Singleton<WorldLevelManager>.GetInstance().CurWorldLevel.ToString();
        this.m_ExpAddPercentLabel.text = string.Format("{0}%", Singleton<WorldLevelManager>.GetInstance().GetCurExpAddPercent(true).ToString());
    }

    //  刷新世界等级列表
    private void FlushWorldLevelNameList(ClientEvent eve)
    {
        // The current tab count is compared with the unlocked count.
        if(m_WorldLevelNameList == null)
        {
            return;
        }

        int count = m_WorldLevelNameList.dataCount;
        int maxCnt = Singleton<WorldLevelManager>.GetInstance().GetCurWorldLevelMaxCnt();
        // The tabs are rebuilt only when the unlocked count changes. An unchanged count keeps the
        // existing tabs and moves the highlight and player list to the stored selection.
        if (count == maxCnt)
        {
            if (count > 0)
            {
                this.m_WorldLevelNameList.SetSelectByIndex(Singleton<WorldLevelManager>.GetInstance().SelectIndex);
                FlushWorldLevelPlayerList(null);
            }
            return;
        }

        // When the count has changed, a count of zero or less empties the tabs. Any other count
        // clears and rebuilds exactly maxCnt tabs. Clearing first keeps new tabs from being
        // appended to old ones. The rebuilt tab matching SelectIndex then raises the player-list
        // refresh through its own OnInitItem.
        count = maxCnt;

        if (count <= 0)
        {
            m_WorldLevelNameList.Clear();
            return;
        }

        this.m_WorldLevelNameList.Clear();
        this.m_WorldLevelNameList.AddItem<WLNameListViewItem>(count, false);
    }

    //  刷新玩家排名列表
    private void FlushWorldLevelPlayerList(ClientEvent eve)
    {
        // The list is cleared first, so a tier with no award map shows an empty list rather than
        // stale rows. One row is added per award entry, and the first row is highlighted. Each row
        // reads SelectIndex itself, so no tier is passed in here.
        if (this.m_WorldLevelPlayerList == null)
        {
            return;
        }

        this.m_WorldLevelPlayerList.Clear();

        int selectIndex = Singleton<WorldLevelManager>.GetInstance().SelectIndex;

        Dictionary<int, PBWLAward> AwardMap = Singleton<WorldLevelManager>.GetInstance().GetWorldLevelRankRewardsInfo(selectIndex);

        if(AwardMap == null)
        {
            return;
        }

        int count = AwardMap.Count;
        this.m_WorldLevelPlayerList.AddItem<WLPlayerListViewItem>(count, false);
        this.m_WorldLevelPlayerList.SetSelectByIndex(0);
    }
}
