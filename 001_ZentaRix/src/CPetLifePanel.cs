/*
 * Runs a pet life panel. It shows the current pet's remaining life against its sheet's lifetime
 * and lets the player use a chosen amount of life item or quick-buy one when none are held. The
 * item comes from PetManager.m_life_item on every FlushUI, which reads the bag count into m_Max,
 * and RefreshItem then resets the amount to 1 or 0. The add, subtract and max buttons keep
 * m_curNum within 0..m_Max and redraw the life display through ExpPreview. OnShow subscribes
 * FlushUI to two events, and OnClose removes the same pair and clears the per-show state.
 */
using UnityEngine;
using T3GameClient;
using ZentaRix;
using Common;

public class CPetLifePanel : GameUIPanelBase
{
    UISlider mLifeBar;
    UILabel mLifeNum;
    UILabel mLifeLabel;

    UIGameItemEx2 mItemAy;

    /// <summary>
    /// Life item sheet, reloaded on each FlushUI; while it is null the amount buttons and
    /// RefreshItem do nothing.
    /// </summary>
    BellaZo.ItemSheet sheetlife;
    /// <summary>
    /// Bag count of the life item, and the upper bound for m_curNum.
    /// </summary>
    int m_Max = 0;
    int m_curNum = 0;
    int m_CurExp = 0;
    UIInput mInput;
    UILabel mItemName;
    UILabel mItemDes;

    void Awake()
    {
        UnityEngine.GameObject anchorObj = ObjectCommon.GetChild(gameObject, "Anchor/levelup");
        if (null == anchorObj)
        {
            return;
        }

        mLifeBar = ObjectCommon.GetChildComponent<UISlider>(anchorObj, "Bar0");
        mLifeNum = ObjectCommon.GetChildUILabel(anchorObj, "Bar0/Title");
        mLifeLabel = ObjectCommon.GetChildUILabel(anchorObj, "Bar0/Label");

        UnityEngine.GameObject drugsObj = ObjectCommon.GetChild(anchorObj, "it0");
        if (drugsObj != null)
        {
            mItemAy = drugsObj.AddComponent<UIGameItemEx2>();
        }
        if (null != mItemAy)
        {
            // Clicking the item shows its tooltip rather than a selection window.
            mItemAy.SetOnClicked(OnButtonDrugClicked);
        }

        UIButton UseBtn = ObjectCommon.GetChildUIButton(anchorObj, "btn1");
        if (null != UseBtn)
        {
            EventDelegate.Set(UseBtn.onClick, OnClickUseBtn);
        }

        mInput = ObjectCommon.GetChildComponent<UIInput>(anchorObj, "Input");
        UIButton Add = ObjectCommon.GetChildUIButton(anchorObj, "btn+");
        if (null != Add)
        {
            EventDelegate.Set(Add.onClick,OnClickAddBtn);
        }

        UIButton Des = ObjectCommon.GetChildUIButton(anchorObj, "btn-");
        if (null != Des)
        {
            EventDelegate.Set(Des.onClick, OnClickDesBtn);
        }

        UIButton Max = ObjectCommon.GetChildUIButton(anchorObj, "btn2");
        if (null != Max)
        {
            EventDelegate.Set(Max.onClick, OnClickMaxBtn);
        }

        UIButton CloseBtn = ObjectCommon.GetChildUIButton(anchorObj, "btn");
        if (CloseBtn != null)
        {
            EventDelegate.Set(CloseBtn.onClick, OnClickClose);
        }

        mItemName = ObjectCommon.GetChildUILabel(anchorObj, "l0");
        mItemDes = ObjectCommon.GetChildUILabel(anchorObj, "l1");
    }

    public override void OnShow(object showParam = null)
    {
        // The panel is drawn before the handlers are registered.
        FlushUI(null);

        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEBattlePetExpRefresh, FlushUI);
        // Both a pet refresh and an item gain re-read the count and reset the chosen amount.
        ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.enGEItemAdd, FlushUI);
    }

    public override void OnClose()
    {
        // Clears the amount state and the active-pet reset flag, so the next show starts clean.
        m_Max = 0;
        m_curNum = 0;
        m_CurExp = 0;
        PetManager.GetInstance().mIsCurActivePetReset = false;
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBattlePetExpRefresh, FlushUI);
        ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.enGEItemAdd, FlushUI);
    }

    public override void OnRemove()
    {
        mInput = null;
        mLifeBar = null;
        mLifeNum = null;
        mLifeLabel = null;
        if (null != mItemAy)
        {
            mItemAy.Clear();
            mItemAy = null;
        }
        sheetlife = null;
        mItemName = null;
        mItemDes = null;
    }

    void FlushUI(ClientEvent eve)
    {
        // If the lookup fails, m_Max keeps its old value and RefreshItem returns without
        // redrawing.
        sheetlife = SheetManager.GetInstance().GetItemSheet(PetManager.GetInstance().m_life_item);
        if (sheetlife != null)
        {
            m_Max = PlayerInvManager.GetInstance().GetItemCount(sheetlife, TItemAssemble.enBag, false);
            mItemAy.SetSheet(sheetlife, m_Max, false);
        }
        RefreshItem();
    }

    void RefreshItem()
    {
        if (sheetlife == null)
        {
            return;
        }

        // The amount resets to 1 whenever the bag holds any, dropping the previous choice.
        if (m_Max > 0)
        {
            m_curNum = 1;
        }
        else
        {
            m_curNum = 0;
        }

        m_CurExp = m_curNum * sheetlife.PetDrug;
        ExpPreview();

        if (null != mInput)
        {
            mInput.value = m_curNum.ToString();
        }
        if (null != mItemDes)
        {
            mItemDes.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetLIFE"), sheetlife.PetDrug);
        }
        if (null != mItemName)
        {
            mItemName.text = sheetlife.m_Name;
        }
    }

    void OnClickAddBtn()
    {
        if (sheetlife == null)
        {
            return;
        }
        m_curNum += 1;
        // Clamps to the bag count; with m_Max 0 the amount stays 0.
        if (m_curNum >= m_Max)
        {
            m_curNum = m_Max;
        }

        m_CurExp = m_curNum * sheetlife.PetDrug;
        ExpPreview();
        if (null != mInput)
        {
            mInput.value = m_curNum.ToString();
        }
    }

    void OnClickDesBtn()
    {
        if (sheetlife == null)
        {
            return;
        }
        m_curNum -= 1;
        // Floors at zero.
        if (m_curNum <= 0)
        {
            m_curNum = 0;
        }
        m_CurExp = m_curNum * sheetlife.PetDrug;
        if (null != mInput)
        {
            mInput.value = m_curNum.ToString();
        }
        ExpPreview();
    }

    void OnClickMaxBtn()
    {
        // Needs both the input field and the sheet before setting the amount to the full bag
        // count.
        if (null != mInput && sheetlife != null)
        {
            m_curNum = m_Max;
            m_CurExp = m_Max * sheetlife.PetDrug;
            mInput.value = m_Max.ToString();
            ExpPreview();
        }
    }

    void ExpPreview()
    {
        // One-shot switch: when set, m_CurPetInfo is replaced by the active pet matching the
        // battle pet UI entity id, if found, and the flag is cleared.
        if (PetManager.GetInstance().mIsCurActivePetReset == true)
        {
            PBPetInfo activepetinfo = PetManager.GetInstance().GetActivePetById(PetManager.GetInstance().m_BattlePetUIData.m_EntityID);
            if (activepetinfo != null)
            {
                PetManager.GetInstance().m_CurPetInfo = activepetinfo;
            }

            PetManager.GetInstance().mIsCurActivePetReset = false;
        }

        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            return;
        }

        BellaZo.PetSheet petSheet = SheetManager.GetInstance().GetSheetByID(PetManager.GetInstance().m_CurPetInfo.sheet_id) as BellaZo.PetSheet;
        if (petSheet == null)
        {
            return;
        }

        if(null != mLifeLabel)
        {
            // Shows the pet's current life over the sheet's mLifeTime; the chosen amount is not
            // added.
            mLifeLabel.text = string.Format("{0}/{1}", PetManager.GetInstance().m_CurPetInfo.life.ToString(), petSheet.mLifeTime.ToString());
        }

        if (null != mLifeNum)
        {
            mLifeNum.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetLifeTTStr");
        }

        if (null != mLifeBar)
        {
            // For example, life 300 with mLifeTime 1000 gives 0.3.
            float fvalue = (float)PetManager.GetInstance().m_CurPetInfo.life / petSheet.mLifeTime;
            mLifeBar.value = fvalue;
        }
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("pet_life_panel");
    }
    void OnClickUseBtn()
    {
        if (PetManager.GetInstance().m_CurPetInfo == null)
        {
            MessageCodeMgr.GetInstance().ShowMessage("PET_LEVEL_NULL");
            return;
        }

        // With none chosen, the button starts a quick purchase of the item by its sheet name
        // instead of sending.
        if(m_curNum == 0)
        {
            if (sheetlife != null)
            {
                SuperTradeManager.GetInstance().QuickBuy(sheetlife.sheetID.Name);
            }
            return;

        }

        // Sends the pet's entity id, the life item's sheet id and the chosen amount.
        PetManager.GetInstance().SendDrug(PetManager.GetInstance().m_CurPetInfo.entity_id, sheetlife.sheetID.ID,(uint)m_curNum);
    }
    void OnButtonDrugClicked(UIGameItemEx2 current)
    {
        if (null == current)
        {
            return;
        }

        CommonTipsManager.GetInstance().ShowItemToolTip(current.GetSheet(), ShowTipsType.STT_ItemSheet);
    }
}
