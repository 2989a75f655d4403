/*
 * Drives one row of the equipment atlas list. Each row shows the CombineInfo that
 * EquipAtlasManager.GetEquipAtlasSift holds at mIndex: a target item, a designer item, a legacy
 * item and up to three materials. OnInitItem counts what the player owns through PlayerInvManager,
 * filtered by the unbind flag copied from CEquipProducePanel. It greys out missing entries,
 * remembers the first location found for the designer and legacy items, and enables the compose
 * button only when every count is enough. The compose button sends those two remembered locations
 * through MsgItem.SendComponse. Clicking the row or any icon selects the row and raises
 * GEEquipProduceAtlasChanged with the row index, and icon clicks show a tooltip first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using BellaZo;
using Common;
using LorvoNor;

public class EquipAtlasItem : UIListItem {

    /// <summary>
    /// 目标物(打造)
    /// </summary>
    private GameObject m_TargetObj;
    /// <summary>
    /// Shown from the target's sheet only, so OnTargetClicked has no location to read.
    /// </summary>
    private UIGameItemEx2 m_TargetUIItem;
    /// <summary>
    /// 图纸
    /// </summary>
    private GameObject m_DesignerObj;
    private UIGameItemEx2 m_DesignerUIItem;
    /// <summary>
    /// 原料
    /// </summary>
    private GameObject[] m_Material = new GameObject[3];
    /// <summary>
    /// Three material slots, matched to children "it3" to "it5" and to the first three entries of
    /// MaterialInfoList.
    /// </summary>
    private UIGameItemEx2[] m_MaterialUIItem = new UIGameItemEx2[3];
    /// <summary>
    /// 原型物
    /// </summary>
    private GameObject m_LegacyitemObj;
    private UIGameItemEx2 m_LegacyUIItem;
    private UIButton m_ComposeBtn;
    private UISprite m_Select;
    private UISprite m_Dot;

    /// <summary>
    /// First inventory location of the designer item found by OnInitItem, or null when none is
    /// owned. OnClickComposeBtn reads it.
    /// </summary>
    private INVENTORY.TInvLocation mDesignerLoc;
    private INVENTORY.TInvLocation mLegacyLoc;
    /// <summary>
    /// Copied from CEquipProducePanel on each OnInitItem, then passed to every count query and to
    /// the compose message.
    /// </summary>
    private bool mIsUnBind;

    void Awake()
    {

        // 目标物(打造)
        m_TargetObj = ObjectCommon.GetChild(gameObject, "it0", false);

        if (m_TargetObj != null)
        {
            m_TargetUIItem = m_TargetObj.GetComponent<UIGameItemEx2>();

            if (m_TargetUIItem == null)
            {
                m_TargetUIItem = m_TargetObj.AddComponent<UIGameItemEx2>();
                m_TargetUIItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(OnTargetClicked));
            }
        }

        // 图纸
        m_DesignerObj = ObjectCommon.GetChild(gameObject, "it1", false);

        if (m_DesignerObj != null)
        {
            m_DesignerUIItem = m_DesignerObj.GetComponent<UIGameItemEx2>();

            if (m_DesignerUIItem == null)
            {
                m_DesignerUIItem = m_DesignerObj.AddComponent<UIGameItemEx2>();
                m_DesignerUIItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(OnDesignerClicked));
            }
        }


        // 原型物
        m_LegacyitemObj = ObjectCommon.GetChild(gameObject, "it2", false);

        if (m_LegacyitemObj != null)
        {
            m_LegacyUIItem = m_LegacyitemObj.GetComponent<UIGameItemEx2>();

            if (m_LegacyUIItem == null)
            {
                m_LegacyUIItem = m_LegacyitemObj.AddComponent<UIGameItemEx2>();
                m_LegacyUIItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(OnLegacyClicked));
            }
        }

        // 原材料
        for (int i = 0; i < 3; i++)
        {
            // i runs 0 to 2, which gives the child names "it3", "it4" and "it5".
            m_Material[i] = ObjectCommon.GetChild(gameObject, "it" + (i + 3), false);

            if (m_Material[i] != null)
            {
                m_MaterialUIItem[i] = m_Material[i].GetComponent<UIGameItemEx2>();

                if (m_MaterialUIItem[i] == null)
                {
                    m_MaterialUIItem[i] = m_Material[i].AddComponent<UIGameItemEx2>();
                    m_MaterialUIItem[i].SetOnClicked(new UIGameItemEx2.HandleItemClicked(OnMaterialClicked));
                }
            }
        }

        m_ComposeBtn = ObjectCommon.GetChildUIButton(gameObject, "Btn0");

        if (m_ComposeBtn != null)
        {
            EventDelegate.Set(m_ComposeBtn.onClick, new EventDelegate.Callback(OnClickComposeBtn));
        }

        m_Select = ObjectCommon.GetChildUISprite(gameObject, "ss3");

        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(false);
        }

        // The button on the row's own GameObject selects the row, separate from the compose button
        // "Btn0".
        UIButton selectBtn = gameObject.GetComponent<UIButton>();

        if (selectBtn != null)
        {
            EventDelegate.Set(selectBtn.onClick, new EventDelegate.Callback(OnClickSelectBtn));
        }

        m_Dot = ObjectCommon.GetChildUISprite(gameObject, "dot");
        if (m_Dot != null)
        {
            m_Dot.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        m_TargetObj = null;
        if (m_TargetUIItem != null)
        {
            m_TargetUIItem.Clear();
        }
        m_TargetUIItem = null;

        m_DesignerObj = null;
        if (m_DesignerUIItem != null)
        {
            m_DesignerUIItem.Clear();
        }
        m_DesignerUIItem = null;

        m_LegacyitemObj = null;
        if (m_LegacyUIItem != null)
        {
            m_LegacyUIItem.Clear();
        }
        m_LegacyUIItem = null;

        // Nulls the three material GameObject references; the loop below clears each material UI
        // component that exists.
        Array.Clear(m_Material, 0, m_Material.Length);

        for (int i = 0; i < m_MaterialUIItem.Length; i++)
        {
            if (m_MaterialUIItem[i] == null)
            {
                continue;
            }

            m_MaterialUIItem[i].Clear();
        }

        m_ComposeBtn = null;
        m_Select = null;
        mDesignerLoc = null;
        mLegacyLoc = null;
        m_Dot = null;
    }

    public override void OnInitItem()
    {
        // Read on each initialisation, so a change to the panel's flag takes effect at the next
        // refresh of the row.
        mIsUnBind = CEquipProducePanel.mIsUnBind;

        List<CombineInfo> combineInfoList = EquipAtlasManager.GetInstance().GetEquipAtlasSift();

        if (combineInfoList == null)
        {
            return;
        }

        ItemSheet sheet = null;
        ItemSheet targetSheet = null;
        int ownedCount = 0;
        // Starts true and becomes false for a missing legacy or designer item, or for any material
        // short of its required count. An out-of-range index skips the filling, so it reaches the
        // button and dot logic below still true.
        bool isCanCompose = true;

        List<INVENTORY.TInvLocation> locList = null;

        if (mIndex > -1 && mIndex < combineInfoList.Count)
        {
            CombineInfo info = combineInfoList[mIndex];
            if (info == null)
            {
                return;
            }

            // 目标物(打造)
            sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(info.Target) as ItemSheet;

            // This return and the ones for the legacy and designer sheets skip the button, dot and
            // selection updates at the end, so those keep their previous state.
            if (sheet == null)
            {
                return;
            }

            targetSheet = sheet;

            if (m_TargetUIItem != null)
            {
                m_TargetUIItem.SetSheet(sheet, false);
            }

            // 原型物
            sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(info.Legacyitem) as ItemSheet;

            if (sheet == null)
            {
                return;
            }

            locList = null;
            // Passes locList by reference for the call to fill, and filters by the bag and
            // equipment assemble and the unbind flag.
            ownedCount = PlayerInvManager.GetInstance().GetItemCount(info.Legacyitem,ref locList, TItemAssemble.enBagEquip, mIsUnBind);

            if (m_LegacyUIItem != null)
            {
                if (ownedCount < 1)
                {
                    m_LegacyUIItem.SetGrey(true);
                    isCanCompose = false;
                    mLegacyLoc = null;
                }
                else
                {
                    // locList is read only when at least one item is owned, and only its first
                    // location is kept.
                    if (locList.Count >= 1)
                    {
                        mLegacyLoc = locList[0];
                    }

                    m_LegacyUIItem.SetGrey(false);
                }

                // Without a location, the slot shows the sheet with owned against one required;
                // with owned 0 it is also greyed and the compose button will be disabled.
                if (mLegacyLoc == null)
                {
                    m_LegacyUIItem.SetSheet(sheet, ownedCount, 1, true);
                }
                else
                {
                    m_LegacyUIItem.SetInfo(mLegacyLoc, ownedCount, 1);
                }
            }

            // 图纸
            sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(info.Designer) as ItemSheet;

            if (sheet == null)
            {
                return;
            }

            locList = null;
            ownedCount = PlayerInvManager.GetInstance().GetItemCount(info.Designer, ref locList, TItemAssemble.enBagEquip, mIsUnBind);

            if (m_DesignerUIItem != null)
            {
                if (ownedCount < 1)
                {
                    isCanCompose = false;
                    m_DesignerUIItem.SetGrey(true);
                    mDesignerLoc = null;
                }
                else
                {
                    if (locList.Count >= 1)
                    {
                        mDesignerLoc = locList[0];
                    }

                    m_DesignerUIItem.SetGrey(false);
                }

                if (mDesignerLoc == null)
                {
                    m_DesignerUIItem.SetSheet(sheet, ownedCount, 1, true);
                }
                else
                {
                    m_DesignerUIItem.SetInfo(mDesignerLoc, ownedCount, 1);
                }
            }

            // Slots past MaterialInfoList.Count, or with a null entry or an unknown sheet, are
            // skipped and keep whatever they showed before.
            for (int i = 0; i < 3; i++)
            {
                if (i >= info.MaterialInfoList.Count)
                {
                    continue;
                }

                if (info.MaterialInfoList[i] == null)
                {
                    continue;
                }

                sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(info.MaterialInfoList[i].Material) as ItemSheet;

                if (sheet == null)
                {
                    continue;
                }

                locList = null;
                ownedCount = PlayerInvManager.GetInstance().GetItemCount(info.MaterialInfoList[i].Material, ref locList, TItemAssemble.enBagEquip, mIsUnBind);

                // Example: 5 required and 3 owned blocks composing, yet the slot below is not
                // greyed, because greying depends only on owning at least one.
                if (ownedCount < info.MaterialInfoList[i].Count)
                {
                    isCanCompose = false;
                }

                if (m_MaterialUIItem[i] != null)
                {
                    if (ownedCount < 1)
                    {
                        m_MaterialUIItem[i].SetGrey(true);
                    }
                    else
                    {
                        m_MaterialUIItem[i].SetGrey(false);
                    }

                    // Shows the real item at the first location when one exists and is non-null,
                    // and otherwise the sheet; both show owned against required counts.
                    if (locList.Count >= 1)
                    {
                        if (locList[0] == null)
                        {
                            m_MaterialUIItem[i].SetSheet(sheet, ownedCount,info.MaterialInfoList[i].Count,true);
                        }
                        else
                        {
                            m_MaterialUIItem[i].SetInfo(locList[0], ownedCount, info.MaterialInfoList[i].Count);
                        }
                    }
                    else
                    {
                        m_MaterialUIItem[i].SetSheet(sheet, ownedCount, info.MaterialInfoList[i].Count, true);
                    }
                }
            }
        }

        // The dot is shown only when composing is possible and the role check passes. The compose
        // button depends only on isCanCompose.
        if (!isCanCompose)
        {
            if (m_Dot != null)
            {
                m_Dot.gameObject.SetActive(false);
            }

            if (m_ComposeBtn != null)
            {
                m_ComposeBtn.isEnabled = false;
            }
        }
        else
        {
            bool isCan = true;
            // isCan starts true and is passed by reference; only its value after the call decides
            // the dot here.
            string tip = EquipAtlasManager.GetInstance().AppendRoleRequireToolTip(targetSheet, ref isCan);
            if (m_Dot != null)
            {
                m_Dot.gameObject.SetActive(isCan);
            }

            if (m_ComposeBtn != null)
            {
                m_ComposeBtn.isEnabled = true;
            }
        }

        // Runs on every path that gets past the early returns, including an out-of-range index.
        if (mSelectIndex == mIndex)
        {
            SetSelect(true);
        }
        else
        {
            SetSelect(false);
        }
    }

    /// <summary>
    /// Builds role requirement text that starts with the "GemNothing" string. It returns that text
    /// unchanged, without touching roleChecked, when the sheet is null or lists no roles. Otherwise
    /// roleChecked becomes true only if the current user's role is in the list, and the text is
    /// rebuilt from the role list.
    /// </summary>
    private string AppendRoleRequireToolTip(ItemSheet sheet, ref bool roleChecked)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemNothing"));

        if (sheet == null)
        {
            return builder.ToString();
        }

        List<Common.ERole> list = sheet.GetRolReqList();

        if (list == null || list.Count == 0)
        {
            return builder.ToString();
        }

        roleChecked = false;
        UserEntity user = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();

        if (user != null && list.Contains(user.mPlayerRole))
        {
            roleChecked = true;
        }

        // Removes the default text so that only the role text remains.
        builder = builder.Remove(0, builder.Length);

        // When exactly six roles are listed, one "quanzhiye" string replaces the separate role
        // names.
        if (list.Count == 6)
        {
            builder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("quanzhiye"));
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Each role's enum name is the lookup key. Two roles give "A B " with a trailing
                // space.
                builder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal(list[i].ToString()));
                builder.Append(" ");
            }
        }

        return builder.ToString();
    }

    public override void SetSelect(bool state)
    {
        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(state);
        }
    }

    private void OnClickComposeBtn()
    {
        // Copies the remembered locations into locals. Nulls are swapped for new default
        // TInvLocation objects, so the message always receives two objects.
        INVENTORY.TInvLocation designerLoc = mDesignerLoc;
        INVENTORY.TInvLocation legacyLoc = mLegacyLoc;

        if (designerLoc == null)
        {
            designerLoc = new INVENTORY.TInvLocation();
        }

        if (legacyLoc == null)
        {
            legacyLoc = new INVENTORY.TInvLocation();
        }

        MsgItem.SendComponse(designerLoc, legacyLoc, false, mIsUnBind);
    }

    private void OnClickSelectBtn()
    {
        listView.SetSelectByIndex(mIndex);

        ClientEvent equipProduceItemEvent = T3GameClient.ClientEventManager.GetInstance().AddEvent(GameEventID.GEEquipProduceAtlasChanged);
        if (equipProduceItemEvent != null)
        {
            // Carries the row index, whereas the production list row sends an inventory location.
            equipProduceItemEvent.AddParameter(mIndex);
        }
    }

    void OnDesignerClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        // A slot showing a real item gives a location tooltip; otherwise the slot's sheet gives an
        // obtain tooltip. Either way the row is then selected.
        INVENTORY.TInvLocation loc = currentSelect.GetInfo();
        if (loc != null)
        {
            CommonTipsManager.GetInstance().ShowItemToolTip(loc, ShowTipsType.STT_LocationObtain);
            OnClickSelectBtn();
            return;
        }

        ItemSheet item = currentSelect.GetSheet();
        if (item == null)
        {
            return;
        }

        CommonTipsManager.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_Obtain);
        OnClickSelectBtn();
    }

    void OnLegacyClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        // Same order as the designer slot: location tooltip first, then the sheet fallback, then
        // row selection.
        INVENTORY.TInvLocation loc = currentSelect.GetInfo();
        if (loc != null)
        {
            CommonTipsManager.GetInstance().ShowItemToolTip(loc, ShowTipsType.STT_LocationObtain);
            OnClickSelectBtn();
            return;
        }

        ItemSheet item = currentSelect.GetSheet();
        if (item == null)
        {
            return;
        }

        CommonTipsManager.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_Obtain);
        OnClickSelectBtn();
    }

    void OnMaterialClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        // Each material slot shares this handler, so the clicked component, not an index,
        // identifies the material.
        INVENTORY.TInvLocation loc = currentSelect.GetInfo();
        if (loc != null)
        {
            CommonTipsManager.GetInstance().ShowItemToolTip(loc, ShowTipsType.STT_LocationObtain);
            OnClickSelectBtn();
            return;
        }

        ItemSheet item = currentSelect.GetSheet();
        if (item == null)
        {
            return;
        }

        CommonTipsManager.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_Obtain);
        OnClickSelectBtn();
    }

    void OnTargetClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        // The target slot only ever gets a sheet, so only the sheet tooltip type is used.
        ItemSheet item = currentSelect.GetSheet();
        if (item == null)
        {
            return;
        }

        CommonTipsManager.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
        OnClickSelectBtn();
    }
}
