/*
 * Drives a pet detail panel. Awake looks up every widget under the "Anchor/zizhi" child once and
 * wires the button clicks. OnShow paints the current pet and subscribes FlushUI to
 * GEBattlePetRefresh, and OnClose removes that subscription. Each refresh first runs ClearInfo to
 * reset labels and bars to placeholder values. FlushZiZhi then reads PetManager's current pet,
 * looks up its PetSheet, and fills the avatar, the life and experience bars, the text labels, six
 * aptitude bars and the fight button caption. Button handlers either send pet requests through
 * PetManager or a message call, or open other panels by name.
 */
using ZentaRix;
using MBEHAV;
using Common;
using T3GameClient;
using BellaZo;
using GalsaTix;
using UnityEngine;
// 宠物
public class CPetTrainPanel : GameUIPanelBase
{
    /// <summary>
    /// One slider together with its title and number labels. Any of the three can be null when that
    /// child is missing from the prefab, so every reader tests each field before using it.
    /// </summary>
    private struct AptitudeBar
    {
        public UISlider mAptitude;
        public UILabel mAptitudeTitle;
		public UILabel mAptitudeNum;
    };
    /// <summary>
    /// Number of aptitude bars, found as children "P0/Bar0" to "P0/Bar5". Indices 0 to 4 show
    /// grow_pro properties, and index 5 shows battle growth.
    /// </summary>
    private const int MAXGROW = 6;
    /// <summary>
    /// Holds value copies of the struct, so a bar is set up by filling a local struct and then
    /// writing the whole struct back into its slot, as Awake does.
    /// </summary>
    AptitudeBar[] mApBar = new AptitudeBar[MAXGROW];
	private GameObject mZiZhiObj;
	private UISlicedSprite mAvatarSprite;
    private UILabel mPetType;
    private UILabel mPetName;
    private UILabel mPetGrow;
    private UILabel mPetPower;
    private UILabel mPetLife;
    private UILabel mPetUnder;
	private UILabel mPetTakeLevel;
	private UILabel mFightBtnLabel;
    private UISlider mLifeBar;
    private UILabel mLifeLabel;
    private UISlider mExpBar;
	private UILabel mExpLabel;
    /// <summary>
    /// Sheet of the pet last drawn. SetAvatarPet overwrites it and OnRemove clears it.
    /// </summary>
    PetSheet m_petSheet = null;
	void Awake()
	{
		// If this child is missing, Awake returns before wiring anything. Every widget field then
		// stays null, and the null checks in the label and bar updates skip those fields.
		mZiZhiObj = ObjectCommon.GetChild(gameObject, "Anchor/zizhi", false);
		if (null == mZiZhiObj)
		{
			return;
		}
		mAvatarSprite = ObjectCommon.AddChildComponent<UISlicedSprite>(mZiZhiObj, "P1/Show/Renwuguadian");
        // The same sprite is later passed to CreatePetAvatar when a pet is drawn.
        AvatarManager.GetInstance().AddUserAvatarSprite(mAvatarSprite, "pet_train_panel", true);
		UIButton fightBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "P1/btn0");
		if (null != fightBtn)
		{
			EventDelegate.Set(fightBtn.onClick, OnClickFightBtn);
			// The caption label is kept so that RefreshBtnSprite can switch its text according to
			// the pet's active or death state.
			mFightBtnLabel = ObjectCommon.GetChildUILabel(fightBtn.gameObject, "Label");			
		}
		mPetType = ObjectCommon.GetChildUILabel(mZiZhiObj, "P1/l1");
		mPetName = ObjectCommon.GetChildUILabel(mZiZhiObj, "P1/name");
		mPetGrow = ObjectCommon.GetChildUILabel(mZiZhiObj, "P1/l0");
		mPetPower = ObjectCommon.GetChildUILabel(mZiZhiObj, "P1/l2");

		UIButton changeBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "P1/btn1");
		if (null != changeBtn)
		{
			EventDelegate.Set(changeBtn.onClick, OnClickChangeBtn);
		}
        UIButton freeBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "P1/btn2");
        if (null != freeBtn)
        {
            EventDelegate.Set(freeBtn.onClick, OnClickFreeBtn);
        }
		UIButton loopBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "P1/btn3");
		if (null != loopBtn)
		{
			EventDelegate.Set(loopBtn.onClick, OnClickLoopBtn);
		}
		UIButton attriBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "P1/btn4");
		if (null != attriBtn)
		{
			EventDelegate.Set(attriBtn.onClick, OnClickAttriBtn);
		}


		mPetUnder = ObjectCommon.GetChildUILabel(mZiZhiObj, "P0/l");
		mPetTakeLevel  = ObjectCommon.GetChildUILabel(mZiZhiObj, "P0/take_lv");

		UIButton helpBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "b_t");
		if (null != helpBtn)
		{
			// Index 0 is forwarded by OnHelpBtnClick, together with this panel's GameObject name,
			// to the help window.
			EventDelegate.Set(helpBtn.onClick, OnHelpBtnClick, (int)(0));
		}
		for (int i = 0; i < MAXGROW; i++)
		{
			AptitudeBar tmpBar = new AptitudeBar();
            // Each bar is found by "P0/Bar" plus its index. Its Title and Label children are
            // looked up only when the slider exists; otherwise both stay null.
            tmpBar.mAptitude = ObjectCommon.GetChildComponent<UISlider>(mZiZhiObj, "P0/Bar" + i.ToString());
            tmpBar.mAptitudeTitle = null;
            tmpBar.mAptitudeNum = null;
            if (null != tmpBar.mAptitude)
            {
                tmpBar.mAptitudeTitle = ObjectCommon.GetChildUILabel(tmpBar.mAptitude.gameObject, "Title");
                tmpBar.mAptitudeNum = ObjectCommon.GetChildUILabel(tmpBar.mAptitude.gameObject, "Label");
            }

			// The struct is stored only after it is filled, because changing a copy taken from the
			// array would not change the array.
			mApBar[i] = tmpBar;
		}
		// The life and experience bars sit under P1 and are separate from the P0 aptitude bars.
		mLifeBar = ObjectCommon.GetChildComponent<UISlider>(mZiZhiObj, "P1/Bar1");
        mLifeLabel = ObjectCommon.GetChildUILabel(mZiZhiObj, "P1/Bar1/Label");

		UIButton lifeBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "P1/btn");
		if (null != lifeBtn)
		{
			EventDelegate.Set(lifeBtn.onClick, OnClickAddLife);
		}

		mExpBar = ObjectCommon.GetChildComponent<UISlider>(mZiZhiObj, "P1/Bar2");
		mExpLabel = ObjectCommon.GetChildUILabel(mZiZhiObj, "P1/Bar2/Label");
		UIButton expBtn = ObjectCommon.GetChildUIButton(mZiZhiObj, "P1/btn5");
		if (null != expBtn)
		{
            EventDelegate.Set(expBtn.onClick, OnClickAddExp);
		}
	}

    public override void OnShow(System.Object showParam = null)
    {
        // FlushUI ignores its argument, so passing null gives an immediate paint. The subscription
        // that follows makes later pet changes redraw the panel.
        FlushUI(null);

        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEBattlePetRefresh, FlushUI);
    }

    public override void OnClose()
    {
        // Removes exactly the handler added in OnShow, so each show and close pair leaves the
        // subscription balanced.
        AvatarManager.GetInstance().ClearPet();

        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetRefresh, FlushUI);
    }

    public override void OnRemove()
    {
        mExpBar = null;
        mExpLabel = null;

		mZiZhiObj = null;
		mAvatarSprite = null;
		mPetType = null;
		mPetName = null;
		mPetGrow = null;
		mPetPower = null;
		mPetUnder = null;
		mPetTakeLevel = null;
		m_petSheet = null;

		mFightBtnLabel = null;

		mLifeBar = null;
		mLifeLabel = null;
		// Array.Clear resets each struct to its defaults rather than nulling the array.
		// ClearInfo's loop therefore still runs over six slots whose fields are null.
		System.Array.Clear(mApBar, 0, MAXGROW);
    }

    private void OnClickAddLife()
    {
        GameUIManager.instance.ShowWindow("pet_life_panel");
    }

    private void OnClickAddExp()
    {
        GameUIManager.instance.ShowWindow("pet_level_panel");
    }

	/// <summary>
	/// Resetting first matters because FlushZiZhi and SetAvatarPet return early when there is no
	/// current pet or no sheet for it. Without the reset, values from a previously shown pet would
	/// stay on screen.
	/// </summary>
	private void FlushUI(ClientEvent eve)
	{
		ClearInfo();
		FlushZiZhi();
	}
	void ClearInfo()
	{
        for (int i = 0; i < mApBar.Length; i++)
        {
            if (mApBar[i].mAptitude != null)
            {
                // A value of 1 draws a full slider. The number labels show "00" until InitPrece
                // overwrites them.
                mApBar[i].mAptitude.value = 1;
            }
            if (mApBar[i].mAptitudeNum != null)
            {
                mApBar[i].mAptitudeNum.text = "00";
            }
        }
		if (null != mPetUnder)
		{
			mPetUnder.text = "0";
		}		
		if (null != mPetTakeLevel)
		{
			mPetTakeLevel.text = null;
		}		
		if (null != mPetName)
		{
			mPetName.text = string.Empty;
		}
		if (null != mPetPower)
		{
			mPetPower.text = string.Format(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Score"), "0");
		}
		// With a null or empty pet list, the avatar is cleared as well, so no model from an
		// earlier pet remains.
		System.Collections.Generic.List<PBPetInfo> m_pPet = PetManager.GetInstance().GetPetList();
		if (null == m_pPet || 0 == m_pPet.Count)
		{
            AvatarManager.GetInstance().ClearPet();
		}

	}

    /// <summary>
    /// Chooses among three requests. If the selected pet is the active one and PetManager's mode is
    /// DEATH, it sends revive. If the selected pet is active otherwise, it sends rest with the
    /// active id. If the selected pet is not active, it sends activate with the selected pet's
    /// entity id. RefreshBtnSprite makes the same test to choose the caption, so the two must
    /// change together.
    /// </summary>
    private void OnClickFightBtn()
    {
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        if (PetManager.GetInstance().m_CurPetInfo.entity_id == PetManager.GetInstance().m_PetActiveId)
        {
            // 重置宠物
            if (PetManager.GetInstance().m_type == EMode.DEATH)
            {
                PetManager.GetInstance().SendRelivePet();
            }
            else
            {
                PetManager.GetInstance().SendRestPet(PetManager.GetInstance().m_PetActiveId);
            }				
        }
        else
        {//出战宠物
            PetManager.GetInstance().SendActivePet(PetManager.GetInstance().m_CurPetInfo.entity_id);
        }
    }

    private void OnClickFreeBtn()
    {
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        // The free confirmation panel opens only when a pet is selected.
        GameUIManager.instance.ShowWindow("pet_free_tip_panel");
    }

    private void OnClickAttriBtn()
    {
        GameUIManager.instance.ShowWindow("pet_attribute_panel");
    }

	/// <summary>
	/// A pet whose bind is 1 only shows the PET_BIND message. Otherwise the pet's sheet is looked
	/// up, and the handler returns silently if the sheet is missing. It then asks GetContainNum for
	/// the sheet's PetClass. A count of 0 shows PET_CONTAIN_NULL. Any other count opens a
	/// confirmation whose confirm callback is OnClickPlayTwen.
	/// </summary>
	void OnClickLoopBtn()
	{
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        if (1 != PetManager.GetInstance().m_CurPetInfo.bind)
        {
            PetSheet tSheet = SheetManager.GetInstance().GetPetSheet(PetManager.GetInstance().m_CurPetInfo.sheet_id);
            if (tSheet == null)
            {
                return;
            }

            if (PetManager.GetInstance().GetContainNum((int)tSheet.PetClass) == 0)
            {
				MessageCodeMgr.GetInstance().ShowMessage("PET_CONTAIN_NULL");
            }
            else
            {
				AffrimManager.GetInstance().ShowAffrimWindow(StringManagerParser.instance().GetStaticStringVal("PetBackCon"), new Common.VoidDelegate(OnClickPlayTwen), null);
            }
        }
        else
        {
			MessageCodeMgr.GetInstance().ShowMessage("PET_BIND");
        }	
	}

	/// <summary>
	/// Runs later, from the confirmation window, so it checks the current pet again. It sends the
	/// entity id of whichever pet is selected at that moment.
	/// </summary>
	void OnClickPlayTwen()
	{
		if (PetManager.GetInstance().m_CurPetInfo == null)
			return;
		LorvoNor.MsgPet.SendPetContainerRequest(PetManager.GetInstance().m_CurPetInfo.entity_id);
	}

	private void OnClickChangeBtn()
	{
        GameUIManager.instance.ShowWindow("pet_rename_panel");
	}
	void OnHelpBtnClick(int index)
    {
		HelpPanelManager.GetInstance().ShowHelpWindow(gameObject.name, index);
    }

	void FlushZiZhi()
	{
		if (null == PetManager.GetInstance().m_CurPetInfo)
		{
			return;
		}
		SetAvatarPet(PetManager.GetInstance().m_CurPetInfo);
	}

    void SetAvatarPet(PBPetInfo pet)
    {
        if (null == pet)
        {
            return;
        }
        // Stored in m_petSheet, and every later step of this method reads from this sheet.
        m_petSheet = SheetManager.GetInstance().GetPetSheet(pet.sheet_id);
        if (null == m_petSheet)
        {
            return;
        }

		// The avatar is created first. The pet entity that AvatarManager then holds is copied into
		// PetManager.m_CurPetEntity.
		AvatarManager.GetInstance().CreatePetAvatar(mAvatarSprite, m_petSheet.sheetID.ID);
        PetManager.GetInstance().m_CurPetEntity = AvatarManager.GetInstance().GetPetEntity();

        if (null != mLifeBar && null != mLifeLabel)
        {
            // For example, life 300 with mLifeTime 1000 gives a slider value of 0.3 and the label
            // "300/1000".
            float fValue = (float)pet.life / (float)m_petSheet.mLifeTime;
            mLifeBar.value = fValue;
            mLifeLabel.text = string.Format("{0}/{1}", pet.life.ToString(), m_petSheet.mLifeTime.ToString());
            
        }
        if (null != mPetName)
        {
            mPetName.text = pet.name;
        }
        if (null != mPetGrow)
        {
            mPetGrow.text = PetManager.GetInstance().GetPetGrade(m_petSheet.PetGrade);
        }
        if (null != mPetPower)
        {
			mPetPower.text = string.Format(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Score"), pet.battle_score.ToString());
        }
        if (null != mPetType)
        {
            mPetType.text = PetManager.GetInstance().GetPetType(m_petSheet.mProfessionID);
        }
        if (null != mPetLife)
        {
			mPetLife.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PetLifeTT"), pet.life.ToString(), m_petSheet.mLifeTime.ToString());
        }

        if (null != mPetTakeLevel)
        {
            mPetTakeLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), m_petSheet.ActiveLevel.ToString());
        }


		if (null != mExpBar && null != mExpLabel)
		{
            // The slider shows exp relative to GetCurMaxExp for the pet's level, but the label
            // shows only the level followed by the "Lvl" string.
            float fValue = (float)pet.exp / (float)PetManager.GetInstance().GetCurMaxExp(pet.level);
            mExpBar.value = fValue;
            mExpLabel.text = string.Format("{0}{1}", pet.level.ToString(), StringManagerParser.instance().GetStaticStringVal("Lvl"));
		}
        ///加成设置
        InitPrece(pet);
        ///按钮图片设置
        RefreshBtnSprite();
    }
    /// <summary>
    /// Sets only the fight button's caption text. It uses the same three-way test as
    /// OnClickFightBtn: active and DEATH, active otherwise, or not active.
    /// </summary>
    void RefreshBtnSprite()
    {
        if (null == PetManager.GetInstance().m_CurPetInfo)
        {
            return;
        }
        if (PetManager.GetInstance().m_CurPetInfo.entity_id == PetManager.GetInstance().m_PetActiveId)
        {
            if (PetManager.GetInstance().m_type == EMode.DEATH)
            {
				if (null != mFightBtnLabel)
				{
					mFightBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("m_PetLife");
				}
            }
            else
            {
				if (null != mFightBtnLabel)
				{
					mFightBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("m_PetReset");							
				}
            }
        }
        else
        {
			if (null != mFightBtnLabel)
			{
				mFightBtnLabel.text = StringManagerParser.instance().GetStaticStringVal("m_PetFight");
			}
        }
    }

    /// <summary>
    /// Returns before touching any bar when grow_pro or its property list is missing, which leaves
    /// ClearInfo's placeholders in place. Bars 0 to 4 are filled only for indices that exist in the
    /// property list. Bar 5 does not depend on that list.
    /// </summary>
    void InitPrece(PBPetInfo pet)
    {
        if (null == pet || null == pet.grow_pro || null == pet.grow_pro.property)
        {
            return;
        }

        ///初始化每日收获 savvy 
        if (null != mPetUnder)
        {
            // savvy is stored scaled by 10000, so 12500 is shown as 1.25 through the "BuildLv"
            // format.
            float value = pet.savvy / 10000f;
			mPetUnder.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), value.ToString());
        }

        ///初始化属性
        //气血
        if (0 < mApBar.Length && 0 < pet.grow_pro.property.Count)
        {
			if (null != mApBar[0].mAptitudeTitle)
			{
				mApBar[0].mAptitudeTitle.text = StringManagerParser.instance().GetStaticStringVal("m_PetCon");
			}
            if (mApBar[0].mAptitude != null)
            {
                InitBaseBar(pet.grow_pro.property[0], mApBar[0].mAptitude, 0, mApBar[0].mAptitudeNum);
            } 
        }
        //精神
        if (1 < mApBar.Length && 1 < pet.grow_pro.property.Count)
        {
			if (null != mApBar[1].mAptitudeTitle)
			{
				mApBar[1].mAptitudeTitle.text = StringManagerParser.instance().GetStaticStringVal("m_PetSpr");
			}
            if (mApBar[1].mAptitude != null)
            {
                InitBaseBar(pet.grow_pro.property[1], mApBar[1].mAptitude, 1, mApBar[1].mAptitudeNum);
            }   
        }
        //力量
        if (2 < mApBar.Length && 2 < pet.grow_pro.property.Count)
        {
		   	if (null != mApBar[2].mAptitudeTitle)
            {
			   mApBar[2].mAptitudeTitle.text = StringManagerParser.instance().GetStaticStringVal("m_PetStr");
            }
            if (mApBar[2].mAptitude != null)
            {
                InitBaseBar(pet.grow_pro.property[2], mApBar[2].mAptitude, 2, mApBar[2].mAptitudeNum);
            }
        }
        //智力
        if (3 < mApBar.Length && 3 < pet.grow_pro.property.Count)
        {
			if (null != mApBar[3].mAptitudeTitle)
			{
				mApBar[3].mAptitudeTitle.text = StringManagerParser.instance().GetStaticStringVal("m_PetWis");
			}
            if (mApBar[3].mAptitude != null)
            {
                InitBaseBar(pet.grow_pro.property[3], mApBar[3].mAptitude, 3, mApBar[3].mAptitudeNum);
            }
        }
        //体力
        if (4 < mApBar.Length && 4 < pet.grow_pro.property.Count)
        {
			if (null != mApBar[4].mAptitudeTitle)
			{
				mApBar[4].mAptitudeTitle.text = StringManagerParser.instance().GetStaticStringVal("m_PetSta");
			}
            if (mApBar[4].mAptitude != null)
            {
                InitBaseBar(pet.grow_pro.property[4], mApBar[4].mAptitude, 4, mApBar[4].mAptitudeNum);
            }
        }

        //战力成长
        if (5 < mApBar.Length)
        {
			if (null != mApBar[5].mAptitudeTitle)
			{
				mApBar[5].mAptitudeTitle.text = StringManagerParser.instance().GetStaticStringVal("m_PetZha");
			}
            // For example, grow_battle 15000 and grow_battle_max 20000 display "1.5/2". The slider
            // is set to 15000/20000 = 0.75, and because it uses the raw values the 10000 scale
            // cancels out.
            float curValue = pet.grow_battle / 10000f;
            float maxValue = pet.grow_battle_max / 10000f;
            if (mApBar[5].mAptitudeNum != null)
            {
                mApBar[5].mAptitudeNum.text = string.Format("{0}/{1}", curValue.ToString(), maxValue.ToString());
            }
            curValue = (float)pet.grow_battle / (float)pet.grow_battle_max;
            if (mApBar[5].mAptitude != null)
            {
                mApBar[5].mAptitude.value = curValue;
            }
        }
    }

    /// <summary>
    /// Finds the maximum for this bar by scanning the current pet's sheet BaseProperty for the
    /// first non-null entry whose GrowType equals index. It takes that entry's GrowIninMax, and
    /// InitMax stays 0 when no entry matches.
    /// </summary>
    void InitBaseBar(int baseValue, UISlider proBar, int index, UILabel mLabel)
    {
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        PetSheet pSheet = SheetManager.GetInstance().GetSheetByID(PetManager.GetInstance().m_CurPetInfo.sheet_id) as PetSheet;
        if (null == pSheet)
        {
            return;
        }

        if (null == pSheet.BaseProperty)
        {
            return;
        }

        int InitMax = 0;
        for (int i = 0; i < pSheet.BaseProperty.Length; i++)
        {
            if (null == pSheet.BaseProperty[i])
            {
                continue;
            }
            if (index == pSheet.BaseProperty[i].GrowType)
            {
                InitMax = pSheet.BaseProperty[i].GrowIninMax;
                break;
            }
        }
        if (proBar != null)
        {
            // For example, baseValue 850 with InitMax 1000 gives a slider value of 0.85.
            float fValue = (float)baseValue / (float)InitMax;
            proBar.value = fValue;
        }
        
        if (mLabel != null)
        {
            // Both numbers are integer-divided by 10, which drops the last digit: 857 and 1000
            // show as "85/100".
            mLabel.text = string.Format("{0}/{1}", (baseValue / 10).ToString(), (InitMax / 10).ToString());
        }
    }
}
