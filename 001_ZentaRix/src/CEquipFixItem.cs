/*
 * A list row in the equipment repair panel. Awake finds the row's child widgets and wires up the
 * click handlers. OnInitItem takes this row's location from CEquipFixPanel.m_EquipInvList at
 * mIndex, then fills in the item slot and the level text and restores the selection highlight. The
 * repair tip shows when CEquipFixManager's cost entry for the slot reports endurance below the
 * configured threshold. A click on the item slot replays the button's click, which selects the row
 * and raises GEEquipFixItemChanged with the location, and then opens the item tooltip unless a
 * forced guide is showing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEquipFixItem : UIListItem
{
	public delegate void OnClickDelegate(INVENTORY.TInvLocation loc);
	
	UIButton m_EventBtn;
	GameObject m_GameSlotObj;
	UIGameItemEx2 m_GameUIItem;
	GameObject m_Select;
	GameObject m_Select1;
	public INVENTORY.TInvLocation m_Loc;
	UILabel m_lv;

    ExUIRichLabel mFixTipLabel;
	
	public OnClickDelegate OnClick;
	
	void Awake()
	{
		m_EventBtn = this.gameObject.GetComponent<UIButton>();
		if (m_EventBtn != null)
		{
			// Set replaces any handlers already on onClick, so this row's handler is the only one
			// and it is not stacked.
			EventDelegate.Set(m_EventBtn.onClick, OnBtnEventClick);
		}
		
		m_GameSlotObj = ObjectCommon.GetChild(this.gameObject, "it");
		if (m_GameSlotObj != null)
		{
			m_GameUIItem = m_GameSlotObj.GetComponent<UIGameItemEx2>();
			if (m_GameUIItem == null)
			{
				// Adding the component when the prefab lacks it keeps m_GameUIItem non-null
				// whenever the "it" child exists.
				m_GameUIItem = m_GameSlotObj.AddComponent<UIGameItemEx2>();
			}
			m_GameUIItem.SetOnClicked(OnClickItem);
		}
		
		m_Select = ObjectCommon.GetChild(this.gameObject, "ss1");
		if (m_Select != null)
		{
			m_Select.SetActive(false);
		}
		
		m_Select1 = ObjectCommon.GetChild(this.gameObject, "ss2");
		if (m_Select1 != null)
		{
			m_Select1.SetActive(false);
		}
		
		m_lv = ObjectCommon.GetChildUILabel(this.gameObject, "l_lv");

        mFixTipLabel = ObjectCommon.GetChildRichLabel(this.gameObject, "tip");
        if (mFixTipLabel != null)
        {
            mFixTipLabel.gameObject.SetActive(false);
            // The text is set only once here; RefreshTipLabelStatus afterwards only toggles the
            // label's visibility.
            mFixTipLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixTipTxt");
        }
	}
	
	void OnDestroy()
	{
		m_EventBtn = null;
		m_GameSlotObj = null;
		m_Select = null;
		m_Select1 = null;
		m_lv = null;
		m_Loc = null;
		
		if (m_GameUIItem != null)
		{
			m_GameUIItem.Clear();
		}
		
		m_GameUIItem = null;
	}
	
	//--------------------------------------------------------------------------
	public override void OnInitItem()
	{
		// This static list is shared by all rows, and each row reads the entry at its own index.
		List<INVENTORY.TInvLocation> InvList = CEquipFixPanel.m_EquipInvList;
		if (null == InvList)
		{
			return;
		}
		
		if (mIndex > -1 && mIndex < InvList.Count)
		{
			INVENTORY.TInvLocation loc = InvList[mIndex];
			if (loc == null)
			{
				return;
			}
			
			// m_Loc is stored before the slot check, so clicks and the tip still work for this
			// location even if the slot object is missing.
			m_Loc = loc;
			
			if (m_GameSlotObj == null)
			{
				return;
			}
			
			if (m_GameUIItem != null)
			{
				m_GameUIItem.SetMask(false);
				m_GameUIItem.SetLock(false);
				m_GameUIItem.SetInfo(loc); //loc需要一个格子,格子上会有一个item的信号
			}
			
			if (m_lv != null)
			{
				BellaZo.ItemSheet item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemSheet(loc);
				if (item != null)
				{
					m_lv.text = string.Format("{0}{1}", item.userMinLevel.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
				}
			}
			
			// A reused row that lands on the selected index also re-raises the change event
			// through OnBtnEventClick, so the panel stays in sync.
			if (mIndex == mSelectIndex)
			{
				SetSelect(true);
				OnBtnEventClick();
			}
			else
			{
				SetSelect(false);
			}
		}

        // This also runs when mIndex is out of range, and then it works with whatever m_Loc the
        // row held before.
        RefreshTipLabelStatus();
	}

    public void   RefreshTipLabelStatus()
    {
        if (m_Loc == null) return;

        int slot = m_Loc.Slot;
        ZentaRix.PBEnduranceCostInfo pb = T3GameClient.Singleton<CEquipFixManager>.GetInstance().GetEnduranceCostInfoBySlot(slot);

        if (pb == null) return;
        // Multiplying by 1.0f forces float division, so cur 30 and max 100 give 0.3 rather than
        // the integer 0.
        float value = pb.cur_endurance*1.0f / pb.max_endurance;

        bool lowEndurance = value < xyjClient.Setting.EquipEnduranceStateTipMax; //装备耐久阈值配表

        if (mFixTipLabel != null)
        {
            mFixTipLabel.gameObject.SetActive(lowEndurance);
        }
    }
	
	public override void SetSelect(bool state)
	{
		if (m_Select != null)
		{
			m_Select.SetActive(state);
		}
		
		if (m_Select1 != null)
		{
			m_Select1.SetActive(state);
		}
	}
	
	void OnClickItem(UIGameItemEx2 currentSelect)
	{
		if (m_Loc == null)
		{
			return;
		}
		
		if (m_EventBtn != null)
		{
			// Running the button's onClick routes item-slot clicks through OnBtnEventClick, so
			// selection and the change event happen the same way.
			EventDelegate.Execute(m_EventBtn.onClick);
		}
		
		// During a forced guide the row is still selected, but the tooltip is suppressed.
		bool bGuide = T3GameClient.Singleton<CGuideManager>.GetInstance().IsShowForceGuide();
		if (bGuide)
		{
			return;
		}
		
		//显示TIP，将Slot传递过去
		T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(m_Loc, ShowTipsType.STT_TInvLocation);
	}
	
	//--------------------------------------------------------------------------
	public void OnBtnEventClick()
	{
		base.listView.SetSelectByIndex(this.mIndex);
		
		ClientEvent pEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEEquipFixItemChanged);
		if (pEvent != null)
		{
			pEvent.AddParameter(m_Loc);
		}
	}
}
