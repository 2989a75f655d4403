/*
 * Fills a row of an equipment operation list that is built from a template object and forwards row
 * clicks with the row's inventory location. Init caches either an ExUITab or a UIButton as the
 * click source, along with the item slot under "it", two selection markers and the level label.
 * SetEquipOperateItemInfo must run before any click, because it stores the callback and the
 * location that clicks pass on, and it shows the item in the slot.
 */
using UnityEngine;
using T3GameClient;
using BellaZo;
using Common;

public class CEquipOperateItem : EXUIListItemTest
{
    public delegate void OnClickDelegate(INVENTORY.TInvLocation loc);

    private ExUITab m_EventTab = null;
    private UIButton m_EventBtn = null;

    private GameObject m_GameSlotObj = null;

    private GameObject m_Select = null;
    private GameObject m_Select1 = null;

    private UILabel m_lv = null;
    public INVENTORY.TInvLocation m_Loc = null;
    
    public OnClickDelegate OnClick = null;

    override public void Init(GameObject obj)
    {
        base.Init(obj);
        if (null == obj)
        {
            DebugLog.LogError("template node error!");
            return;
        }

        // The tab takes priority: when one is present, m_EventBtn stays null and the button path
        // is never wired.
        m_EventTab = obj.GetComponent<ExUITab>();
        if (null != m_EventTab)
        {
            m_EventTab.OnClickHandler = OnTabEventClick;
        }
        else
        {
            m_EventBtn = obj.GetComponent<UIButton>();
            if (null != m_EventBtn)
            {
                EventDelegate.Set(m_EventBtn.onClick, OnBtnEventClick);
            }
        }

        m_GameSlotObj = ObjectCommon.GetChild(obj, "it", false);
        m_Select = ObjectCommon.GetChild(obj, "ss1", false);
        if (null != m_Select)
        {
            m_Select.SetActive(false);
        }
        m_Select1 = ObjectCommon.GetChild(obj, "ss2", false);
        if (null != m_Select1)
        {
            m_Select1.SetActive(false);
        }


        m_lv = ObjectCommon.GetChildUILabel(obj, "l_lv");

    }

    override public void Release()
    {
        base.Release();
    }

    /// <summary>
    /// A tab click shows the highlight and then notifies; a button click only notifies and leaves
    /// the highlight to the caller.
    /// </summary>
    public void OnTabEventClick(ExUIWidget sender)
    {
        OnSelect(true);
        if (null != OnClick)
        {
            OnClick(m_Loc);
        }
    }

    public void OnBtnEventClick()
    {
        if (null != OnClick)
        {
            OnClick(m_Loc);
        }
    }

    public void OnSelect(bool state)
    {
        if (null != m_Select)
        {
            m_Select.SetActive(state);
        }

        if (null != m_Select1)
        {
            m_Select1.SetActive(state);
        }
         
    }

    public void SetEquipOperateItemInfo(INVENTORY.TInvLocation loc,OnClickDelegate onClick, bool pressed = false)
    {
        // A null location returns before anything changes, so the previous callback and location
        // remain.
        if (null == loc)
        {
            return;
        }
        OnClick = onClick;
        m_Loc = loc;
        // When pressed is set, the callback runs at once only for button rows, but the highlight
        // is shown for either kind. This happens before the slot is filled.
        if (pressed)
        {
            if (null != m_EventBtn)
            {
                OnBtnEventClick();
            }
            OnSelect(pressed);
        }
        if (null == m_GameSlotObj)
        {
            return;
        }

        // The UIGameItemEx2 already on the slot is reused; one is added only when none exists.
        UIGameItemEx2 guiItem = m_GameSlotObj.GetComponent<UIGameItemEx2>();
        if (null == guiItem)
        {
            guiItem = m_GameSlotObj.AddComponent<UIGameItemEx2>();
        }
        if (null == guiItem)
        {
            return;
        }
        guiItem.SetMask(false);
        guiItem.SetLock(false);
        guiItem.SetInfo(loc);
        if (null != m_lv)
        {
            ItemSheet itemSheet = PlayerInvManager.GetInstance().GetItemSheet(loc);
            if (itemSheet != null)
            {
                // The level text is the sheet's userMinLevel followed by the localized "Lvl"
                // string.
                m_lv.text=string.Format("{0}{1}", itemSheet.userMinLevel.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));
            }
        }

        GameItemSlot gameSlot = GetGameItemSlot(loc);
        if (null == gameSlot)
        {
            return;
        }

    }

    //获取物品的信息
    private GameItemSlot GetGameItemSlot(INVENTORY.TInvLocation tInvLocation)
    {
        GameItemSlot gameSlot = null;
        InvBase inv = null;

        switch (tInvLocation.InvType)
        {
            case INVENTORY.TInventory.enBag:
                {
                    inv = PlayerInvManager.GetInstance().GetInventory(INVENTORY.TInventory.enBag);
                }
                break;
            case INVENTORY.TInventory.enEquipment:
                {
                    inv = PlayerInvManager.GetInstance().GetInventory(INVENTORY.TInventory.enEquipment);
                }
                break;
            case INVENTORY.TInventory.enGroupWarehouse:
                {
                    inv = PlayerInvManager.GetInstance().GetInventory(INVENTORY.TInventory.enGroupWarehouse);
                }
                break;
            default:
                break;

        }

        if (null == inv)
        {
            return null;
        }

        gameSlot = inv.GetItemSlot(tInvLocation.Slot);
        return gameSlot;

    }


}
