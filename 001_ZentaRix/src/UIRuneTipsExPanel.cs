/*
 * Shows a tooltip for one rune item: its icon, name, type, level, current and next-level
 * attribute, an experience bar, and a column of action buttons. OnShow takes a TipShowParam from
 * CommonTipsManager, closes the general "tips_panel" so only one item tip is open, and reads the
 * rune sheet and current experience from the handle object. The order is InitShowParam, then
 * InitPosition, then FlushTipUI, because both later steps read m_RuneSheet. Action buttons come
 * from a list of strings and are made from a template object that is kept and reused. A click
 * passes the button string and the original handle to UIToolTipManagerEx, then closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using ZentaRix;
using BellaZo;
using T3GameClient;
using GalsaTix;

/// <summary>
/// Holds a skill's info together with its pet skill type.
/// </summary>
class SkillInfoData
{
	public PBSkillInfo m_SkillInfo = null;
	public EPetSkillType m_Type = EPetSkillType.EPST_Normal;
}

public class RuneTipsExPanel : GameUIPanelBase
{
	
    #region member
	private UIGameItemEx2 m_RuneGameItem = null;
	
	public UnityEngine.GameObject m_TipButtonWindow = null;
	public UnityEngine.GameObject m_TipButtonList = null;
	
	public UISprite m_TipButtonBg = null;
	public UnityEngine.GameObject m_TipButtonTemp = null;
	
	public ExUIRichLabel m_RuneAttributeLabel = null;
	public UILabel m_RuneNameLabel = null;
	public UILabel m_RuneTypeLabel = null;
	public UnityEngine.GameObject m_RuneItemGo = null;
	public UnityEngine.GameObject m_RuneInfoGo = null;
	public UILabel m_RuneLevelLabel = null;
	public UISlider m_RuneSlider = null;
	public UILabel m_RuneExpLabel = null;
	
	public UIButton m_CloseBtn = null;
    #endregion
	
	#region unitity interface
    /// <summary>
    /// Calls base.OnStart, then makes sure the rune icon object has a UIGameItemEx2 before keeping
    /// a reference to it. It also hides the button template, which is only ever used for copying.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();

        GameObject go = m_RuneItemGo;
        if(null != go)
        {
            if(null == go.GetComponent<UIGameItemEx2>())
            {
                go.AddComponent<UIGameItemEx2>();
            }

            m_RuneGameItem = go.GetComponent<UIGameItemEx2>();
        }

        if(null != m_TipButtonTemp)
        {
            m_TipButtonTemp.SetActive(false);
        }

        if(null != m_CloseBtn)
        {
            EventDelegate.Set(m_CloseBtn.onClick, OnClickCloseBtn);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Without a show parameter there is nothing to describe, so the panel closes itself at
        // once.
        TipShowParam param = CommonTipsManager.GetInstance().FetchTipShowParam();
        if(null == param)
        {
            GameUIManager.instance.CloseWindowToRollback("rune_tips_panel");
            return;
        }

        // 所有物品提示互斥
        if (GameUIManager.instance.IsPanelVisible("tips_panel"))
            GameUIManager.instance.CloseWindowToRollback("tips_panel");

        InitShowParam(param);
        InitPosition();

        FlushTipUI();

        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Clears the item widget before dropping the reference to it.
    /// </summary>
    public override void OnRemove()
    {
        m_TipButtonWindow = null;
        m_TipButtonList = null;
        m_TipButtonBg = null;
        m_TipButtonTemp = null;

        if(null != m_RuneGameItem)
        {
            m_RuneGameItem.Clear();
        }
        m_RuneGameItem = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    #endregion
	
	#region event

	private bool mEveListen = false;
	/// <summary>
	/// Only records whether the panel is listening. No handlers are registered here.
	/// </summary>
	void SetEventListen(bool bListen)
	{
		if(bListen == mEveListen)
			return;

		if(bListen)
		{
			mEveListen = true;
		}
		else
		{
			mEveListen = false;
		}
	}

    #endregion

    #region interface
	
	/// <summary>
	/// Buttons made so far, indexed by their slot in the button list. The list grows when a tip
	/// needs more buttons and is never cut back; ClearButton resets its entries before each reuse.
	/// </summary>
	List<TipButton> mBtnList = new List<TipButton>();

	string[] mTipButtons;
	List<INVENTORY.TInvLocation> mItemList;
	object mHandleParam;

	uint m_CurRuneExp;
	
	ShowTipsType mShowTipsType = ShowTipsType.STT_Null;
	float mBordWidth;
	float mBordY;

	ItemSheet m_RuneSheet = null;

	/// <summary>
	/// Reads the rune sheet and current experience from the handle object, according to the show
	/// type. A pack slot gives them through its getters, an inlay RuneUnit through its fields, and
	/// a bare ItemSheet asks UIToolTipManagerEx for its experience. For any other show type,
	/// neither field is assigned here.
	/// </summary>
	void InitShowParam(TipShowParam param)
	{
		if(null == param)
			return;

        mShowTipsType = param.m_ShowTipsType;
        mHandleParam = param.mHandleParam;
        mTipButtons = (param.mTipButtons == null) ? null : param.mTipButtons.mBtnList;
		mItemList = param.mItemList;

		switch(mShowTipsType)
		{
		case ShowTipsType.STT_RunePackSlot:
			GameItemSlot slot = mHandleParam as GameItemSlot;
            if (slot != null)
            {
                m_RuneSheet = slot.GetSheet();
                m_CurRuneExp = slot.GetRuneExp();
            }
			break;
		case ShowTipsType.STT_RuneInlaySlot:
			RuneUnit unit = mHandleParam as RuneUnit;
            if (unit != null)
            {
                m_RuneSheet = unit.m_Sheet;
                m_CurRuneExp = (uint)unit.m_RuneExp;
            }
			break;
		case ShowTipsType.STT_RuneSheet:
			m_RuneSheet = mHandleParam as ItemSheet;
			m_CurRuneExp = UIToolTipManagerEx.GetInstance().GetRuneExp(m_RuneSheet);
			break;
		}
	}

	void FlushTipUI()
	{
		FlushRuneInfo();
		// A rune whose sheet has no properties gets no action buttons: the button window is hidden
		// and button building is skipped.
		if(m_RuneSheet != null && m_TipButtonWindow != null && (m_RuneSheet.GetRunePropertys() == null || m_RuneSheet.GetRunePropertys().Length == 0))
		{
			m_TipButtonWindow.SetActive(false);
			return;
		}

		FlushButtons();
	}

	void FlushRuneInfo()
	{
		if(m_RuneSheet == null)
			return;


		if(m_RuneNameLabel != null)
		{
			m_RuneNameLabel.text = m_RuneSheet.m_Name;
		}

		if(m_RuneGameItem != null)
		{
			m_RuneGameItem.SetSheet(m_RuneSheet, false);
		}
	
		if(m_RuneTypeLabel != null)
		{
			m_RuneTypeLabel.text = StringManagerParser.instance().GetStaticStringVal(m_RuneSheet.m_ItemType.ToString());
		}

        if (m_RuneLevelLabel != null)
        {
            m_RuneLevelLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("levelSign"), m_RuneSheet.GetRuneLevel());
        }

        // The level-up table is looked up by the name the rune sheet stores. If there is no table,
        // or the rune's level is 0 or lower, the attribute text, experience bar and experience
        // label are all emptied.
        MountRuneLevelUpSheet lvUpSheet = SheetManager.GetInstance().GetSheetByName(m_RuneSheet.GetRunemLevelUpTable()) as MountRuneLevelUpSheet;
        if(lvUpSheet == null || lvUpSheet.GetLevelUpInfoList() == null || m_RuneSheet.GetRuneLevel() <= 0)
        {
            if (m_RuneAttributeLabel != null)
            {
                m_RuneAttributeLabel.text = string.Empty;
            }
            if (m_RuneSlider != null)
            {
                m_RuneSlider.value = 0f;
            }
            if (m_RuneExpLabel != null)
            {
                m_RuneExpLabel.text = string.Empty;
            }
            return;
        }

		if(m_RuneAttributeLabel != null)
		{
			m_RuneAttributeLabel.text = SetRuneProperty(m_RuneSheet, lvUpSheet);
		}

        SetExpSlider(m_RuneSheet, lvUpSheet);
	}

    /// <summary>
    /// Level N uses table entry N-1. If N-1 is past the end of the table, the rune is at max level
    /// and the label shows MAX over the last entry's LevelUpExp. For example, at level 3 with
    /// LevelUpExp 200 and current exp 50, the bar shows 0.25 and the label "50/200". A LevelUpExp
    /// of 0 fills the bar and shows the "ArriveMaxLevel" text.
    /// </summary>
    void SetExpSlider( ItemSheet itemsheet, MountRuneLevelUpSheet lvupSheet )
    {
        if(itemsheet == null)
        {
            return;
        }

        int nLevel = itemsheet.GetRuneLevel();
        if (nLevel - 1 >= lvupSheet.GetLevelUpInfoList().Length)
        {
            int maxLvNum = lvupSheet.GetLevelUpInfoList()[lvupSheet.GetLevelUpInfoList().Length - 1].LevelUpExp;
            SetMaxLvRuneInfo(maxLvNum);
            return;
        }

        if (lvupSheet.GetLevelUpInfoList()[nLevel - 1] == null)
        {
            return;
        }

        float fLevelUpExp = lvupSheet.GetLevelUpInfoList()[nLevel - 1].LevelUpExp;

        if (null != m_RuneSlider)
        {
            m_RuneSlider.value = (0f == fLevelUpExp) ? 1f : ((float)m_CurRuneExp * 1.0f / fLevelUpExp);
        }

        if ( m_RuneExpLabel != null )
        {
            m_RuneExpLabel.text = (0f == fLevelUpExp)?StringManagerParser.instance().GetStaticStringVal("ArriveMaxLevel"):string.Format("{0}/{1}", m_CurRuneExp, fLevelUpExp);
        }
    }

    /// <summary>
    /// Lists only the first rune property, as a name and a "+value". If the table has an entry at
    /// index level, which is one past the current level's entry N-1, its RuneId gives the
    /// next-level rune sheet, and that sheet's first property is added under the next-level
    /// heading. A rune with no properties shows its item description instead.
    /// </summary>
    string SetRuneProperty( ItemSheet itemSheet, MountRuneLevelUpSheet lvUpSheet )
    {
        if(itemSheet == null)
        {
            return string.Empty;
        }

        if (itemSheet.GetRunePropertys() == null || itemSheet.GetRunePropertys().Length == 0)
        {
            return itemSheet.itemDescription;
        }

        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        string proertyName = string.Empty;
        string val = string.Empty;
        if (itemSheet.GetRunePropertys() != null && itemSheet.GetRunePropertys().Length > 0)
        {
            proertyName = PropertyManager.GetInstance().GetPropertyName((CharPropertyType)((int)itemSheet.GetRunePropertys()[0].PropertyType));
            val = itemSheet.GetRunePropertys()[0].Value.ToString();
        }

        builder.AppendFormat("{0}\n\t{1} +{2}", StringManagerParser.instance().GetStaticStringVal("RuneCurLevelAttri"), proertyName, val);

        DfnRuneLevelUpInfo[] runeInfo = lvUpSheet.GetLevelUpInfoList();
        if ( lvUpSheet == null || runeInfo == null || itemSheet.GetRuneLevel() >= runeInfo.Length || runeInfo[itemSheet.GetRuneLevel()] == null )
        {
            return builder.ToString();
        }

        ItemSheet nextItemSheet = SheetManager.GetInstance().GetItemSheet(runeInfo[(itemSheet.GetRuneLevel())].RuneId);
        if ( nextItemSheet != null && nextItemSheet.GetRunePropertys() != null && nextItemSheet.GetRunePropertys().Length > 0)
        {
            proertyName = PropertyManager.GetInstance().GetPropertyName((CharPropertyType)((int)nextItemSheet.GetRunePropertys()[0].PropertyType));
            val = nextItemSheet.GetRunePropertys()[0].Value.ToString();
            builder.AppendFormat("\n\n\n{0}\n\t{1} +{2}", StringManagerParser.instance().GetStaticStringVal("RuneNextLevelAttri"), proertyName, val);
        }

        return builder.ToString();
    }

    void SetMaxLvRuneInfo(int maxExp)
    {
        if (m_RuneSlider != null)
        {
            m_RuneSlider.value = 1f;
        }
        if (m_RuneExpLabel != null)
        {
            m_RuneExpLabel.text = string.Format("{0}/{1}", "MAX", maxExp);
        }
    }

	void FlushButtons()
	{
		if(m_TipButtonList == null || m_TipButtonTemp == null)
			return;

		ReloadButton(mTipButtons);
	}

	/// <summary>
	/// The background grows 84 units per button on top of a base of 55, so three buttons give a
	/// height of 307. Buttons already made are reused first, and only the shortfall is made from
	/// the template.
	/// </summary>
	void ReloadButton(string[] buttonConf)
	{
		if(m_TipButtonList == null || m_TipButtonTemp == null || buttonConf == null)
			return;

		ClearButton();

		if(m_TipButtonWindow != null)
			m_TipButtonWindow.SetActive(true);

		if(m_TipButtonBg != null)
		{
			m_TipButtonBg.height = 55 + buttonConf.Length * 84;
		}

		int nCoumnt = buttonConf.Length;
		if(nCoumnt > mBtnList.Count)
		{
			// Reused buttons with an empty config string are skipped, so they keep whatever
			// ClearButton left them as.
			for(int i = 0; i < mBtnList.Count; i++)
			{
				if(string.IsNullOrEmpty(buttonConf[i]))
					continue;
				
				if(mBtnList[i] == null)
					continue;

				if(mBtnList[i].m_Obj != null)
					mBtnList[i].m_Obj.SetActive(true);
				
				// The slot index i is passed back to OnBtnClicked, where it looks up the same
				// string in mTipButtons.
				mBtnList[i].SetInfo(buttonConf[i], i, OnBtnClicked);
			}
			
			for(int i = mBtnList.Count; i < nCoumnt; i++)
			{
				bool bEmpty = string.IsNullOrEmpty(buttonConf[i]);

				GameObject go = GameObject.Instantiate(m_TipButtonTemp) as GameObject;
				go.SetActive(!bEmpty);
				go.name = string.Format("btn{0}", i);
				go.transform.parent = m_TipButtonList.transform;
				go.transform.localScale = Vector3.one;  
				// New buttons stack downward 84 units apart from y = 45, so slot 0 sits at 45 and
				// slot 2 at -123.
				go.transform.localPosition = new Vector3(2, 45+i*-84, -1);
				
				TipButton temp = new TipButton();
				temp.Init(go);
				if(!bEmpty)
					temp.SetInfo(buttonConf[i], i, new TipButton.HandleOnClicked(OnBtnClicked));
				
				// An empty entry still gets a hidden button, so mBtnList slots stay aligned with
				// their buttonConf index.
				mBtnList.Add(temp);
			}
		}
		else
		{
			// With enough buttons already made, only the first nCoumnt are set up. Any extra
			// pooled buttons have only been through ClearButton.
			for(int i = 0; i < nCoumnt; i++)
			{
				if(string.IsNullOrEmpty(buttonConf[i]))
					continue;
				
				if(mBtnList[i] == null)
					continue;

				if(mBtnList[i].m_Obj != null)
					mBtnList[i].m_Obj.SetActive(true);
				
				mBtnList[i].SetInfo(buttonConf[i], i, new TipButton.HandleOnClicked(OnBtnClicked));
			}
		}
	}

	void ClearButton()
	{
		if(mBtnList == null)
			return;

		for(int i = 0; i < mBtnList.Count; i++)
		{
			if(mBtnList[i] == null)
				continue;

			mBtnList[i].Clear();
		}
	}

    enum TConsumeBtn
    {
        Obtain = 1,
    }

	/// <summary>
	/// Closes the panel after every click. A missing button list or a slot outside it closes the
	/// panel without passing anything to UIToolTipManagerEx.
	/// </summary>
	void OnBtnClicked(int nSlot)
	{
		if(mTipButtons == null)
		{
			CloseWindow();
			return;
		}

		if(nSlot < 0 || nSlot >= mTipButtons.Length)
		{
			CloseWindow();
			return;
		}

		string sBtn = mTipButtons[nSlot];
		UIToolTipManagerEx.GetInstance().OnTipButtonClicked(sBtn, mHandleParam);

		CloseWindow();
	}

	void ClearData()
	{
		if(m_TipButtonWindow != null)
		{
			m_TipButtonWindow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides the button window first, and for TItemType.Rune shows it again next to the info block:
	/// buttons at x 135, info at x -140, both at y 60. For other item types the button window stays
	/// hidden until ReloadButton shows it.
	/// </summary>
	void InitPosition()
	{
		if(m_RuneSheet == null)
			return;

		ClearData();

        if (m_RuneSheet.m_ItemType == TItemType.Rune)
		{
			if(m_TipButtonWindow != null)
			{
				m_TipButtonWindow.SetActive(true);
				m_TipButtonWindow.transform.localPosition = new Vector3(135f, 60f, 0f);
			}
			if(m_RuneInfoGo != null)
			{
				m_RuneInfoGo.SetActive(true);
				m_RuneInfoGo.transform.localPosition = new Vector3(-140f, 60f, 0f);
			}
		}
	}

    /// <summary>
    /// Closes this panel by its own name through the rollback path.
    /// </summary>
    void CloseWindow()
    {
        GameUIManager.instance.CloseWindowToRollback("rune_tips_panel");
    }
    #endregion

    void OnClickCloseBtn()
    {
        CloseWindow();
    }
}
