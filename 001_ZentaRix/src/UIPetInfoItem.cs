/*
 * Renders one slot in the pet panel's 14-slot list, either an owned pet or an empty or locked
 * slot. OnInitItem reads PetManager's pet list, active pet and current pet each time it runs, and
 * sets the name, level, head icon and selection look from them. Clicking the slot or its add
 * button selects it. On an owned pet, that makes it PetManager's current pet and raises
 * GEBattlePetRefresh. On a slot at or past m_SumSlot, it offers to buy a slot at the price taken
 * from m_buy_slot. SetSelect and OnInitItem switch the background between two sprite names for the
 * selected and unselected looks.
 */
using Common;
using ZentaRix;
using System;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using UnityEngine;


class UIPetInfoItem : UIListItem
{
    public delegate void OnPetPressed(PBPetInfo pet);

    /// <summary>
    /// Background sprite names: WEIXUAN for the unselected look and XUAN for the selected look.
    /// </summary>
    const String WEIXUAN = "weixuanzhong";
    const String XUAN = "xuanzhong";

    private OnPetPressed m_PetPressed = null;
    private GameObject m_TipImg;

    private UILabel m_PetName;
    private UIButton m_AddBtn;
    private UILabel m_level;
    private UILabel m_Tiplabel;
    private UISprite m_SelectBg;

    /// <summary>
    /// Refreshed from PetManager on every OnInitItem; OnClickAddBtn indexes into this list.
    /// </summary>
    private List<PBPetInfo> m_PetList;

    private BellaZo.PetSheet SheetNode;
    private UISprite mBtnImg;
    private UIButton mSelectBtn;
    private UIGameItemEx2 mHeadInfo;
    private GameObject mSelectBg;
    /// <summary>
    /// Resets every widget to the empty look until OnInitItem fills it in. Both the add button and
    /// the item's own UIButton route to OnClickAddBtn.
    /// </summary>
    void Awake()
    {
        m_TipImg = ObjectCommon.GetChild(gameObject, "select");
        if (null != m_TipImg)
        {
            m_TipImg.SetActive(false);
        }

        m_PetName = ObjectCommon.GetChildUILabel(gameObject, "name");
        if (null != m_PetName)
        {
            m_PetName.text = String.Empty;
        }
        m_AddBtn = ObjectCommon.GetChildUIButton(gameObject, "it0/b1");
        if (null != m_AddBtn)
        {
            EventDelegate.Set(m_AddBtn.onClick, OnClickAddBtn);
            mBtnImg = ObjectCommon.GetChildUISprite(m_AddBtn.gameObject, "bg");
        }

        m_level = ObjectCommon.GetChildUILabel(gameObject, "lv");
        if (null != m_level)
        {
            m_level.text = String.Empty;
        }

        m_Tiplabel = ObjectCommon.GetChildUILabel(gameObject, "tip");
        if (null != m_Tiplabel)
        {
            m_Tiplabel.gameObject.SetActive(false);
        }
        m_SelectBg = ObjectCommon.GetChildUISprite(gameObject, "bg");
        if (null != m_SelectBg)
        {
            m_SelectBg.spriteName = WEIXUAN;
        }

        GameObject itObj = ObjectCommon.GetChild(gameObject, "it0");
        if (null != itObj)
        {
            // Adds the head-icon component that OnInitItem drives through SetPet, SetLock and
            // Clear.
            mHeadInfo = itObj.AddComponent<UIGameItemEx2>();
        }

        mSelectBtn = gameObject.GetComponent<UIButton>();
        if (null != mSelectBtn)
        {
            EventDelegate.Set(mSelectBtn.onClick, OnClickAddBtn);
        }
        mSelectBg = ObjectCommon.GetChild(gameObject, "selectbg");
        if (mSelectBg != null)
        {
            mSelectBg.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the head icon before dropping the references.
    /// </summary>
    void OnDestroy()
    {
        m_TipImg = null;
        m_PetName = null;
        m_AddBtn = null;
        m_level = null;
        m_Tiplabel = null;
        m_SelectBg = null;
        SheetNode = null;
        mBtnImg = null;
        mSelectBtn = null;
        if (mHeadInfo != null)
        {
            mHeadInfo.Clear();
        }
        mHeadInfo = null;
    }

    private void OnClickAddBtn()
    {
        // Selects the row first, even when the slot turns out to be empty or locked.
        listView.SetSelectByIndex(index);
        if (m_PetList == null || m_PetList.Count == 0)
        {
            return;
        }
        // For an index inside the pet list, the pet becomes current, and GEBattlePetRefresh lets
        // other views react.
        if (index < m_PetList.Count)
        {
            if (m_PetList[index] == null)
            {
                return;
            }
            PetManager.GetInstance().m_CurPetInfo = m_PetList[index];
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEBattlePetRefresh);
        }
        else if (mIndex >= PetManager.GetInstance().m_SumSlot && PetManager.GetInstance().m_buySlot < PetManager.GetInstance().m_buy_slot.Count)
        {
            // A purchase is offered only for a slot at or beyond m_SumSlot while m_buySlot is
            // still inside m_buy_slot. The price is the m_buy_slot entry at m_buySlot followed by
            // an inline icon tag; for example, m_buySlot 0 uses the first price. An empty open
            // slot does nothing beyond being selected.
            string coststr = PetManager.GetInstance().m_buy_slot[(int)PetManager.GetInstance().m_buySlot] + "<I=1,34,34>#ui_icon_1:xianyu</I>";

            // The PetSlot text is a format string that receives the cost. Confirming calls
            // OnSureBuy.
            AffrimManager.GetInstance().ShowAffrimWindow(string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetSlot"), coststr), OnSureBuy, null, TConsumeFunction.None);
        }
    }

    /// <summary>
    /// Sends the slot purchase through PetManager. This item does not change its own display here.
    /// </summary>
    private void OnSureBuy()
    {
        PetManager.GetInstance().SendBuySlot();
    }


    //设置被选中状态
    public override void SetSelect(bool state)
    {
        // Without the background sprite, the selection overlay is left untouched as well.
        if (null != m_SelectBg)
        {
            if (state)
            {
                if (mSelectBg != null)
                {
                    mSelectBg.SetActive(true);
                }
                m_SelectBg.spriteName = XUAN;
            }
            else
            {
                if (mSelectBg != null)
                {
                    mSelectBg.SetActive(false);
                }
                m_SelectBg.spriteName = WEIXUAN;
            }
        }
    }

    /// <summary>
    /// Handles three cases by mIndex: an owned pet, an empty slot below m_SumSlot, and a locked
    /// slot. Indices outside 0 to 13 are left as they are, which matches the 14 items the panel
    /// adds.
    /// </summary>
    public override void OnInitItem()
    {
        m_PetList = PetManager.GetInstance().GetPetList();
        PBPetInfo petActive = PetManager.GetInstance().GetActivePet();
        if (mIndex > -1 && mIndex < 14)
        {
            if (m_PetList != null && mIndex < m_PetList.Count)
            {
                PBPetInfo petInfo = m_PetList[mIndex];
                // A null pet entry or a missing sheet returns early, keeping whatever the widget
                // showed before.
                if (petInfo == null)
                {
                    return;
                }
                // The select marker shows only on the active pet, compared by entity_id.
                if (petActive != null)
                {
                    if (petInfo.entity_id == petActive.entity_id)
                    {
                        if (null != m_TipImg)
                        {
                            m_TipImg.SetActive(true);
                        }
                    }
                    else
                    {
                        if (null != m_TipImg)
                        {
                            m_TipImg.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (null != m_TipImg)
                    {
                        m_TipImg.SetActive(false);
                    }
                }

                //获取宠物，根据宠物SheetNode显示
                SheetNode = SheetManager.GetInstance().GetPetSheet(petInfo.sheet_id);
                if (SheetNode == null)
                {
                    return;
                }
                if (null != m_PetName)
                {
                    m_PetName.text = petInfo.name;
                    // The name color follows the sheet's pet class, cast to TItemClass for
                    // ClientCommon.GetFontColor.
                    m_PetName.color = ClientCommon.GetFontColor((TItemClass)(int)SheetNode.PetClass);
                }
                if (SheetNode != null)
                {
                    if (mHeadInfo != null)
                    {
                        // bind equal to 1 passes true as SetPet's second argument; any other value
                        // passes false.
                        if (petInfo.bind == 1)
                        {
                            mHeadInfo.SetPet(SheetNode, true, 0, false);
                        }
                        else
                        {
                            mHeadInfo.SetPet(SheetNode, false, 0, false);
                        }
                        mHeadInfo.SetLock(false);
                    }
                    if (null != m_level)
                    {
                        m_level.text = "Lv." + petInfo.level.ToString();
                    }

                    if (null != m_Tiplabel)
                    {
                        m_Tiplabel.gameObject.SetActive(false);
                    }
                }
                // The add button appears only in empty slots.
                if (null != m_AddBtn)
                {
                    m_AddBtn.gameObject.SetActive(false);
                }

                // The highlight matches PetManager's m_CurPetInfo by entity_id, so the selection
                // carries over when the list is rebuilt.
                if (PetManager.GetInstance().m_CurPetInfo == null)
                {
                    if (null != m_SelectBg)
                    {
                        m_SelectBg.spriteName = WEIXUAN;
                    }
                    if (mSelectBg != null)
                    {
                        mSelectBg.SetActive(false);
                    }
                }
                else if (PetManager.GetInstance().m_CurPetInfo.entity_id == petInfo.entity_id)
                {
                    if (null != m_SelectBg)
                    {
                        m_SelectBg.spriteName = XUAN;
                    }
                    if (mSelectBg != null)
                    {
                        mSelectBg.SetActive(true);
                    }
                }
                else
                {
                    if (null != m_SelectBg)
                    {
                        m_SelectBg.spriteName = WEIXUAN;
                    }
                    if (mSelectBg != null)
                    {
                        mSelectBg.SetActive(false);
                    }
                }
            }
            else if ((m_PetList == null || m_PetList.Count <= mIndex))
            {
                // Slots below m_SumSlot are open and show a plus with the AddOtherPet tip. Slots
                // from m_SumSlot up are locked and show the lock sprite with the AddUpperlimit
                // tip. For example, with m_SumSlot 6 and 4 pets, indices 4 and 5 are open and 6 to
                // 13 are locked.
                if (mIndex < PetManager.GetInstance().m_SumSlot)
                {
                    if (null != mHeadInfo)
                    {
                        mHeadInfo.SetLock(false);
                    }

                    if (mBtnImg != null)
                    {
                        mBtnImg.spriteName = "+";
                    }
                    if (m_AddBtn != null)
                    {
                        m_AddBtn.normalSprite = "+";
                        m_AddBtn.hoverSprite = "+";
                        m_AddBtn.pressedSprite = "+";
                        m_AddBtn.disabledSprite = "+";
                    }


                    if (null != m_Tiplabel)
                    {
                        m_Tiplabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AddOtherPet");
                    }
                }
                else
                {
                    if (null != mHeadInfo)
                    {
                        mHeadInfo.SetLock(true);
                    }
                    if (mBtnImg != null)
                    {
                        mBtnImg.spriteName = "suo";
                    }

                    if (m_AddBtn != null)
                    {
                        m_AddBtn.normalSprite = "suo";
                        m_AddBtn.hoverSprite = "suo";
                        m_AddBtn.pressedSprite = "suo";
                        m_AddBtn.disabledSprite = "suo";
                    }

                    if (null != m_Tiplabel)
                    {
                        m_Tiplabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AddUpperlimit");
                    }
                }

                // Shared cleanup for both empty cases: hide the pet details, show the tip and add
                // button, and force the unselected look.
                if (m_TipImg != null)
                {
                    m_TipImg.SetActive(false);
                }
                if (m_PetName != null)
                {
                    m_PetName.text = String.Empty;
                }

                if (null != mHeadInfo)
                {
                    mHeadInfo.Clear();
                }
                if (null != m_level)
                {
                    m_level.text = String.Empty;
                }
                if (null != m_Tiplabel)
                {
                    m_Tiplabel.gameObject.SetActive(true);
                }
                if (null != m_AddBtn)
                {
                    m_AddBtn.gameObject.SetActive(true);
                }
                if (null != m_SelectBg)
                {
                    m_SelectBg.spriteName = WEIXUAN;
                }
                if (mSelectBg != null)
                {
                    mSelectBg.SetActive(false);
                }
            }
        }
    }
}
