/*
 * Drives the guild drunkery panel. Awake binds the labels, buttons and four wine-material slots
 * under Anchor/Window0, and OnShow fills them from the GuildManager singleton's guild config,
 * building and member data and from the user entity. Clicking a slot goes through OnClickItem,
 * which changes m_Index; PlushWine then shows that wine's contribution cost, icon and experience
 * gain. The make-wine and banquet buttons open the shared affirm_panel with a confirm callback
 * that sends a guild request, and the matching server events re-run the refresh methods while the
 * panel is shown. Two once-a-second countdowns hide each button until its remaining time runs out.
 */
using UnityEngine;
using ZentaRix;
using System;
using Common;
using T3GameClient;
using BellaZo;


internal class CGuildChateauPanel : GameUIPanelBase
{
	UILabel m_Exp;
	UILabel m_Level;
	UILabel m_Money;
	UILabel m_Times;
	UILabel m_Expend;
	
	UISlicedSprite m_Icon;
    private UIIconBaseEx m_IconBase = new UIIconBaseEx();
	UILabel m_ExpengYuanbao;
	
	UILabel m_CD;
	UILabel m_CD1;
	
	UIButton m_MakeWineBtn;
	/// <summary>
	/// Seconds left before the make-wine button returns, copied from the member data in
	/// PlushMakeWineTime and reduced by one on each UpdateMakeWineTime tick.
	/// </summary>
	int m_MakeWineTime;
	UIButton m_BanqueBtn;
	/// <summary>
	/// Seconds left before the banquet button returns, copied from the guild building data in
	/// PlushBanqueTime and reduced by one on each UpdateBanqueTime tick.
	/// </summary>
	int m_BanqueTime;
	/// <summary>
	/// Selected wine slot, starting at 0; PlushWine reads the wine type at this position and
	/// OnClickItem highlights every slot up to it.
	/// </summary>
	int m_Index;
	/// <summary>
	/// Guild contribution cost of the next banquet, computed in PlushMyMoney and inserted into the
	/// banquet confirmation text.
	/// </summary>
	int m_YuanBaoValue;
	/// <summary>
	/// Personal contribution cost of the selected wine, set by PlushWine and inserted into the
	/// make-wine confirmation text.
	/// </summary>
	int m_MakeWineValue;
	
	WineMaterial[] m_WineMaterial = new WineMaterial[4];
	
	/// <summary>
	/// True while the two response handlers are registered, so SetEventListen adds or removes them
	/// only when the requested state differs from the current one.
	/// </summary>
	bool mEveListen;
	
	
	// Use this for initialization
	void Awake () 
	{
		UIButton btn = null;
		GameObject win = ObjectCommon.GetChild(gameObject, "Anchor/Window0");
		if (win != null)
		{
			m_Exp = ObjectCommon.GetChildUILabel(win, "l3value");
			m_Level = ObjectCommon.GetChildUILabel(win, "l4value");
			m_Money = ObjectCommon.GetChildUILabel(win, "l0value");
			m_Times = ObjectCommon.GetChildUILabel(win, "l1value");
			m_Expend = ObjectCommon.GetChildUILabel(win, "l2");
			m_Icon = ObjectCommon.GetChildUISlicedSprite(win, "img4");
			if (m_Icon != null)
			{
                m_IconBase.SetSprite(m_Icon);
			}
			m_ExpengYuanbao = ObjectCommon.GetChildUILabel(win, "l5");
			m_CD = ObjectCommon.GetChildUILabel(win, "CD");
			if (m_CD != null)
			{
				m_CD.gameObject.SetActive(false);
			}
			m_CD1 = ObjectCommon.GetChildUILabel(win, "CD1");
			if (m_CD1 != null)
			{
				m_CD1.gameObject.SetActive(false);
			}
			btn = ObjectCommon.GetChildUIButton(win, "btn0");
			if (btn != null)
			{
				EventDelegate.Set(btn.onClick, OnClickCloseBtn);
			}
			m_MakeWineBtn = ObjectCommon.GetChildUIButton(win, "btn1");
			if (m_MakeWineBtn != null)
			{
				EventDelegate.Set(m_MakeWineBtn.onClick, OnClickCreateWineBtn);
			}
			m_BanqueBtn = ObjectCommon.GetChildUIButton(win, "btn2");
			if (m_BanqueBtn != null)
			{
				EventDelegate.Set(m_BanqueBtn.onClick, OnClickWineFeastBtn);
			}
			btn = ObjectCommon.GetChildUIButton(win, "btn3");
			if (btn != null)
			{
				EventDelegate.Set(btn.onClick, OnClickGoBtn);
			}
			GameObject wmobj = null;
			// Slots come from children P0/btn0 to P0/btn3; a missing child leaves its slot null,
			// and every later loop skips null slots. Only slot 0 gets true, matching the starting
			// m_Index of 0.
			for (int i = 0; i < 4; i++)
			{
				wmobj = ObjectCommon.GetChild(win, "P0/btn"+i);
				if (wmobj != null)
				{
					m_WineMaterial[i] = new WineMaterial();
					if (i == 0)
					{
						m_WineMaterial[i].Init(wmobj, i, OnClickItem, true);
					}
					else
					{
						m_WineMaterial[i].Init(wmobj, i, OnClickItem, false);
					}
				}
			}
		}
	}

	public override void OnShow(object showParam = null)
	{
		// These refreshes also cache the costs that the two confirmation texts use, so they must
		// run before either button is clicked.
		PlushWine(m_Index);
		PlushWineMaterial();
		PlushMyMoney();
		PlushTimes();
		
		PlushMakeWineTime();
		PlushBanqueTime();

		// Registered here and removed in OnClose, so response events only refresh the panel while
		// it is open.
		SetEventListen(true);
	}
	
	public override void OnClose()
	{
		SetEventListen(false);
	}

	public override void OnRemove()
	{
		m_Exp = null;
		m_Level = null;
		m_Money = null;
		m_Times = null;
		m_Expend = null;
		
		m_Icon = null;
        if (m_IconBase != null)
        {
            m_IconBase.Clear()   ;
        }
        m_IconBase = null;
		m_ExpengYuanbao = null;
		
		m_CD = null;
		m_CD1 = null;
		
		m_MakeWineBtn = null;
		m_MakeWineTime = 0;
		m_BanqueBtn = null;
		m_BanqueTime = 0;
		
		// Sets every slot reference to null; later refresh loops skip null slots.
		Array.Clear(m_WineMaterial, 0, m_WineMaterial.Length);
	}
	
	public override void GetRollbackdata (ref object data)
	{
	}

	//事件监听
	void SetEventListen(bool bListen)
	{
		if (bListen == mEveListen)
		{
			return;
		}
		
		// 注册事件
		if (bListen == true)	
		{
			ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildMakeWineResponse, OnMakeWineResponse);
			ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEOpenBanquetResponse, OnOpenBanque);
			mEveListen = true;
		}
		else
		{
			//注销事件
			ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildMakeWineResponse, OnMakeWineResponse);
			ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEOpenBanquetResponse, OnOpenBanque);
			mEveListen = false;
		}		
	}

	void PlushMyMoney()
	{
		UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
            return;
		if (this.m_Money != null)
		{
			this.m_Money.text = userEntity.GetGuildContribution().ToString();
		}
		
		// The banquet cost row is the one whose open_count equals banquets already opened plus
		// one; if several rows match, the last one wins, and with no match the cost is 0. Example:
		// open_banquet_count 2 picks the row with open_count 3.
		PBConfigGuild gc = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (gc == null || gc.guild_building == null || gc.guild_building.drunkery == null || gc.guild_building.drunkery.banquet_cost == null)
            return;
		PBGuildBuilding gb = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
		if (gb == null)
		{
			return;
		}
		int value = 0;
		for (int i = 0; i < gc.guild_building.drunkery.banquet_cost.Count; i++)
		{
			if (gc.guild_building.drunkery.banquet_cost[i] == null)
			{
				continue;
			}
			if (gc.guild_building.drunkery.banquet_cost[i].open_count == gb.open_banquet_count + 1)
			{
				value = gc.guild_building.drunkery.banquet_cost[i].guild_contri;
			}
		}
		this.m_YuanBaoValue = value;
		if (this.m_ExpengYuanbao != null)
        {
            // After the price formatting, the label text is set to the plain number, and the label
            // turns red when the cost exceeds the guild's money.
            ClientRTextSupport.SetPriceLabelText(TConsumeType.UnBoundYuanBao, value, this.m_ExpengYuanbao);
            this.m_ExpengYuanbao.text = value.ToString();
            if (value > Singleton<GuildManager>.GetInstance().m_MyGuildDetail.guild_money)
            {
                this.m_ExpengYuanbao.color = PkgSetting.LackRed;
            }
            else
            {
                this.m_ExpengYuanbao.color = Color.white;
            }
		}
	}

	void PlushTimes()
	{
		PBConfigGuild gc = Singleton<GuildManager>.GetInstance().m_GuildConfig;
		if (gc == null)
		{
			return;
		}
		if (gc.guild_building == null)
		{
			return;
		}
		if (gc.guild_building.drunkery == null)
		{
			return;
		}
		if (gc.guild_building.drunkery.level_info == null)
		{
			return;
		}
		
		PBGuildBuilding gb = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
		if (gb == null)
		{
			return;
		}
		if (gb.buildings == null)
		{
			return;
		}
		// The drunkery level is taken from the first building of the drunkery type; it stays 0 if
		// the guild has none, so only a level_info row for level 0 can then match.
		int level = 0;
		for (int i = 0; i < gb.buildings.Count; i++)
		{
			if (gb.buildings[i] == null)
			{
				continue;
			}
			if (gb.buildings[i].type == PBEGuildingBuildingType.eGuildBuilding_Drunkery)
			{
				level = gb.buildings[i].level;
				break;
			}
		}
		int mt = 0;
		
		for (int i = 0; i < gc.guild_building.drunkery.level_info.Count; i++)
		{
			if (gc.guild_building.drunkery.level_info[i] == null)
			{
				continue;
			}
			if (gc.guild_building.drunkery.level_info[i].drunkery_level == level)
			{
				mt = gc.guild_building.drunkery.level_info[i].make_wine_count;
				break;
			}
		}
		
		PBGuildMember gm = Singleton<GuildManager>.GetInstance().m_MyGuildMember;
		if (gm == null)
		{
			return;
		}
		
		if (this.m_Times != null)
		{
			// Shows the member's make_wine value over the cap for the drunkery level, for example
			// 2/5; the cap stays 0 when no level row matches.
			this.m_Times.text = string.Format("{0}/{1}", gm.make_wine, mt);
		}
	}

	void PlushWineMaterial()
	{
		PBGuildBuilding gb = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
		if (gb == null)
		{
			return;
		}
		if (gb.buildings == null)
		{
			return;
		}
		int level = 0;
		for (int i = 0; i < gb.buildings.Count; i++)
		{
			if (gb.buildings[i] == null)
			{
				continue;
			}
			if (gb.buildings[i].type == PBEGuildingBuildingType.eGuildBuilding_Drunkery)
			{
				level = gb.buildings[i].level;
				break;
			}
		}

		if (m_WineMaterial == null)
			return;

		for (int i = 0; i < m_WineMaterial.Length; i++)
		{
			if (m_WineMaterial[i] == null)
			{
				continue;
			}
			// Each slot receives the same drunkery level found above.
			m_WineMaterial[i].SetInfo(level);
		}
	}

	void PlushWine(int index)
	{
		PBConfigGuild gc = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (gc == null || gc.guild_building == null || gc.guild_building.drunkery == null || gc.guild_building.drunkery.wine_type == null)
        {
            return;
        }

		
		PBWineType wt = null;
        // The wine type is looked up at m_Index; an index outside wine_type or a null entry
        // returns before any label changes.
        if (m_Index < gc.guild_building.drunkery.wine_type.Count && m_Index >= 0 && gc.guild_building.drunkery.wine_type[m_Index] != null)
		{
            wt = gc.guild_building.drunkery.wine_type[m_Index];
		}
		if (wt == null)
		{
			return;
		}
		
		this.m_MakeWineValue = wt.cost_own_contri;
		if (this.m_Expend != null)
		{
			this.m_Expend.text = wt.cost_own_contri.ToString();
		}
		if (this.m_IconBase != null)
		{
            m_IconBase.SetIcon(wt.icon_atlas, wt.icon, DefaultIconType.DIT_Item);
		}
		
		
		
		//显示经验
		XpTableSheet x = SheetManager.GetInstance().GetSheetByName("levelten.xp_table") as XpTableSheet;
		if (x == null)
		{
			return;
		}
		
		UserEntity u = EntityManager.GetInstance().GetUserEntity();
		if (u == null)
			return;
		int level = u.GetLevelValue();
		long maxExp = u.GetMaxExpValue();
		long myExp = u.GetExpValue();
		
		GuildDrinkExp g = SheetManager.GetInstance().GetSheetByName(wt.exp_cfg) as GuildDrinkExp;
		if (g == null || g.ExpList == null)
		{
			return;
		}
		// The gain table is indexed by player level, so a level of 0 or one past the table's end
		// returns here before the experience and level labels are written.
		if (level <= 0 || level >= g.ExpList.Length)
		{
			return;
		}
		if (this.m_Exp != null)
		{
			this.m_Exp.text = g.ExpList [level].ToString();
		}

		if (this.m_Level != null)
		{
			
			// A level at or past the last index of the xp_table sheet counts as the cap: the text
			// keeps the same level on both sides and shows 100% when the gain would fill the bar.
			if (level >= x.Exp.Length - 1)
			{
				//满级
				if (myExp + g.ExpList [level] >= maxExp)
				{//升级
					this.m_Level.text = string.Format("{0}({1}%) → {2}(100%)", level, (float)myExp / maxExp * 100f, level);
				}
				else
				{//不升级
					this.m_Level.text = string.Format("{0}({1}% → {2}%)", level, (float)myExp / maxExp * 100f, (float)(myExp + g.ExpList [level]) / maxExp * 100f);
				}
			}
			else
			{
				// Below the cap, overflow carries into the next level. Example: myExp 800, maxExp
				// 1000, gain 300 and a next-level need of 2000 give 80% → level+1 at 5%, since
				// (800+300-1000)/2000 = 0.05.
				if (myExp + g.ExpList [level] >= maxExp)
				{//升级
					this.m_Level.text = string.Format("{0}({1}%) → {2}({3}%) ", level, (float)myExp / maxExp * 100f, level + 1, 
					                                  (float)(myExp + g.ExpList [level] - maxExp) / x.Exp [level + 1] * 100f);
				}
				else
				{//不升级
					this.m_Level.text = string.Format("{0}({1}% → {2}%)", level, (float)myExp / maxExp * 100f, 
					                                  (float)(myExp + g.ExpList [level]) / maxExp * 100f);
				}
			}
		}
	}

	void PlushMakeWineTime()
	{
		PBGuildMember gm = Singleton<GuildManager>.GetInstance().m_MyGuildMember;
		if (gm == null)
		{
			return;
		}
		// The end time is treated as a count of remaining seconds: UpdateMakeWineTime displays it
		// and subtracts one per tick.
		this.m_MakeWineTime = gm.make_wine_end_time;
		if (this.m_MakeWineTime > 0)
		{
			if (this.m_MakeWineBtn != null)
			{
				m_MakeWineBtn.gameObject.SetActive(false);
			}
			if (m_CD != null)
			{
				m_CD.text = string.Empty;
				m_CD.gameObject.SetActive(true);
			}
			// Cancelling first keeps a repeated refresh from stacking a second repeating call; the
			// first tick runs at once, then once per second.
			CancelInvoke("UpdateMakeWineTime");
			InvokeRepeating("UpdateMakeWineTime", 0, 1);
		}
		else
		{
			if (this.m_MakeWineBtn != null)
			{
				this.m_MakeWineBtn.gameObject.SetActive(true);
			}
			if (m_CD != null)
			{
				m_CD.text = string.Empty;
				this.m_CD.gameObject.SetActive(false);
			}
			CancelInvoke("UpdateMakeWineTime");
		}
	}

	void UpdateMakeWineTime()
	{
		if (m_CD != null)
		{
			m_CD.text = ClientRTextSupport.GetCountDownRTextEx(m_MakeWineTime);
		}
		
		// The value is shown before it is reduced, so a start of 3 displays 3, 2, 1; the third
		// tick reaches 0, hides the label, stops the repeat and shows the button again.
		m_MakeWineTime--;
		if (m_MakeWineTime <= 0)
		{
			if (m_CD != null)
			{
				m_CD.text = string.Empty;
				m_CD.gameObject.SetActive(false);
			}
			CancelInvoke("UpdateMakeWineTime");
			if (this.m_MakeWineBtn != null)
			{
				this.m_MakeWineBtn.gameObject.SetActive(true);
			}
		}
	}

	void PlushBanqueTime()
	{
		PBGuildBuilding gb = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
		if (gb == null)
		{
			return;
		}
		// Same countdown scheme as the make-wine timer, driven by the guild building's banquet end
		// time.
		this.m_BanqueTime = gb.banquet_end_time;
		if (this.m_BanqueTime > 0)
		{
			if (this.m_BanqueBtn != null)
			{
				m_BanqueBtn.gameObject.SetActive(false);
			}
			if (m_CD1 != null)
			{
				m_CD1.text = string.Empty;
				m_CD1.gameObject.SetActive(true);
			}
			CancelInvoke("UpdateBanqueTime");
			InvokeRepeating("UpdateBanqueTime", 0, 1);
		}
		else
		{
			if (this.m_BanqueBtn != null)
			{
				this.m_BanqueBtn.gameObject.SetActive(true);
			}
			if (m_CD1 != null)
			{
				m_CD1.text = string.Empty;
				this.m_CD1.gameObject.SetActive(false);
			}
			CancelInvoke("UpdateBanqueTime");
		}
	}

	void UpdateBanqueTime()
	{
		if (m_CD1 != null)
		{
			m_CD1.text = ClientRTextSupport.GetCountDownRTextEx(m_BanqueTime);
		}
		
		m_BanqueTime--;
		if (m_BanqueTime <= 0)
		{
			if (m_CD1 != null)
			{
				m_CD1.text = string.Empty;
				m_CD1.gameObject.SetActive(false);
			}
			CancelInvoke("UpdateBanqueTime");
			if (this.m_BanqueBtn != null)
			{
				this.m_BanqueBtn.gameObject.SetActive(true);
			}
		}
	}

	void OnClickCloseBtn()
	{
		GameUIManager.instance.CloseWindowToRollback("guild_chateau_panel");
	}

	void OnClickCreateWineBtn()
	{
		// AffrimManager holds one message and one callback, so both are set before affirm_panel
		// opens, and its confirm action then runs OnConfirmCreateWine. The cost shown is the value
		// cached by the last PlushWine.
		AffrimManager.GetInstance().WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmMakeWine"), 
			                                                         this.m_MakeWineValue);
		AffrimManager.GetInstance().OnAffirmed = OnConfirmCreateWine;
		GameUIManager.instance.ShowWindow ("affirm_panel");
	}

	void OnConfirmCreateWine()
	{
		PBConfigGuild gc = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (gc == null || gc.guild_building == null || gc.guild_building.drunkery == null || gc.guild_building.drunkery.wine_type == null)
            return;
        // The same range and null check as in PlushWine keeps the request from being sent for a
        // missing wine type.
        if (m_Index < gc.guild_building.drunkery.wine_type.Count && m_Index >= 0 && gc.guild_building.drunkery.wine_type[m_Index] != null)
        {
            // The one-argument form sends the make-wine request with the wine type; the feast button
            // sends the banquet request with no argument.
            LorvoNor.MsgGuild.SendGuildOpenBanquetRequest(gc.guild_building.drunkery.wine_type[m_Index].type);
        }
	}

	void OnClickWineFeastBtn ()
	{
		// The banquet cost shown is the value cached by the last PlushMyMoney; confirming runs
		// OnConfirmWineFeast.
		AffrimManager.GetInstance().WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmOpenWineFeast"),
		                                                         this.m_YuanBaoValue);
		AffrimManager.GetInstance().OnAffirmed = OnConfirmWineFeast;
		GameUIManager.instance.ShowWindow ("affirm_panel");
	}

	void OnConfirmWineFeast()
	{
		LorvoNor.MsgGuild.SendGuildOpenBanquetRequest();
	}

	void OnClickGoBtn()
	{
		PBConfigGuild gc = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (gc == null || gc.guild_building == null || gc.guild_building.drunkery == null)
            return;
		// Builds a tag from the drunkery's map id and point plus fixed trailing fields and hands
		// it to parseETag.
		string param = string.Format("<E=28,{0},{1},{2},0,0,0>", gc.guild_building.drunkery.mapId, 
			                             gc.guild_building.drunkery.pointX, gc.guild_building.drunkery.pointY);
		ClientCommon.parseETag(param);
	}

	void OnClickItem(int index, bool show)
	{
		// Clicking the current slot again steps the selection back by one, except for slot 0,
		// which stays selected. Example: with m_Index 2, clicking slot 2 gives 1 and clicking slot
		// 3 gives 3.
		if (this.m_Index > 0 && m_Index == index)
		{
			this.m_Index = this.m_Index - 1;
		}
		else
		{
			this.m_Index = index;
		}
		
		PlushWine(m_Index);
		
		if (this.m_WineMaterial == null)
			return;

		for (int i = 0; i < m_WineMaterial.Length; i++)
		{
			if (m_WineMaterial[i] == null)
			{
				continue;
			}
			// Every slot up to and including the selection is highlighted, so the selection reads
			// as a cumulative range.
			if (m_Index >= i)
			{
				m_WineMaterial[i].ShowSelect();
			}
			else
			{
				m_WineMaterial[i].HideSelect();
			}
		}
	}

	void OnMakeWineResponse (ClientEvent eve)
	{
		// A make-wine response re-reads the cooldown, the make-wine count and the contribution
		// values.
		PlushMakeWineTime();
		PlushTimes();
		PlushMyMoney();
	}

	void OnOpenBanque (ClientEvent eve)
	{
		// Only the banquet timer is re-read here.
		PlushBanqueTime();
	}
}
