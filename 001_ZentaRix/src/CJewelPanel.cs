/*
 * Shows the six gem slots of the selected equipment part and sends unlock, inlay, remove and
 * transform requests for the selected slot. The selection is held in mPartIndex and mSlotIndex.
 * Clicks on part and slot objects set them from the number at the end of each object's name. Every
 * lookup maps mPartIndex to a slot type through GemSlotManager and reads the slot from there, so
 * the panel keeps no slot data of its own. OnShow subscribes to three events and asks for the
 * player's gem state. Each of those events only redraws the slots, and each send method checks the
 * slot's state first.
 */
using System.Collections.Generic;
using BellaZo;
using Common;
using T3GameClient;
using UnityEngine;

/// <summary>
/// The gem window (jewel_panel, the main screen's gem button): the gem slots of one equipment part
/// as GemSlotManager holds them ("part0".."part9" pick the part in GemSlotManager's order,
/// "slot0".."slot5" the slot). The picked slot (with its gem, the one quick compose raises; a gem
/// picked shows its tip, which offers QuickCompose) is unlocked, given a gem from the bag, emptied,
/// or its gem turned into another of its level; the answers come back through GemSlotManager.
/// </summary>
class CJewelPanel : GameUIPanelBase
{
    /// <summary>
    /// Number of part objects Awake looks for. A part object with a higher number gets no click
    /// handler.
    /// </summary>
    private const int PartCount = 10;
    /// <summary>
    /// Size of mSlotObjs, and so the number of slots FlushSlots draws.
    /// </summary>
    private const int SlotCountPerPart = 6;

    private UIButton mQuitButton;
    private GameObject[] mSlotObjs = new GameObject[SlotCountPerPart];
    /// <summary>
    /// A position in GemSlotManager's part order, not a slot type; CurPartType maps it to a type.
    /// </summary>
    private int mPartIndex = 0;
    /// <summary>
    /// Keeps the last clicked slot until another slot is clicked or the part changes.
    /// </summary>
    private byte mSlotIndex = 0;
    private bool mEveListen = false;

    private void Awake()
    {
        mQuitButton = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (mQuitButton != null)
        {
            EventDelegate.Add(mQuitButton.onClick, OnButtonQuitClicked);
        }

        // Without the Window child, Awake stops after the quit button. No part or slot gets a
        // handler, and the mSlotObjs entries stay null, so FlushSlots draws nothing.
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (window == null)
        {
            return;
        }
        for (int i = 0; i < PartCount; i++)
        {
            GameObject part = ObjectCommon.GetChild(window, "part" + i, false);
            if (part != null)
            {
                UIEventListener.Get(part).onClick = OnClickPart;
            }
        }
        for (int i = 0; i < SlotCountPerPart; i++)
        {
            mSlotObjs[i] = ObjectCommon.GetChild(window, "slot" + i, false);
            if (mSlotObjs[i] != null)
            {
                UIEventListener.Get(mSlotObjs[i]).onClick = OnClickSlot;
            }
        }

        UIButton unlockBtn = ObjectCommon.GetChildUIButton(window, "b_unlock");
        if (unlockBtn != null)
        {
            EventDelegate.Set(unlockBtn.onClick, OnClickUnlock);
        }
        UIButton inlayBtn = ObjectCommon.GetChildUIButton(window, "b_inlay");
        if (inlayBtn != null)
        {
            EventDelegate.Set(inlayBtn.onClick, OnClickInlay);
        }
        UIButton removeBtn = ObjectCommon.GetChildUIButton(window, "b_remove");
        if (removeBtn != null)
        {
            EventDelegate.Set(removeBtn.onClick, OnClickRemove);
        }
        UIButton transformBtn = ObjectCommon.GetChildUIButton(window, "b_transform");
        if (transformBtn != null)
        {
            EventDelegate.Set(transformBtn.onClick, OnClickTransform);
        }
    }

    /// <summary>
    /// The player's gem state is asked for on every show; the slots are drawn when it arrives.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);
        // Stays 0 when there is no user entity, and the request is still sent with 0.
        long userId = 0;
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user != null)
        {
            userId = user.mEntityID;
        }
        Singleton<GemSlotManager>.GetInstance().SendGemStateRequest(userId);
        // Draws at once from what GemSlotManager holds now. The subscribed events redraw later.
        FlushSlots();
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        // Also unsubscribes here, in case the panel is removed without being closed.
        SetEventListen(false);
        mQuitButton = null;
        for (int i = 0; i < mSlotObjs.Length; i++)
        {
            mSlotObjs[i] = null;
        }
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGemStateChange, OnGemChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.emGemSlotStateChange, OnGemChanged);
            // All three events go to the same handler, which ignores the event's parameters and
            // redraws everything.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEClickEquipShowGem, OnGemChanged);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGemStateChange, OnGemChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.emGemSlotStateChange, OnGemChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEClickEquipShowGem, OnGemChanged);
        }
        // Stored only after the add or remove above has run, which keeps the early-return guard
        // matched with the real registration.
        mEveListen = bListen;
    }

    private void OnGemChanged(ClientEvent eve)
    {
        FlushSlots();
    }

    private TGemSlotType CurPartType()
    {
        return Singleton<GemSlotManager>.GetInstance().GetSlotTypeByIndex(mPartIndex);
    }

    private GemSlot CurSlot()
    {
        return Singleton<GemSlotManager>.GetInstance().GetGemSlot(CurPartType(), mSlotIndex);
    }

    /// <summary>
    /// A slot not loaded yet or not unlocked shows its lock; a slot holding a gem shows it.
    /// </summary>
    private void FlushSlots()
    {
        // A byte counter, because GetGemSlot takes the slot index as a byte.
        for (byte i = 0; i < mSlotObjs.Length; i++)
        {
            if (mSlotObjs[i] == null)
            {
                continue;
            }
            GemSlot slot = Singleton<GemSlotManager>.GetInstance().GetGemSlot(CurPartType(), i);
            GameObject lockObj = ObjectCommon.GetChild(mSlotObjs[i], "lock", false);
            if (lockObj != null)
            {
                // The lock shows when the slot is not loaded (null) or not enabled.
                lockObj.SetActive(slot == null || !slot.Enable);
            }
            GameObject gemObj = ObjectCommon.GetChild(mSlotObjs[i], "gem", false);
            if (gemObj != null)
            {
                // The gem shows only for a loaded slot whose Sheetid is non-zero.
                gemObj.SetActive(slot != null && slot.Sheetid != 0);
            }
        }
    }

    private void OnClickPart(GameObject go)
    {
        int index;
        // Takes the number after "part"; for example, "part3" gives index 3. A name with a
        // non-numeric rest is ignored.
        if (go == null || !int.TryParse(go.name.Substring("part".Length), out index))
        {
            return;
        }
        mPartIndex = index;
        // Changing the part always selects slot 0 again.
        mSlotIndex = 0;
        FlushSlots();
    }

    private void OnClickSlot(GameObject go)
    {
        byte index;
        // For example, "slot5" gives 5. A number that does not fit in a byte fails the parse and
        // the click is ignored.
        if (go == null || !byte.TryParse(go.name.Substring("slot".Length), out index))
        {
            return;
        }
        mSlotIndex = index;
        GemSlot slot = CurSlot();
        ItemSheet gem = slot == null ? null : Singleton<SheetManager>.GetInstance().GetItemSheet(slot.Sheetid);
        // Records part, slot and gem in GemSlotManager; the gem is null for an empty or unloaded
        // slot. Other steps read the choice back from there.
        Singleton<GemSlotManager>.GetInstance().SetCurGemInfo(CurPartType(), mSlotIndex, gem);
        if (gem != null)
        {
            // A tip appears only for an occupied slot, and its button set includes QuickCompose.
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTipByGemGrid(gem, Singleton<UIToolTipManagerEx>.GetInstance().GetConsumeBtnCSS(new string[] { "QuickCompose" }));
        }
    }

    private void OnClickUnlock()
    {
        GemSlot slot = CurSlot();
        // Only a loaded slot that is still locked is sent for unlocking.
        if (slot == null || slot.Enable)
        {
            return;
        }
        LorvoNor.MsgGem.SendGemUnlock((byte)CurPartType(), mSlotIndex);
    }

    /// <summary>
    /// The gems of the bag are offered in the selection window; the one chosen goes into the slot.
    /// </summary>
    private void OnClickInlay()
    {
        GemSlot slot = CurSlot();
        // Only an unlocked slot accepts a gem. The slot may be empty or already hold one.
        if (slot == null || !slot.Enable)
        {
            return;
        }
        PlayerInvManager.CItemFilterParam gemFilter = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.BagGem);
        List<INVENTORY.TInvLocation> gems = PlayerInvManager.Instance.GetSortedList(gemFilter, TItemAssemble.enBag);
        // OnInlayGemSelected reads part and slot back from GemSlotManager, not from mSlotIndex, so
        // they are recorded here before the selection window opens.
        Singleton<GemSlotManager>.GetInstance().SetCurGemInfo(CurPartType(), mSlotIndex);
        Singleton<ItemJewelSelectManager>.GetInstance().ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon, gems, OnInlayGemSelected, 1, true, "", CommonSelectType.CST_JewelSelect);
    }

    private void OnInlayGemSelected(INVENTORY.TInvLocation selectedItem)
    {
        ItemSheet sheet = PlayerInvManager.Instance.GetItemSheet(selectedItem);
        // A chosen item without a sheet or a sheet ID is ignored.
        if (sheet == null || sheet.sheetID == null)
        {
            return;
        }
        GemSlotManager gemSlots = Singleton<GemSlotManager>.GetInstance();
        LorvoNor.MsgGem.SendGemEnchase(gemSlots.GetCurGemSlotType(), gemSlots.GetCurGemIndex(), sheet.sheetID.ID);
    }

    private void OnClickRemove()
    {
        GemSlot slot = CurSlot();
        // Only a slot that holds a gem can be emptied.
        if (slot == null || slot.Sheetid == 0)
        {
            return;
        }
        LorvoNor.MsgGem.SendGemRemove((byte)CurPartType(), mSlotIndex);
    }

    /// <summary>
    /// The gems the slot's gem can turn into are offered in jewel_select_trans_panel; its choice
    /// comes back through GemSlotManager.m_JewelSelect and is remembered for that gem.
    /// </summary>
    private void OnClickTransform()
    {
        GemSlot slot = CurSlot();
        if (slot == null || slot.Sheetid == 0)
        {
            return;
        }
        // The callback is kept in a shared field on GemSlotManager, so only the handler set last
        // receives the choice.
        Singleton<GemSlotManager>.GetInstance().m_JewelSelect = OnTransformGemSelected;
        // Passes the gem's Sheetid to the window as text.
        GameUIManager.instance.ShowWindow("jewel_select_trans_panel", true, slot.Sheetid.ToString());
    }

    private void OnTransformGemSelected(string sheetName)
    {
        // The slot is read again at callback time, so the request uses the slot selected now, not
        // the one selected when the window opened.
        GemSlot slot = CurSlot();
        if (string.IsNullOrEmpty(sheetName) || slot == null)
        {
            return;
        }
        ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(slot.Sheetid);
        if (sheet == null || sheet.sheetID == null)
        {
            return;
        }
        // Remembers the chosen target for this gem's Sheetid, replacing any earlier choice.
        Singleton<GemSlotManager>.GetInstance().m_TransfromToList[slot.Sheetid] = sheetName;
        // Sends the current gem's sheet name and the chosen target name.
        LorvoNor.MsgGem.SendGemTransform(sheet.sheetID.Name, sheetName, 1);
    }

    private void OnButtonQuitClicked()
    {
        // Closes only while the panel is visible; otherwise the click does nothing.
        if (GameUIManager.instance.IsPanelVisible("jewel_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("jewel_panel");
        }
    }
}
