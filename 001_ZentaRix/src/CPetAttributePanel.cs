/*
 * Drives a pet screen with two sub-views under one panel. The attribute view shows the current
 * pet's experience, HP/MP and fifteen stats, and the upgrade view compares the current pet sheet
 * with its next class and lists the evolve materials. Awake finds the child widgets once and wires
 * the buttons; OnShow opens the attribute view, fills it through FlushUI and subscribes FlushUI to
 * the battle-pet refresh event, which OnClose unsubscribes. Pet data is read afresh on each
 * refresh from the PetManager singleton's m_CurPetInfo and from sheet lookups, so the panel holds
 * only widget references plus the m_propetry list that FlushGrade fills and reads within one call.
 * OnClickGrade checks a few rules locally and then hands the evolve request to
 * PetManager.SendEvolve.
 */
using System;
using System.Collections.Generic;
using Common;
using INVENTORY;
using GalsaTix;
using UnityEngine;

/// <summary>
/// 宠物界面属性面板
/// </summary>
public class CPetAttributePanel : GameUIPanelBase
{
    // UI对象
    private GameObject mAttributeObj = null;

    /// <summary>
    /// Fill of the experience bar, set in FlushAttribute to the pet's exp divided by the max exp
    /// for its level.
    /// </summary>
    private UISlider mExpBar = null;
    private UILabel mExpTitle = null;
    private UILabel mExpLabel = null;
    private UILabel mLifeNum = null;
    private UILabel mNeiNum = null;
    //内功和生命的显示改变
    private struct AttributeLabel
    {
        /// <summary>
        /// One row of labels; a struct, so rows live inline in the arrays below, and a child
        /// missing from the prefab leaves its field null, which every refresh checks before
        /// writing.
        /// </summary>
        public UILabel mAttriName;
        public UILabel mAttriValue;
        /// <summary>
        /// Only the upgrade rows in mGradeValue look this third label up; in the two attribute
        /// arrays it stays null.
        /// </summary>
        public UILabel mNewValue;
    }
    /// <summary>
    /// Five base-stat rows bound to P1/g0/A0/l0..l4 and v0..v4; MAXONE must match the array size
    /// because Awake loops and OnRemove clears by the constant, not by Length.
    /// </summary>
    private AttributeLabel[] mOneAttri = new AttributeLabel[5];
    private const int MAXONE = 5;
    /// <summary>
    /// Ten secondary-stat rows bound to P1/g1/l0..l9 and v0..v9, sized by MAXTWE in the same way.
    /// </summary>
    private AttributeLabel[] mTweAttri = new AttributeLabel[10];
    private const int MAXTWE = 10;
    // 升级
    private GameObject mUpgradeObj = null;

    /// <summary>
    /// Item widgets added at runtime in Awake to the upgrade view's head0 and head1 children;
    /// FlushGrade puts the current and next-class pet sheets in them.
    /// </summary>
    private UIGameItemEx2 mCurHead = null;
    private UIGameItemEx2 mNewHead = null;
    /// <summary>
    /// Upgrade-view labels for the required level and the gold cost, both filled from the current
    /// pet sheet.
    /// </summary>
    private UILabel mNeedLevel = null;
    private UILabel mNeedGold = null;
    //进阶所需材料
    private UIGameItemEx2 mItemOne = null;
    /// <summary>
    /// Material slots it0 and it1: the class break item and the evolve item, each shown with the
    /// owned count and the cost taken from the pet sheet.
    /// </summary>
    private UIGameItemEx2 mItemTwe = null;
    /// <summary>
    /// Seven upgrade comparison rows a0..a6, each with name, current value and new value labels.
    /// </summary>
    private AttributeLabel[] mGradeValue = new AttributeLabel[7];
    private const int MAXVALUE = 7;
    /// <summary>
    /// Current values of con, str, sta, wis and spr, in that order, collected by FlushGrade so that
    /// index type matches row type+1 when the predicted new values are computed.
    /// </summary>
    private List<uint> m_propetry = new List<uint>();

    /// <summary>
    /// Resolves widgets and wires click handlers once. If the Attribute child is missing it returns
    /// at once, and if the upgrade child is missing it returns before any upgrade widget exists, so
    /// later code null-checks every reference.
    /// </summary>
    private void Awake()
    {
        // 初始化对象
        mAttributeObj = ObjectCommon.GetChild(gameObject,"Anchor/Attribute",false);
        if(null==mAttributeObj)
        {
            // Returning here also skips the whole upgrade view setup, leaving all of those fields
            // null.
            return;
        }

        UIButton btn0 = ObjectCommon.GetChildUIButton(mAttributeObj,"btn0");
        if(null != btn0)
        {
            EventDelegate.Set(btn0.onClick, OnClickOpenLevel);
        }
        UIButton btn1 = ObjectCommon.GetChildUIButton(mAttributeObj,"btn1");
        if(null != btn1)
        {
            EventDelegate.Set(btn1.onClick, OnClickOpenGrow);
        }

        //经验
        mExpBar = ObjectCommon.GetChildComponent<UISlider>(mAttributeObj,"P1/g0/Bar0");
        mExpLabel = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g0/Bar0/Label");
        mExpTitle = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g0/Bar0/Title");

        UIButton btn_Help = ObjectCommon.GetChildUIButton(mAttributeObj,"b_t");
        if(null != btn_Help)
        {
            // The help button passes the fixed index 0 into OnHelpBtnClick through the
            // parameterised callback.
            EventDelegate.Set(btn_Help.onClick, (EventDelegate.CallbackByParameter)OnHelpBtnClick, 0);
        }
        //生命和内功
        mLifeNum = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g0/l0value");
        mNeiNum = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g0/l1value");
        // Loop bounds use the constants, so adding a label row to the prefab needs the constant
        // and the array size raised together.
        for (int j = 0; j < MAXONE; j++)
        {
            AttributeLabel att = new AttributeLabel();
            att.mAttriName = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g0/A0/l" + j);
            att.mAttriValue = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g0/A0/v" + j);
            mOneAttri[j] = att;
        }
        for (int j = 0; j < MAXTWE; j++)//宠物属性显示
        {
            AttributeLabel att = new AttributeLabel();
            att.mAttriName = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g1/l" + j);
            att.mAttriValue = ObjectCommon.GetChildUILabel(mAttributeObj,"P1/g1/v" + j);
            mTweAttri[j] = att;
        }
        // Both the btn and CloseBtn buttons close the panel through the same handler.
        UIButton btnClose = ObjectCommon.GetChildUIButton(mAttributeObj,"btn");
        if(null != btnClose)
        {
            EventDelegate.Set(btnClose.onClick, OnClickClose);
        }
        UIButton btnClose2 = ObjectCommon.GetChildUIButton(mAttributeObj,"CloseBtn");
        if(null!=btnClose2)
        {
            EventDelegate.Set(btnClose2.onClick, OnClickClose);
        }

        // 升级对象
        mUpgradeObj = ObjectCommon.GetChild(gameObject,"Anchor/upgrade",false);
        if(null==mUpgradeObj)
        {
            // Without the upgrade child the head, material and row widgets below are never
            // created.
            return;
        }

        UIButton qbtn0 = ObjectCommon.GetChildUIButton(mUpgradeObj,"btn0");
        if(null != qbtn0)
        {
            EventDelegate.Set(qbtn0.onClick, OnClickCloseGrade);
        }

        GameObject qhead = null;
        qhead = ObjectCommon.GetChild(mUpgradeObj,"head0",false);
        if(null != qhead)
        {
            // The item widget component is added here rather than looked up, and its click goes to
            // the shared tooltip handler.
            mCurHead = qhead.AddComponent<UIGameItemEx2>();
            if(null != mCurHead)
            {
                // Every item widget in the upgrade view shares OnClickItemBtn, which shows a
                // tooltip for whatever sheet the clicked widget holds.
                mCurHead.SetOnClicked(OnClickItemBtn);
            }
        }
        qhead = ObjectCommon.GetChild(mUpgradeObj,"head1",false);
        if(null != qhead)
        {
            mNewHead = qhead.AddComponent<UIGameItemEx2>();
            if(null != mNewHead)
            {
                mNewHead.SetOnClicked(OnClickItemBtn);
            }
        }

        mNeedLevel = ObjectCommon.GetChildUILabel(mUpgradeObj,"l0");
        mNeedGold = ObjectCommon.GetChildUILabel(mUpgradeObj,"l1");
        UIButton jbtn1 = ObjectCommon.GetChildUIButton(mUpgradeObj,"btn1");
        if(null != jbtn1)
        {
            EventDelegate.Set(jbtn1.onClick, OnClickGrade);
        }

        qhead = ObjectCommon.GetChild(mUpgradeObj,"it0",false);
        if(null != qhead)
        {
            mItemOne = qhead.AddComponent<UIGameItemEx2>();
            if(null != mItemOne)
            {
                mItemOne.SetOnClicked(OnClickItemBtn);
            }
        }
        qhead = ObjectCommon.GetChild(mUpgradeObj,"it1",false);
        if(null != qhead)
        {
            mItemTwe = qhead.AddComponent<UIGameItemEx2>();
            if(null != mItemTwe)
            {
                mItemTwe.SetOnClicked(OnClickItemBtn);
            }
        }

        // 初始化对象
        for(int i = 0; i < MAXVALUE; i++)
        {
            // Row i uses children a{i}/l0, l1 and l2 for name, current value and new value; e.g.
            // row 3 reads a3/l0, a3/l1 and a3/l2.
            AttributeLabel att = new AttributeLabel();
            att.mAttriName = ObjectCommon.GetChildUILabel(mUpgradeObj,string.Format("a{0}/l0",i));
            att.mAttriValue = ObjectCommon.GetChildUILabel(mUpgradeObj,string.Format("a{0}/l1",i));
            att.mNewValue = ObjectCommon.GetChildUILabel(mUpgradeObj,string.Format("a{0}/l2",i));
            mGradeValue[i] = att;
        }
    }
    /// <summary>
    /// Always opens on the attribute view with the upgrade view hidden, refreshes once directly,
    /// then subscribes so later battle-pet refresh events repaint the attributes.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if(null!=mAttributeObj)
        {
            mAttributeObj.SetActive(true);
        }
        if(null!=mUpgradeObj)
        {
            mUpgradeObj.SetActive(false);
        }
        // FlushUI ignores its event argument, so null is passed for this direct call.
        FlushUI(null);

        // The matching removal is in OnClose, which builds a delegate over the same method and
        // target.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattlePetRefresh, new T3GameClient.ClientEventManager.VoidDelegate(FlushUI));
    }
    public override void OnClose()
    {
        // A fresh delegate over the same method and target as the one added in OnShow; C# delegate
        // equality compares target and method, not the instance.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetRefresh, new T3GameClient.ClientEventManager.VoidDelegate(FlushUI));
    }
    /// <summary>
    /// Clears the item widgets' contents before dropping their references; Array.Clear on the
    /// struct arrays resets every row to default, so all three label fields in each row become
    /// null.
    /// </summary>
    public override void OnRemove()
    {
        mExpTitle = null;
        mAttributeObj = null;
        mExpBar = null;
        mExpLabel = null;
        mLifeNum = null;
        mNeiNum = null;
        mUpgradeObj = null;
        if (mCurHead != null)
        {
            mCurHead.Clear();
        }


        mCurHead = null;
        mNeedLevel = null;
        mNeedGold = null;
        if(mNewHead != null)
        {
            mNewHead.Clear();
        }

        mNewHead = null;
        if(mItemOne != null)
        {
            mItemOne.Clear();
        }
        mItemOne = null;
        if(mItemTwe != null)
        {
            mItemTwe.Clear();
        }
        mItemTwe = null;
        this.m_propetry.Clear();
        Array.Clear(this.mGradeValue,0,MAXVALUE);
        Array.Clear(this.mOneAttri,0,MAXONE);
        Array.Clear(this.mTweAttri,0,MAXTWE);
    }

    void OnClickClose()
    {
        // Closes by window name through the manager's rollback path rather than by hiding this
        // object.
        GameUIManager.instance.CloseWindowToRollback("pet_attribute_panel");
    }

    void OnHelpBtnClick(int index)
    {
        // The help content is chosen by this object's name plus the index passed in from the
        // button.
        T3GameClient.Singleton<HelpPanelManager>.GetInstance().ShowHelpWindow(gameObject.name, index);
    }
    /// <summary>
    /// Has the handler shape ClientEventManager requires; the event payload is not read, so any
    /// refresh event repaints the whole attribute view.
    /// </summary>
    void FlushUI(ClientEvent eve)
    {
        // 显示属性
        FlushAttribute();
    }

    //OnClickOpenLevel
    private void OnClickOpenLevel()
    {
        // Hides both sub-views before opening the separate level panel window by name.
        if(null!=mAttributeObj)
        {
            mAttributeObj.SetActive(false);
        }
        if(null!=mUpgradeObj)
        {
            mUpgradeObj.SetActive(false);
        }
        GameUIManager.instance.ShowWindow("pet_level_panel");
    }

    /// <summary>
    /// Swaps the attribute view for the upgrade view; OnClickCloseGrade swaps them back.
    /// </summary>
    void OnClickOpenGrow()
    {
        if(null!=mAttributeObj)
        {
            mAttributeObj.SetActive(false);
        }
        if(null!=mUpgradeObj)
        {
            mUpgradeObj.SetActive(true);
        }
    }

    /// <summary>
    /// Repaints the attribute view from PetManager's current pet. It returns with nothing changed
    /// when there is no current pet or no pet sheet for its sheet_id; the sheet is only checked for
    /// existence and not read further.
    /// </summary>
    void FlushAttribute()
    {
        // 宠物数据
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        // 当前宠物表 数据
        BellaZo.PetSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id);
        if (sheet == null)
        {
            return ;
        }


        if(null != mExpBar)
        {
            // Fraction of the level filled; e.g. exp 150 with a level max of 300 gives 0.5.
            float per = (float)T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.exp / (float)T3GameClient.Singleton<PetManager>.GetInstance().GetCurMaxExp(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level);
            mExpBar.value = per;
        }

		if (null != mExpTitle)
		{
			// The title needs the player's level; if no user entity exists the method returns
			// here, leaving the exp label, HP/MP and all stat rows unrefreshed.
			T3GameClient.UserEntity entity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
			if (entity == null)
			{
				return;
			}

			// Shows pet level over player level plus 10, then the localised level suffix; e.g. pet
			// level 25 with player level 30 gives "25/40" followed by that suffix.
			mExpTitle.text = string.Format("{0}/{1}{2}", T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level, entity.GetLevelValue() + 10, StringManagerParser.instance().GetStaticStringVal("Lvl"));
        }

        if(null != mExpLabel)
        {
            // Shows the same two numbers the bar divides, raw exp over the level's max exp.
            mExpLabel.text = string.Format("{0}/{1}",T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.exp,T3GameClient.Singleton<PetManager>.GetInstance().GetCurMaxExp(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level));
        }
        // Both labels must exist, or neither is written.
        if(null!=mLifeNum && null!=mNeiNum)
        {
            mLifeNum.text = string.Format("{0}/{1}",T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.cur_hp,T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.max_hp);
            mNeiNum.text = string.Format("{0}/{1}",T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.cur_mp,T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.max_mp);
        }

        // 基础属性
        if(0<mOneAttri.Length)
        {
            // These length checks always pass for the fixed-size arrays; each index pairs a
            // localised name key with one property field, e.g. index 1 shows spr and index 4 shows
            // sta, so reordering must move the key and the field together.
            if(null!=mOneAttri[0].mAttriName)
            {
                mOneAttri[0].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("CCons");
            }
            if(null!=mOneAttri[0].mAttriValue)
            {
                mOneAttri[0].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.con.ToString();
            }
        }
        if(1<mOneAttri.Length)
        {
            if(null!=mOneAttri[1].mAttriName)
            {
                mOneAttri[1].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("CEne");
            }
            if(null!=mOneAttri[1].mAttriValue)
            {
                mOneAttri[1].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.spr.ToString();
            }
        }
        if(2<mOneAttri.Length)
        {
            if(null!=mOneAttri[2].mAttriName)
            {
                mOneAttri[2].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("CStr");
            }
            if(null!=mOneAttri[2].mAttriValue)
            {
                mOneAttri[2].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.str.ToString();
            }
        }
        if(3<mOneAttri.Length)
        {
            if(null!=mOneAttri[3].mAttriName)
            {
                mOneAttri[3].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("CIntl");
            }
            if(null!=mOneAttri[3].mAttriValue)
            {
                mOneAttri[3].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.wis.ToString();
            }
        }
        if(4<mOneAttri.Length)
        {
            if(null!=mOneAttri[4].mAttriName)
            {
                mOneAttri[4].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("CDex");
            }
            if(null!=mOneAttri[4].mAttriValue)
            {
                mOneAttri[4].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.sta.ToString();
            }
        }
        // Secondary rows append a colon to each localised name, unlike the base rows above.
        if(0<mTweAttri.Length)
        {
            if(null!=mTweAttri[0].mAttriName)
            {
                mTweAttri[0].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PAttackMax")+":";
			}
            if(null!=mTweAttri[0].mAttriValue)
            {
                mTweAttri[0].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.phy_attack_max.ToString();
            }
        }
        if(1<mTweAttri.Length)
        {
            if(null!=mTweAttri[1].mAttriName)
            {
                mTweAttri[1].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_MAttackMax")+":";
			}
            if(null!=mTweAttri[1].mAttriValue)
            {
                mTweAttri[1].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.mag_Attack_max.ToString();
            }
        }
        if(2<mTweAttri.Length)
        {
            if(null!=mTweAttri[2].mAttriName)
            {
                mTweAttri[2].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PDefence")+":";
			}
            if(null!=mTweAttri[2].mAttriValue)
            {
                mTweAttri[2].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.phy_defence.ToString();
            }
        }
        if(3<mTweAttri.Length)
        {
            if(null!=mTweAttri[3].mAttriName)
            {
                mTweAttri[3].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_MDefence")+":";
			}
            if(null!=mTweAttri[3].mAttriValue)
            {
                mTweAttri[3].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.mag_defence.ToString();
            }
        }
        if(4<mTweAttri.Length)
        {
            if(null!=mTweAttri[4].mAttriName)
            {
                mTweAttri[4].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PhyDodge")+":";
			}
            if(null!=mTweAttri[4].mAttriValue)
            {
                mTweAttri[4].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.phy_dodge.ToString();
            }
        }
        if(5<mTweAttri.Length)
        {
            if(null!=mTweAttri[5].mAttriName)
            {
                mTweAttri[5].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_MagDodge")+":";
			}
            if(null!=mTweAttri[5].mAttriValue)
            {
                mTweAttri[5].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.mag_dodge.ToString();
            }
        }
        if(6<mTweAttri.Length)
        {
            if(null!=mTweAttri[6].mAttriName)
            {
                mTweAttri[6].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PhyAccurate")+":";
			}
            if(null!=mTweAttri[6].mAttriValue)
            {
                mTweAttri[6].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.phy_accurate.ToString();
            }
        }
        if (7 < mTweAttri.Length)
        {
            if (null != mTweAttri[7].mAttriName)
            {
                mTweAttri[7].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_MagAccurate") + ":";
            }
            if (null != mTweAttri[7].mAttriValue)
            {
                mTweAttri[7].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.mag_accurate.ToString();
            }
        }
        if (8 < mTweAttri.Length)
        {
            if (null != mTweAttri[8].mAttriName)
            {
                mTweAttri[8].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PAPhyBonus") + ":";
            }
            if (null != mTweAttri[8].mAttriValue)
            {
                mTweAttri[8].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.phy_bonus.ToString();
            }
        }
        if (9 < mTweAttri.Length)
        {
            if (null != mTweAttri[9].mAttriName)
            {
                mTweAttri[9].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PAMagBonus") + ":";
            }
            if (null != mTweAttri[9].mAttriValue)
            {
                mTweAttri[9].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.mag_bonus.ToString();
            }
        }



    }

    /// <summary>
    /// Tooltip handler for every item widget in the upgrade view; a null widget, or one holding no
    /// item sheet, shows no tooltip.
    /// </summary>
    void OnClickItemBtn(UIGameItemEx2 currentSelect)
    {
        if(currentSelect == null)
        {
            return;
        }
        BellaZo.ItemSheet item = currentSelect.GetSheet();
        if(item == null)
        {
            return;
        }

        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item,ShowTipsType.STT_ItemSheet);
    }

    /// <summary>
    /// Returns from the upgrade view to the attribute view without reading pet data again.
    /// </summary>
    void OnClickCloseGrade()
    {
        if(null!=mAttributeObj)
        {
            mAttributeObj.SetActive(true);
        }
        if(null!=mUpgradeObj)
        {
            mUpgradeObj.SetActive(false);
        }
    }

    /// <summary>
    /// Runs client-side checks before an evolve request: there must be a current pet, it must not
    /// be the pet whose id is m_PetActiveId, and its level must reach the sheet's
    /// PetClassUpMinLevel; each failure shows a message code and sends nothing.
    /// </summary>
    void OnClickGrade()
    {
        // 宠物数据
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        //不能进阶自己
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id == T3GameClient.Singleton<PetManager>.GetInstance().m_PetActiveId)
        {
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("petGorwUp");
            return;
        }

        BellaZo.PetSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id) as BellaZo.PetSheet;
        if (sheet == null)
        {
            return;
        }
        // Equal level is allowed; e.g. a minimum of 40 rejects level 39 and accepts level 40.
        if (sheet.PetClassUpMinLevel > T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level)
        {
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("petLevel");
            return;
        }
        // Only the entity id is sent; material and money checks are not made here.
        T3GameClient.Singleton<PetManager>.GetInstance().SendEvolve(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id);
    }

    /// <summary>
    /// Fills the upgrade comparison: the current sheet against the sheet named by PetNextClassID,
    /// current stat values and predicted new ones, skill counts, materials owned against cost, gold
    /// and level requirement. m_propetry is rebuilt at the start and read later in the same call,
    /// so its order must stay aligned with rows 1 to 5.
    /// </summary>
    void FlushGrade()
    {
        // 宠物数据
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return;
        }
        // 当前宠物表 数据
        BellaZo.PetSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id) as BellaZo.PetSheet;
        if (sheet == null)
        {
            return;
        }
        // Stays null when the new-head widget is missing or the next class is not found, which
        // leaves every new-value label untouched.
        BellaZo.PetSheet newsheet = null;

        if(null!=mCurHead)
        {
            mCurHead.SetPet(sheet);
        }
        // Cleared before refilling so indexes 0..4 line up with rows 1..5.
        m_propetry.Clear();
        // 属性清空
        if(0<mGradeValue.Length)
        {
            if(null!=mGradeValue[0].mAttriName)
            {
                mGradeValue[0].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PetGradeZha");
            }
            if(null!=mGradeValue[0].mAttriValue)
            {
                // Row 0 is a heading: its name is set and its value cleared, and nothing is added
                // to m_propetry for it.
                mGradeValue[0].mAttriValue.text = string.Empty;
            }
        }
        if(1<mGradeValue.Length)
        {
            if(null!=mGradeValue[1].mAttriName)
            {
                mGradeValue[1].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_Con");
            }
            if(null!=mGradeValue[1].mAttriValue)
            {
                mGradeValue[1].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.con.ToString();
            }
            // Added whether or not the labels exist, so m_propetry gets one entry for each of rows
            // 1..5 present in the array.
            this.m_propetry.Add(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.con);
        }
        if(2<mGradeValue.Length)
        {
            if(null!=mGradeValue[2].mAttriName)
            {
                mGradeValue[2].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_Str");
            }
            if(null!=mGradeValue[2].mAttriValue)
            {
                mGradeValue[2].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.str.ToString();
            }
            this.m_propetry.Add(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.str);
        }
        if(3<mGradeValue.Length)
        {
            if(null!=mGradeValue[3].mAttriName)
            {
                mGradeValue[3].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_Sta");
            }
            if(null!=mGradeValue[3].mAttriValue)
            {
                mGradeValue[3].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.sta.ToString();
            }
            m_propetry.Add(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.sta);
        }
        if(4<mGradeValue.Length)
        {
            if(null!=mGradeValue[4].mAttriName)
            {
                mGradeValue[4].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_Wis");
            }
            if(null!=mGradeValue[4].mAttriValue)
            {
                mGradeValue[4].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.wis.ToString();
            }
            this.m_propetry.Add(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.wis);
        }
        if(5<mGradeValue.Length)
        {
            if(null!=mGradeValue[5].mAttriName)
            {
                mGradeValue[5].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_Spr");
            }
            if(null!=mGradeValue[5].mAttriValue)
            {
                mGradeValue[5].mAttriValue.text = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.spr.ToString();
            }
            this.m_propetry.Add(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.property.spr);
        }

        if(null!=mNewHead)
        {
            // The next class is looked up by name, and only when mNewHead exists.
            newsheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheet.PetNextClassID) as BellaZo.PetSheet;
            if(newsheet != null)
            {
                mNewHead.SetPet(newsheet);
            }
        }

        if(6<mGradeValue.Length)
        {
            if(null!=mGradeValue[6].mAttriName)
            {
                mGradeValue[6].mAttriName.text = StringManagerParser.instance().GetStaticStringVal("m_PetSkillNum");
            }
            if(null!=mGradeValue[6].mAttriValue)
            {
                // Skill count adds PetManager's GetSpSkillNum to the sheet's SkillNum; the new
                // value uses the same first term with the next sheet's SkillNum.
                mGradeValue[6].mAttriValue.text = (T3GameClient.Singleton<PetManager>.GetInstance().GetSpSkillNum() + sheet.SkillNum).ToString();
            }
            if(null!=mGradeValue[6].mNewValue && null!=newsheet)
            {
                mGradeValue[6].mNewValue.text = (T3GameClient.Singleton<PetManager>.GetInstance().GetSpSkillNum() + newsheet.SkillNum).ToString();
            }
        }

        //属性更新
        for (int type = 0; type < 5; type++)
        {
            // For each stat row, scans the next sheet's five BaseProperty entries; an entry whose
            // GrowType equals type predicts the new value as the current stat plus the next
            // sheet's Quality minus the current sheet's Quality at the same index, e.g. con 120
            // with qualities 10 then 15 shows 125. If two entries share a GrowType the later one
            // wins.
            if(null!=newsheet && type+1 < mGradeValue.Length)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Both sheets must hold entry i, since the difference compares the same index
                    // in each.
                    if(i<newsheet.BaseProperty.Length && newsheet.BaseProperty[i] != null && i<sheet.BaseProperty.Length && sheet.BaseProperty[i]!=null)
                    {
                        if(newsheet.BaseProperty[i].GrowType == type && null!=mGradeValue[type+1].mNewValue)
                        {
                            mGradeValue[type + 1].mNewValue.text = (this.m_propetry[type] + newsheet.BaseProperty[i].Quality - sheet.BaseProperty[i].Quality).ToString();
                        }
                    }
                }
            }
        }

        //物品数量
        string break_Item = string.Empty;
        // The break item name is chosen by using PetClass as an index into m_break_itemList; past
        // the end of the list the name stays empty.
        if (sheet.PetClass < T3GameClient.Singleton<PetManager>.GetInstance().m_break_itemList.Count)
        {
            break_Item = T3GameClient.Singleton<PetManager>.GetInstance().m_break_itemList[(int)sheet.PetClass];
        }
        BellaZo.ItemSheet item_1 = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(break_Item);
        // If either material sheet is missing the method returns here, leaving the material slots,
        // gold and level labels as they were.
        if (item_1 == null)
        {
            return;
        }
        BellaZo.ItemSheet item_2 = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_evolve_item);
        if (item_2 == null)
        {
            return;
        }
        int num_1 = 0;
        int num_2 = 0;
        // Counts owned materials by walking the sorted bag list and matching each slot's sheet
        // with ==, skipping null locations, empty slots and slots without a sheet.
        List<TInvLocation> list = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag,null);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }
            GameItemSlot slot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(list[i]);
            if (slot == null)
            {
                continue;
            }
            BellaZo.ItemSheet curSheet = slot.GetSheet();
            if (curSheet == null)
            {
                continue;
            }
            if (item_1 == curSheet)
            {
                // If the bag holds the same material in several slots, their counts are summed.
                num_1 += slot.GetQuantity();
            }
            if (item_2 == curSheet)
            {
                num_2 += slot.GetQuantity();
            }
        }
        // Both material slots are written only when both widgets exist; each gets the item sheet,
        // the owned count and the cost from the pet sheet.
        if(null!=mItemOne && null!=mItemTwe)
        {
            mItemOne.SetSheet(item_1, num_1, sheet.PetQualityCost1);
            mItemTwe.SetSheet(item_2, num_2, sheet.PetQualityCost2);
        }
        //金钱
        if(null!=mNeedGold)
        {
            mNeedGold.text = sheet.PetQualityCostMoney.ToString();
        }
        //等级
        if(null!=mNeedLevel)
        {
            // The localised PetGrowUpDes string is used as a format, with the minimum level as its
            // first argument.
            mNeedLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PetGrowUpDes"), sheet.PetClassUpMinLevel.ToString());

        }
    }
}
