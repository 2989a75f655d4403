/*
 * Shows a popup that suggests one item to equip, or a newly gained pet, chosen by
 * EquipSuggestionManager's m_ShowType. Awake finds the widgets, wires the two buttons and the item
 * click, and subscribes to equip, unequip and dungeon-state events, which OnRemove unsubscribes.
 * In equip mode OnShow copies the suggested inventory locations and displays the first one. When
 * that item is equipped or unequipped, OnItemSwap drops it and shows the next, and the panel
 * closes when the list runs out. The confirm button equips or uses the head item in equip mode, or
 * opens the pet panel in pet mode.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using GalsaTix;
using INVENTORY;
using Common;
using ZentaRix;


//装备滚动建议界面
class UIEquipSuggestionPanel : GameUIPanelBase
{
	//建议装备
	UIGameItemEx2 mUIItem;
	UILabel mLabel;
	UILabel mScore;
    UILabel mName;
    UILabel mTitle;
    UILabel mBtnLabel;
	//需要展示的道具
	List<TInvLocation> mItemList;
    // 灵宠
    PBPetInfo mPet;
    /// <summary>
    /// When this child is missing, Awake returns early: no buttons are wired and no events are
    /// subscribed.
    /// </summary>
    GameObject window;
	void Awake()
	{
        window = ObjectCommon.GetChild(this.gameObject, "Anchor/Window",false);
        if ( window == null)
        {
            return;
        }
        window.SetActive( true );
		
		//按钮背景
     	UIButton button1 = ObjectCommon.GetChildUIButton( window ,"b1");
		if(null!=button1){
			// EventDelegate.Set replaces any handlers already on the button instead of adding one.
			EventDelegate.Set(button1.onClick,OnClickCloseBtn);
		}
		
		UIButton equipBtn = ObjectCommon.GetChildUIButton(window, "b2");
		if(null!=equipBtn){
			EventDelegate.Set(equipBtn.onClick,OnClickEquipBtn);
            mBtnLabel = ObjectCommon.GetChildUILabel(equipBtn.gameObject, "l");
		}
		
		
		//建议装备物品，与装备格子中物品样式相同
		GameObject tGame = ObjectCommon.GetChild( window ,"it1" , false );
		if(null != tGame)
		{
			mUIItem = tGame.AddComponent<UIGameItemEx2>();
			if(mUIItem != null)
			{
				mUIItem.SetOnClicked(OnBagItemClicked);
			}
		}
		
		mLabel = ObjectCommon.GetChildUILabel( window , "rl1" );		
		if(mLabel != null)
		{
			mLabel.text = System.String.Empty;
		}
		
		mScore = ObjectCommon.GetChildUILabel( window , "rl2");
        mName = ObjectCommon.GetChildUILabel(window, "rl3");
        mTitle = ObjectCommon.GetChildUILabel(window, "$l1");

		//装备穿脱监听，有变动则关闭
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemUnEquip,OnItemSwap);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemEquip,OnItemSwap);
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEUIDungeonStatChanged,OnFlush);
	}
	
	public override void OnRemove()
	{
		if(mUIItem != null)
		{
			mUIItem.SetOnClicked(null);
			mUIItem = null;
		}
		mLabel = null;
		mScore = null;
        mName = null;
        mTitle = null;
        mBtnLabel = null;

		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemUnEquip,OnItemSwap);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemEquip,OnItemSwap);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUIDungeonStatChanged,OnFlush);
	}
	
	public override void OnShow(object showParam = null)
	{
        if (window != null)
        {
            window.SetActive(true);
        }

        // The branch follows the manager's mode, not the runtime type of showParam; a parameter of
        // the wrong kind just gives null.
        if (Singleton<EquipSuggestionManager>.GetInstance().m_ShowType == EquipSuggestionType.EST_Equip)
        {

            List<TInvLocation> tList = showParam as List<TInvLocation>;
            if (tList != null && tList.Count > 0)
            {
                // GetRange copies the list, so the RemoveAt calls in OnItemSwap never change the
                // caller's list. When no non-empty list is passed, the old mItemList stays, but
                // OnClose empties it, so the panel normally closes.
                mItemList = tList.GetRange(0, tList.Count);
            }
            if (mItemList == null || mItemList.Count == 0)
            {
                Close(); return;
            }
            // Only the head item is shown; later items appear as OnItemSwap removes earlier ones.
            GameItemSlot itemSlot = ShowBetterEquip(mItemList[0]);

            bool isGift = false;
            if (itemSlot != null)
            {
                isGift = Singleton<EquipSuggestionManager>.GetInstance().IsItemSheetGift(itemSlot.GetSheet());
            }
            tList = null;

            if (mBtnLabel != null)
            {
                // A gift item turns the button into a use action and blanks both score labels.
                mBtnLabel.text = StringManagerParser.instance().GetStaticStringVal(isGift ? "ItBtnNameUse" : "Lab_ZhuangBei");
            }
            if (isGift)
            {
                if (mLabel != null)
                {
                    mLabel.text = string.Empty;
                }
                if (mScore != null)
                {
                    mScore.text = string.Empty;
                }
            }
        }
        else if (Singleton<EquipSuggestionManager>.GetInstance().m_ShowType == EquipSuggestionType.EST_Pet)
        {
            mPet = showParam as PBPetInfo;
            if (mPet == null)
            {
                return;
            }
            if (mBtnLabel != null)
            {
                mBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("ItBtnNameInfo");
            }
            ShowPet(mPet);
        }
        else if (Singleton<EquipSuggestionManager>.GetInstance().m_ShowType == EquipSuggestionType.EST_FaBao)
        {
            
        }

        // While these guide panels are up, the window is only deactivated, not closed, so the item
        // list is kept.
        if ((GameUIManager.instance.IsPanelVisible("guide_focus_panel") && 
            false == Singleton<CGuideManager>.GetInstance().IsCurSuggestionGuide())
            || GameUIManager.instance.IsPanelVisible("guide_npc_panel") || GameUIManager.instance.IsPanelVisible("guide_new_func_panel"))
        {
            GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", false);
        }
	}

    public void ShowPet(PBPetInfo pet)
    {
        if (pet == null)
        {
            return;
        }
        if (mLabel != null)
        {
            mLabel.gameObject.SetActive(false);
        }
        if (mScore != null)
        {
            mScore.gameObject.SetActive(false);
        }
        if (mName != null)
        {
            mName.gameObject.SetActive(true);
        }
        if (mTitle != null)
        {
            mTitle.text = StringManagerParser.instance().GetStaticStringVal("PetSuggestion");
        }
        PetSheet temPetSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(pet.sheet_id);
        if (temPetSheet == null)
        {
            return;
        }
        if (mName != null)
        {
            mName.text = pet.name;
        }
        if (mUIItem != null)
        {
            mUIItem.SetPetNum(temPetSheet, 1);
        }
        // Each time a pet is shown the counter is set to 1 and GENewPetChange is raised; the pet
        // branch of OnClickEquipBtn sets it back to 0.
        Singleton<RedIconManger>.Instance.PetAddCount = 1;
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GENewPetChange);
    }

    /// <summary>
    /// 显示建议的装备
    /// </summary>
    /// <param name="betterItems"></param>
    public GameItemSlot ShowBetterEquip(TInvLocation betterItems)
	{
		// Without mLabel this returns null, so OnShow treats the item as not a gift.
		if(mLabel == null) 
		{ 
			return null;
		}
        if (mTitle != null)
        {
            mTitle.text = StringManagerParser.instance().GetStaticStringVal("EquipSuggestion");
        }

		//显示战斗力
		GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(betterItems);
		if(item == null) { 
			return null;
		}
		mLabel.gameObject.SetActive (true);
		if(mScore != null)
		{
			mScore.gameObject.SetActive(true);
		}
        if (mName != null)
        {
            mName.gameObject.SetActive(false);
        }
		
		// mLabel carries the number and mScore the caption text; ShowPet hides both and shows
		// mName instead.
		mLabel.text = item.GetBattleScore().ToString();
		if(mScore != null)
		{
			mScore.text = StringManagerParser.instance().GetStaticStringVal("ShtBatScore1");
		}

		
		if(mUIItem != null)
		{
			mUIItem.SetInfo(betterItems);
		}
        return item;
	}
	
	//关闭界面，回到上一界面
	void OnClickCloseBtn()
	{
		Close ();
	}

    void Close()
    {
        // Closes this panel and rolls back to the window shown before it.
        GameUIManager.instance.CloseWindowToRollback("equip_suggestion_panel");
    }
	
	public override void OnClose ()
	{
		// Emptying the list keeps the next OnShow from reusing old items.
		if(mItemList!=null)
		{
			mItemList.Clear ();
		}
	}
	
	void OnClickEquipBtn()
	{
		if(Singleton<EquipSuggestionManager>.GetInstance().m_ShowType == EquipSuggestionType.EST_Equip)
		{
			if(mItemList == null || mItemList.Count < 1) { return; }
            if (mItemList[0] == null) { return; }
            
            GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(mItemList[0]);
            if (item == null) { return; }
            bool isOldGiftBag = Singleton<EquipSuggestionManager>.GetInstance().IsItemSheetGift(item.GetSheet());
            if (isOldGiftBag)
            {
                Singleton<UIToolTipManagerEx>.GetInstance().HandleTipUse(mItemList[0]);
                Close();
                return;
            }
           // The panel stays open here; when the equip event arrives, OnItemSwap removes this item
           // and shows the next one or closes.
           Singleton<PlayerInvManager>.GetInstance().RequireEquipItem (mItemList[0].Slot);
		}
        else if (Singleton<EquipSuggestionManager>.GetInstance().m_ShowType == EquipSuggestionType.EST_Pet)
        {
            Singleton<RedIconManger>.Instance.PetAddCount = 0;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFreeCallPetChange);
            GameUIManager.instance.ShowWindow("pet_background_panel");
            Close();
        }
        else if (Singleton<EquipSuggestionManager>.GetInstance().m_ShowType == EquipSuggestionType.EST_FaBao)
        {
            
        }
	}

	void OnFlush(ClientEvent eve)
	{
		if(mUIItem != null)
		{
			mUIItem.Flush();
		}
	}
	
	void OnItemSwap(ClientEvent eve)
	{
        if (eve == null) { return; }

		PBMsgItemMoveInform swapInfo = null;
		eve.GetParameter<PBMsgItemMoveInform>(ref swapInfo,0);

		if(mItemList == null || mItemList.Count < 1 || swapInfo == null) { return; }
        if (mItemList[0] == null || swapInfo.src_item == null) { return; }

        // The head is dropped when its slot is the source of a move from inventory type 2 to 1, or
        // the destination item of a move from 1 to 2. Both checks run in turn, and the second one
        // compares against the new head.
        if (swapInfo.src_inv_type == 2 && swapInfo.dst_inv_type == 1
            && swapInfo.src_item != null && mItemList[0].Slot == swapInfo.src_item.slot)
		{
            if (mItemList.Count > 0)
            {
                mItemList.RemoveAt(0);
            }
            if (mItemList.Count == 0)
			{
				Close ();return;
			}
		}
        if (swapInfo.src_inv_type == 1 && swapInfo.dst_inv_type == 2
            && swapInfo.dsc_item != null && mItemList[0].Slot == swapInfo.dsc_item.slot)
        {
            if (mItemList.Count > 0)
            {
                mItemList.RemoveAt(0);
            }
            if (mItemList.Count == 0)
            {
                Close(); return;
            }
        }
        // The head is shown again after every swap event, even one that did not involve it.
        ShowBetterEquip(mItemList[0]);
	}

	void OnBagItemClicked( UIGameItemEx2 currentSelect) 
	{
		if (currentSelect == null) {
			return;
		}
		CommonTipsManager.GetInstance ().ShowItemToolTip (currentSelect.GetInfo () , ShowTipsType.STT_TInvLocation);
	}
	
	void OnTimeRemainingChanged(float remainTime)
	{
		if(mScore != null)
		{
			// The remaining time is cut to whole seconds before formatting, so 12.7 shows as 12.
			mScore.text = string.Format(StringManagerParser.instance().GetStaticStringVal("left_time_1"),(int)remainTime);
		}
	}
	
	void OnTimeUp()
	{
		Close();
	}
}
