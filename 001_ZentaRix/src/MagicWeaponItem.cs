/*
 * Backs one entry in a magic weapon list. Init wires the item's click and button handlers, hides
 * its marker children and registers its selection frame in a list shared through the
 * MagicWeaponManager singleton. SetUIIndex and SetValue then give the entry its position, its
 * SelectUnit and a callback. A button click shows only the frame at this entry's index in that
 * shared list and reports the unit to the callback. Clicking the item graphic builds a tooltip
 * from the weapon's sheet and its current values.
 */
using System.Collections.Generic;
using UnityEngine;

class MagicWeaponItem : EXUIListItemTest
{
    private UIGameItemEx2 m_UIMagicWeaponItem;
    private T3GameClient.SelectUnit m_MagicWeaponInfo;
    private OnMagicPressed m_MagicPressed;
    private GameObject m_Select;
    private GameObject m_TipImg;
    private int m_Index;
    private GameObject m_Fight;
    private GameObject m_Red;
    /// <summary>
    /// Scratch list, refilled on every tooltip build with the nonzero gift skill ids.
    /// </summary>
    private List<uint> mLearnedSkillIds = new List<uint>();

    public override void Init(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }
        base.Init(obj);
        m_UIMagicWeaponItem = obj.AddComponent<UIGameItemEx2>();
        if (m_UIMagicWeaponItem != null)
        {
            m_UIMagicWeaponItem.SetOnClicked(OnMagicWeaponClick);
        }

        UIButton button = obj.GetComponent<UIButton>();
        if (null != button)
        {
            EventDelegate.Set(button.onClick, OnTabClicked);
        }

        //红点框
        m_TipImg = ObjectCommon.GetChild(obj, "Img2", false);
        if (null != m_TipImg)
        {
            m_TipImg.SetActive(false);
        }

        //选择框
        m_Select = ObjectCommon.GetChild(obj, "ss0", false);
        if(null != m_Select)
        {
            m_Select.SetActive(false);
        }

        //上阵
        m_Fight = ObjectCommon.GetChild(obj, "Img1", false);
        if (null != m_Fight)
        {
            m_Fight.SetActive(false);
        }

		m_Red = ObjectCommon.GetChild(obj, "Img2", false);
		if( null != m_Red )
		{
			m_Red.SetActive(false);
		}

		// The frame is added even when the child was not found, so the shared list gets one slot
		// per Init call. Positions therefore follow the order in which items were initialised, and
		// OnTabClicked relies on that order matching the index from SetUIIndex.
		T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_SelectList.Add(m_Select);
    }

    void OnTabClicked()
    {
		// Walks every registered frame. With m_Index 2 and three frames, frames 0 and 1 are hidden
		// and frame 2 is shown; null slots are skipped.
		for (int i = 0; i < T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_SelectList.Count; ++i)
		{
			if (null == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_SelectList[i])
			{
				continue;
			}

			if (i == m_Index)
			{
				//当前要选中的
				T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_SelectList[i].SetActive(true);
			}
			else
			{
				//其他的选择框隐藏
				T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_SelectList[i].SetActive(false);
			}
		}
		

		// Runs after the frames are updated, even when this entry's own frame slot was null.
		if (m_MagicPressed != null)
        {
            m_MagicPressed(m_MagicWeaponInfo);
        }
    }

    public void OnTabPressd()
    {
        if (null != m_Select)
        {
            m_Select.SetActive(true);
        }
    }

    /// <summary>
    /// Drops the callback and resets the display component before the base DataClear.
    /// </summary>
    private void clear()
    {
        if (m_UIMagicWeaponItem != null)
        {
            m_UIMagicWeaponItem.Clear();
        }
        m_MagicPressed = null;
        DataClear();
    }

    /// <summary>
    /// Must equal this entry's position in the shared selection list, or a click lights another
    /// entry's frame.
    /// </summary>
    public void SetUIIndex(int index)
    {
        m_Index = index;
    }

    public void SetBatIng(bool state)
    {
        if(m_Fight != null)
        {
            m_Fight.SetActive(state);
        }
    }

    /// <summary>
    /// The info and callback are stored before the weapon lookup, so if the weapon or its sheet is
    /// missing, the entry still reports clicks but its display is left untouched.
    /// </summary>
    public void SetValue(T3GameClient.SelectUnit info, OnMagicPressed pressDelegate)
    {
        if (info == null)
        {
            return;
        }
        m_MagicWeaponInfo = info;
        m_MagicPressed = pressDelegate;

        T3GameClient.MagicWeapon magicWeapon = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetMagicWeapnById(info.mPetId);

        if(null == magicWeapon)
        {
            return;
        }

        BellaZo.MagicWeaponSheet sheet = magicWeapon.GetSheet();

        if (null == sheet)
        {
            return;
        }

        if (null != m_UIMagicWeaponItem)
        {
            m_UIMagicWeaponItem.SetMagicWeapon(sheet, 0, false);
            m_UIMagicWeaponItem.SetButtonState(false);
        }
    }

    private void OnMagicWeaponClick(UIGameItemEx2 obj)
    {
        if (m_MagicWeaponInfo == null)
        {
            return;
        }
        string strTip = GetToolTipStr();
        // An empty string means the weapon or sheet lookup failed, so no tooltip opens.
        if (strTip != string.Empty)
        {
            T3GameClient.Singleton<UIToolTipManagerEx>.GetInstance().OpenToolTip(strTip, null, null, UIToolTipManagerEx.TTipPlaceType.enNB);
        }
    }

    public string GetToolTipStr()
    {
        // Dereferences m_MagicWeaponInfo without a null check, so a non-null unit must already be
        // set; OnMagicWeaponClick checks this first.
        T3GameClient.MagicWeapon magicWeapon = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetMagicWeapnById(m_MagicWeaponInfo.mPetId);

        if (null == magicWeapon)
        {
            return string.Empty;
        }

        BellaZo.MagicWeaponSheet sheet = magicWeapon.GetSheet();
        if (null == sheet)
        {
            return string.Empty;
        }

        // Truncates the shared builder so each tooltip starts from an empty buffer.
        mStrBuilder.Length = 0;
        mStrBuilder.Append(sheet.GetNameWithColorAndPotential());
        mStrBuilder.Append("\n");

        //宠物类型为XXX

        mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Type"),
            GalsaTix.StringManagerParser.instance().GetStaticStringVal(sheet.GetPetType().ToString()));
        mStrBuilder.Append("\n");

        //等级
        mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Level"), magicWeapon.GetLevel().ToString());
        mStrBuilder.Append("\n");
        mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Price"),
            string.Format("{0}{1}", sheet.GetPrice(), "<I=1,34,34>#ui_icon_1:tongqian</I>"));
        mStrBuilder.Append("\n\n");

        //属性加成
        mStrBuilder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Property"));
        mStrBuilder.Append("\n");
        // Casts 0 to 4 to CharacteristicsType, so the first five enum values each get one line of
        // localized name plus value, coloured by the sheet quality.
        for (byte idx = 0; idx < 5; ++idx)
        {
            string tempStr = string.Format("{0}+{1}", GalsaTix.StringManagerParser.instance().GetStaticStringVal(((Common.CharacteristicsType)idx).ToString())
            ,magicWeapon.GetProperyValue((Common.CharacteristicsType) idx));

            ClientCommon.DrawStrWithColor(ref tempStr, sheet.GetQuality());

            mStrBuilder.Append(tempStr);
            mStrBuilder.Append("\n");
        }
        mStrBuilder.Append("\n");
        mStrBuilder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Skill"));
        mStrBuilder.Append("\n");
        // Only the no-skill placeholder is written here; a nonzero main skill adds no line.
        if (magicWeapon.GetMainSkillId() == 0u)
        {
            mStrBuilder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Non"));
            mStrBuilder.Append("\n");
        }

        mStrBuilder.Append("\n");

        mStrBuilder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Gift"));
        mStrBuilder.Append("\n");
        mLearnedSkillIds.Clear();
        // Scans PET_LEARNED_SKILL slots, where zero marks an empty slot. The collected ids only
        // decide whether the placeholder below is appended.
        for (int idx = 0; idx < ZenraLix.DBNodeCount.PET_LEARNED_SKILL; ++idx)
        {
            if(magicWeapon.GetGiftSkill(idx) == 0u)
            {
                continue;
            }
            mLearnedSkillIds.Add(magicWeapon.GetGiftSkill(idx));
        }
        if(mLearnedSkillIds.Count == 0)
        {
            mStrBuilder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Non"));
        }

        return mStrBuilder.ToString();
    }


    /// <summary>
    /// Callback type that SetValue stores and OnTabClicked invokes with this entry's unit.
    /// </summary>
    public delegate void OnMagicPressed(T3GameClient.SelectUnit magicWeapon);
}
