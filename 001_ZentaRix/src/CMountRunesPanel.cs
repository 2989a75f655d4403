/*
 * Runs a mount rune panel with two views that swap on button clicks: an inlay view with eight rune
 * slots of the current mount and a rune bag list, and a draw view for rune lotteries. Awake finds
 * child widgets by path and wires button callbacks, and OnShow subscribes to client events, takes
 * the current mount unit from MountManager, builds the lists and refreshes both views. A draw
 * click goes through a consume confirmation, unless the no-notice state is on, to
 * MsgMount.SendRuneLotteryRequest, and the lottery-success event then plays an effect, refreshes
 * the draw view and shows messages. One-key compose either sends at once or first queries an
 * upgrade cost and asks for confirmation. State shared across calls is m_CurMountUnit,
 * m_CurLotteryIndex, m_IsDrawTen between request and response, and
 * MountManager.m_SwallowedRuneSlotId, which is reset to -1 on close, on remove and when returning
 * to the inlay view.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using INVENTORY;
using Common;
using ZentaRix;
using LorvoNor;

/// <summary>
/// Handlers are registered in OnShow and removed only in OnRemove, so they stay active after
/// OnClose.
/// </summary>
public class CMountRunesPanel : GameUIPanelBase
{
    private UIButton m_DrawOneBtn;
    private UIButton m_DrawTenBtn;
    private ExUIRichLabel m_DrawOneCostLabel;
    private ExUIRichLabel m_DrawTenCostLabel;
    private UILabel m_BattleScoreLabel;
    private UILabel m_InlayLevelLabel;
    private GameObject m_InlayGo;
    private GameObject m_DrawAwardGo;
    private UISlicedSprite m_MountSprite;
    /// <summary>
    /// Count of inlay slot widgets "it0" to "it7", and also the count at which every slot counts as
    /// unlocked in FlushInlayLeftUI.
    /// </summary>
    private const int MAX_RUNT_ITEM_NUM = 8;
    /// <summary>
    /// Number of lottery tiers shown as "P1" to "P4"; the one-based m_CurLotteryIndex 1..4 maps to
    /// array index 0..3.
    /// </summary>
    private const int MAX_DRAWAWARD_RUNE_NUM = 4;
    /// <summary>
    /// Two result effects: index 0 is played for a single draw, index 1 for a ten draw.
    /// </summary>
    private const int MAX_SHOW_DRAWAWARD_RUNE_NUM = 2;
    /// <summary>
    /// The draw list is always filled with this fixed number of items, independent of the drawn
    /// results.
    /// </summary>
    private const int MAX_DRAWAWARD_ITEM_NUM = 16;
    private RuneSlotItem[] m_RuneItems = new RuneSlotItem[MAX_RUNT_ITEM_NUM];
    private UIListView m_InlayRuneList = new UIListView();
    private UIListView m_DrawRuneList = new UIListView();
    private T3GameClient.MountUnit m_CurMountUnit = null;
    private UIDynamicEffect[] m_DrawAwardSelectEffects = new UIDynamicEffect[MAX_DRAWAWARD_RUNE_NUM];
    private UIDynamicEffect[] m_DrawAwardEffects = new UIDynamicEffect[MAX_SHOW_DRAWAWARD_RUNE_NUM];
    private UISprite[] m_DrawAwardBgSp = new UISprite[MAX_DRAWAWARD_RUNE_NUM];
    /// <summary>
    /// Tracks whether the handlers are registered, so repeated OnShow calls do not add them twice.
    /// </summary>
    private bool mEveListen = false;
    /// <summary>
    /// One-draw and ten-draw costs are cached by FlushLotteryCost and passed to WantConsume in
    /// DrawRune, so they must be refreshed whenever the tier changes.
    /// </summary>
    private int m_LotteryOneCost;
    private int m_LotteryTenCost;
    /// <summary>
    /// One-based lottery tier; OnShow and the lottery response copy it from the mount unit.
    /// </summary>
    private int m_CurLotteryIndex = 1;
    /// <summary>
    /// Set when a draw request is sent and read when the success event arrives, to choose which
    /// result effect to play.
    /// </summary>
    private bool m_IsDrawTen = false;

    //升级符文道具消耗数量
    private uint m_SwallowCost = 0;
    /// <summary>
    /// Finds every widget by a fixed child path; any lookup that yields null leaves its field null,
    /// and later methods check for null before use.
    /// </summary>
    private void Awake()
    {
        UIButton btn_help = ObjectCommon.GetChildUIButton(this.gameObject, "P0/helpbtn");
        if (btn_help != null)
        {
            // The trailing 0 is the parameter handed to OnClickHelpBtn as the help page index.
            EventDelegate.Set(btn_help.onClick, new EventDelegate.CallbackByParameter(OnClickHelpBtn), 0);
        }
        m_InlayGo = ObjectCommon.GetChild(this.gameObject, "fuwen1");
         if (m_InlayGo != null)
         {
             GameObject inlayAvatarGo = ObjectCommon.GetChild(m_InlayGo, "p1");
             {
                 if (inlayAvatarGo != null)
                 {
                     for (int i = 0; i < MAX_RUNT_ITEM_NUM; ++i)
                     {
                         // Array position i matches child "it" + i and the slot index passed to
                         // FillGem.
                         m_RuneItems[i] = new RuneSlotItem();
                         m_RuneItems[i].Init(ObjectCommon.GetChild(inlayAvatarGo, "it" + i));
                     }

                     UIButton btn_attribut = ObjectCommon.GetChildUIButton(inlayAvatarGo, "b_chakan");
                     if (btn_attribut != null)
                     {
                         EventDelegate.Set(btn_attribut.onClick, new EventDelegate.Callback(OnClickAttributBtn));
                     }
                     m_BattleScoreLabel = ObjectCommon.GetChildUILabel(inlayAvatarGo, "zl");
                     if (m_BattleScoreLabel != null) { m_BattleScoreLabel.text = string.Empty; }
                     m_InlayLevelLabel = ObjectCommon.GetChildUILabel(inlayAvatarGo, "lv");
                     if (m_InlayLevelLabel != null) { m_InlayLevelLabel.text = string.Empty; }

                    m_MountSprite = ObjectCommon.GetChildUISlicedSprite(inlayAvatarGo, "Renwuguadian");
                    // Registers the sprite under a panel key so the later CreateMountAvatar call
                    // has a target to draw the mount into.
                    Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_MountSprite, "mount_runes_panel",true);
                 }
                 GameObject btnPackGo = ObjectCommon.GetChild(m_InlayGo, "p2/fuwenPack");
                 if (btnPackGo != null)
                 {
                     UIButton btn_express = ObjectCommon.GetChildUIButton(btnPackGo, "b_one");
                     if (btn_express != null)
                     {
                         EventDelegate.Set(btn_express.onClick, new EventDelegate.Callback(OnClickOneKeyComposeBtn));
                     }
                     UIButton btn_draw = ObjectCommon.GetChildUIButton(btnPackGo, "b_huoqu");
                     if (btn_draw != null)
                     {
                         EventDelegate.Set(btn_draw.onClick, new EventDelegate.Callback(OnClickGetRuneBtn));
                     }
                 }

                 // Replaces the field's initial instance with the list found in the prefab.
                 m_InlayRuneList = ObjectCommon.GetChildUIListView(m_InlayGo, "inlay_list/ListView");
             }
        }
         m_DrawAwardGo = ObjectCommon.GetChild(this.gameObject, "fuwen2");
         if (m_DrawAwardGo != null)
         {
             m_DrawRuneList = ObjectCommon.GetChildUIListView(m_DrawAwardGo, "list/ListView");
             GameObject plRightGo = ObjectCommon.GetChild(m_DrawAwardGo, "p3");
             if (plRightGo != null)
             {
                 m_DrawOneBtn = ObjectCommon.GetChildUIButton(plRightGo, "b_one");
                 if (m_DrawOneBtn != null)
                 {
                     EventDelegate.Set(m_DrawOneBtn.onClick, new EventDelegate.Callback(OnClickDrawOneBtn));
                 }
                 UIButton btn_drawTen = ObjectCommon.GetChildUIButton(plRightGo, "b_ten");
                 if (btn_drawTen != null)
                 {
                     EventDelegate.Set(btn_drawTen.onClick, new EventDelegate.Callback(OnClickDrawTenBtn));
                 }

                 m_DrawOneCostLabel = ObjectCommon.GetChildExUIRichLabel(plRightGo, "l1");
                 if (m_DrawOneCostLabel != null) { m_DrawOneCostLabel.text = string.Empty; }
                 m_DrawTenCostLabel = ObjectCommon.GetChildExUIRichLabel(plRightGo, "l2");
                 if (m_DrawTenCostLabel != null) { m_DrawTenCostLabel.text = string.Empty; }

                 for (int i = 0; i < MAX_DRAWAWARD_RUNE_NUM; ++i)
                 {
                     // Child paths are one-based ("P1"..."P4") while the arrays are zero-based;
                     // the effects start hidden until FlushLotteryRune selects one.
                     m_DrawAwardSelectEffects[i] = ObjectCommon.GetChildComponent<UIDynamicEffect>(plRightGo, string.Format("P{0}/effect", (i+1)));
                     if (m_DrawAwardSelectEffects[i] != null) { m_DrawAwardSelectEffects[i].gameObject.SetActive(false); }
                     m_DrawAwardBgSp[i] = ObjectCommon.GetChildUISprite(plRightGo, string.Format("P{0}/Background", (i + 1)));
                }
                for (int i = 0; i < MAX_SHOW_DRAWAWARD_RUNE_NUM; ++i)
                 {
                     // Result effects "p5/effect1" and "p5/effect2" start hidden and are shown
                     // only by PlayDrawAwardEffect.
                     m_DrawAwardEffects[i] = ObjectCommon.GetChildComponent<UIDynamicEffect>(plRightGo, string.Format("p5/effect{0}",(i+1)));
                     if (m_DrawAwardEffects[i] != null) { m_DrawAwardEffects[i].gameObject.SetActive(false); }
                 }
             }

             GameObject buttonPackGo = ObjectCommon.GetChild(m_DrawAwardGo, "p4/Pack");
             if (buttonPackGo != null)
             {
                 UIButton btn_backToInlay = ObjectCommon.GetChildUIButton(buttonPackGo, "b_getrune");
                 if (btn_backToInlay != null)
                 {
                     EventDelegate.Set(btn_backToInlay.onClick, new EventDelegate.Callback(OnClickBackToInlayBtn));
                 }
             }
         }
    }

    /// <summary>
    /// Order matters: handlers first, then the inlay view is shown and the draw view hidden, then
    /// runes are sorted before the lists are built and refreshed.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);

        if (m_InlayGo != null)
        {
            m_InlayGo.SetActive(true);
        }
        if (m_DrawAwardGo != null)
        {
            m_DrawAwardGo.SetActive(false);
        }

        // Sorted before the lists are built and refreshed below.
        Singleton<RuneManager>.GetInstance().SortRuneList();

        MountManager mgr = Singleton<MountManager>.GetInstance();
        m_CurMountUnit = mgr.GetMountUnitBySlotID(mgr.m_CurMountSlotId);
        if (m_CurMountUnit != null)
        {
            // A tier of 0 or below falls back to 1; for example m_CurLotterySlotId 0 gives tier 1
            // and highlights "P1". With no mount unit the previous index is kept.
            m_CurLotteryIndex = m_CurMountUnit.m_CurLotterySlotId > 0 ? m_CurMountUnit.m_CurLotterySlotId : 1;
            FlushMountFashionAvatarShow((int)m_CurMountUnit.m_ShowIndex);
        }
        InitList();
        FlushDrawUI();
        FlushRuneInlayUI();
    }
    public override void GetRollbackdata(ref object data)
    {
    }
    /// <summary>
    /// Drops the panel's references to widgets and arrays, resets the swallowed slot id to -1, and
    /// unsubscribes as the last step.
    /// </summary>
    public override void OnRemove()
    {
        if (m_RuneItems != null)
        {
            for (int i = 0; i < m_RuneItems.Length; ++i)
            {
                m_RuneItems[i] = null;
            }
            m_RuneItems = null;
        }
        m_DrawRuneList = null;
        m_InlayRuneList = null;
        m_DrawOneBtn = null;
        m_DrawTenBtn = null;
        m_DrawOneCostLabel = null;
        m_DrawTenCostLabel = null;
        m_BattleScoreLabel = null;
        m_InlayLevelLabel = null;
        m_InlayGo = null;
        m_DrawAwardGo = null;

        Singleton<MountManager>.GetInstance().m_SwallowedRuneSlotId = -1;

        if (m_DrawAwardSelectEffects != null)
        {
            for (int i = 0; i < m_DrawAwardSelectEffects.Length; ++i)
            {
                m_DrawAwardSelectEffects[i] = null;
            }
            m_DrawAwardSelectEffects = null;
        }
        if (m_DrawAwardEffects != null)
        {
            for (int i = 0; i < m_DrawAwardEffects.Length; ++i)
            {
                m_DrawAwardEffects[i] = null;
            }
            m_DrawAwardEffects = null;
        }
        m_MountSprite = null;

        SetEventListen(false);
    }

    public override void OnClose()
    {
        // Only resets the swallowed slot id; event handlers remain registered until OnRemove.
        Singleton<MountManager>.GetInstance().m_SwallowedRuneSlotId = -1;
    }

    private void SetEventListen(bool bListen)
    {
        // Returning early when the state already matches keeps each handler registered at most
        // once.
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMMountFashionStatusChanged, OnFlushMountFashionShow);
            // RuneEquipOrUnEquip is attached to three events: equip or unequip, item add and item
            // remove, and each one triggers a full inlay refresh.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMRuneEquipOrUnEquip, RuneEquipOrUnEquip);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERuneLotterySuccess, RuneLotterySuccessRes);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERuneOpenSlotSuccess, RuneOpenSlotSuccess);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERuneOneKeyComposeRes, RuneOneKeyComposeSuccess);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, RuneEquipOrUnEquip);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, RuneEquipOrUnEquip);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERuneChange,RuneChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFlushBagPage, FlushRuneBagPage);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMountRuneUpgradeQuery, OnRuneUpgradeQueryResponse);
            mEveListen = true;
        }
        else
        {
            // Removes the same ten handlers that the other branch adds.
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEMMountFashionStatusChanged, OnFlushMountFashionShow);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERuneLotterySuccess, RuneLotterySuccessRes);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEMRuneEquipOrUnEquip, RuneEquipOrUnEquip);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERuneOpenSlotSuccess, RuneOpenSlotSuccess);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERuneOneKeyComposeRes, RuneOneKeyComposeSuccess);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, RuneEquipOrUnEquip);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, RuneEquipOrUnEquip);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERuneChange, RuneChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFlushBagPage, FlushRuneBagPage);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEMountRuneUpgradeQuery, OnRuneUpgradeQueryResponse);
            mEveListen = false;
        }
    }

    /// <summary>
    /// The draw list gets a fixed 16 items; the inlay list gets one item per rune bag slot and then
    /// scrolls to RuneManager's selected index.
    /// </summary>
    private void InitList()
    {
        if (m_DrawRuneList != null)
        {
            m_DrawRuneList.AddItem<DrawRuneItem>(MAX_DRAWAWARD_ITEM_NUM);
        }
        if (m_InlayRuneList != null)
        {
            InvBase inv = Singleton<PlayerInvManager>.GetInstance().GetInventory(TInventory.enRune);
            if (inv != null)
            {
                int bagCnt = inv.GetSlotMaxCount();
                m_InlayRuneList.AddItem<InlayRuneItem>(bagCnt);
                m_InlayRuneList.MoveTo(Singleton<RuneManager>.GetInstance().m_SelectIndex, true);
            }
        }
    }

    /// <summary>
    /// Refreshes the cost labels first, since they also update the cached costs that DrawRune uses.
    /// </summary>
    private void FlushDrawUI()
    {
        FlushLotteryCost();
        FlushLotteryRune();
        FlushDrawRuneList();
    }

    /// <summary>
    /// Shows one message per distinct drawn rune sheet, with the colored rune name and colored tier
    /// name inserted into the "MOUNTLOTTERYLIST" string; it reads the mount's drawn list, so it has
    /// to run before that list is cleared.
    /// </summary>
    private void ShowMessage()
    {
        List<ItemSheet> runeSheets = GetClassUpTopThreeRuneNames();
        if (runeSheets == null)
            return;
        for (int i = 0; i < runeSheets.Count; ++i)
        {
            if (runeSheets[i] == null)
                continue;

            string content = Singleton<StrMgrEx>.GetInstance().GetStr("MOUNTLOTTERYLIST", GetRuneName(runeSheets[i]), GetLoterryClassName());
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText( content, string.Empty);
        }
    }

    private string GetRuneName(ItemSheet runeSheet)
    {
        // A null sheet gives an empty name.
        if (runeSheet == null) return string.Empty;

        string name = string.Empty;
        switch (runeSheet.ItemClass)
        {
            case TItemClass.White:
                name = string.Format("<S=SClassWhite>{0}</S>", runeSheet.m_Name);
                break;
            case TItemClass.Green:
                name = string.Format("<S=SClassGreen>{0}</S>", runeSheet.m_Name);
                break;
            case TItemClass.Blue:
                name = string.Format("<S=SClassBlue>{0}</S>", runeSheet.m_Name);
                break;
            case TItemClass.Purple:
                name = string.Format("<S=SClassPurple>{0}</S>", runeSheet.m_Name);
                break;
            // Orange, Shen and Sheng all share the orange style; any class not listed here leaves
            // the name empty.
            case TItemClass.Orange:
            case TItemClass.Shen:
            case TItemClass.Sheng:
                name = string.Format("<S=SClassOrange>{0}</S>", runeSheet.m_Name);
                break;
            default:
                break;
        }
        return name;
    }

    /// <summary>
    /// Wraps the static string "LoterryClass" + tier in a color style: tier 1 green, 2 blue, 3
    /// purple, 4 orange. For example tier 3 gives the purple-styled text of "LoterryClass3".
    /// </summary>
    private string GetLoterryClassName()
    {
        string colorStr = string.Empty;
        switch (m_CurLotteryIndex)
        {
            case 1:
                colorStr = "<S=SClassGreen>{0}</S>";
                break;
            case 2:
                colorStr = "<S=SClassBlue>{0}</S>";
                break;
            case 3:
                colorStr = "<S=SClassPurple>{0}</S>";
                break;
            case 4:
                colorStr = "<S=SClassOrange>{0}</S>";
                break;
            default:
                break;
        }
        return string.Format(colorStr, GalsaTix.StringManagerParser.instance().GetStaticStringVal("LoterryClass" + m_CurLotteryIndex));
    }

    private List<ItemSheet> GetClassUpTopThreeRuneNames()
    {
        // Returns null when there is no mount unit or no drawn runes, and ShowMessage then shows
        // nothing.
        if (m_CurMountUnit == null || m_CurMountUnit.m_LotteryRuneList == null || m_CurMountUnit.m_LotteryRuneList.Count == 0)
        {
            return null;
        }

        List<ItemSheet> tempList = new List<ItemSheet>();
        List<ItemSheet> runeList = m_CurMountUnit.m_LotteryRuneList;
        for (int i = 0; i < runeList.Count; ++i)
        {
            // Skips nulls and sheets already collected, so each sheet appears once.
            if (runeList[i] == null || tempList.Contains(runeList[i]))
            {
                continue;
            }
            tempList.Add(runeList[i]);
            // The break comes after the add and tests for "greater than", so with a setting of 3
            // the loop stops after the fourth distinct sheet, returning up to setting + 1 entries.
            if (tempList.Count > xyjClient.Setting.RuneLotteryMessageShowNum)
            {
                break;
            }
        }

        return tempList;
    }

    private void FlushLotteryCost()
    {
        // Both costs depend on the current tier, so this must run after m_CurLotteryIndex changes.
        m_LotteryOneCost = Singleton<MountManager>.GetInstance().LotteryCostNum(m_CurLotteryIndex, false);
        m_LotteryTenCost = Singleton<MountManager>.GetInstance().LotteryCostNum(m_CurLotteryIndex, true);

        if (m_DrawOneCostLabel != null)
        {
            m_DrawOneCostLabel.text = FlushLotteryCost(m_LotteryOneCost);
        }
        if (m_DrawTenCostLabel != null)
        {
            m_DrawTenCostLabel.text = FlushLotteryCost(m_LotteryTenCost);
        }
    }

    /// <summary>
    /// Builds cost label text. When a no-notice key exists and its state is on, VItemManager may
    /// supply ready-made price text; otherwise, or when it returns false, the text is an icon tag
    /// plus the price. The price is put in the red style only when the player's value is at least 0
    /// and below the price: a value of 50 against 100 gives red, 100 against 100 gives plain. With
    /// no user entity the value stays 0, so any positive price shows red.
    /// </summary>
    private string FlushLotteryCost(int price)
    {
        TConsumeFunction func = TConsumeFunction.RuneLoterry;
        bool bNoNotice = Singleton<AffrimManager>.GetInstance().IsHaveNoNoticeKey(func);
        if (bNoNotice)
        {
            bool buse = Singleton<AffrimManager>.GetInstance().GetNoNoticeState(func);
            if (buse)
            {
                string priceStr = string.Empty;
                bool have = Singleton<VItemManager>.GetInstance().GetWantConsumePrice(func, price, ref priceStr);
                if (have)
                {
                    return priceStr;
                }
                else
                {
                    int lingqi = 0;
                    UserEntity ue = Singleton<EntityManager>.GetInstance().GetUserEntity();
                    if (ue != null)
                    {
                        lingqi = ue.GetLingQiValue();
                    }
                    if (lingqi >= 0 && lingqi < price)
                    {
                        return string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
                    }

                    return "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
                }
            }
            else
            {
                int lingqi = 0;
                UserEntity ue = Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (ue != null)
                {
                    lingqi = ue.GetLingQiValue();
                }
                if (lingqi >= 0 && lingqi < price)
                {
                    return string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
                }

                return "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
            }
        }

        {
            int lingqi = 0;
            UserEntity ue = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (ue != null)
            {
                lingqi = ue.GetLingQiValue();
            }
            if (lingqi >= 0 && lingqi < price)
            {
                return string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
            }

            return "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
        }
    }

    private void PlayDrawAwardEffect(int index)
    {
        // Only indexes 0 and 1 exist, so any higher index returns without effect.
        if (m_DrawAwardEffects == null || index >= m_DrawAwardEffects.Length || m_DrawAwardEffects[index] == null)
        {
            return;
        }
        // Closing before reactivating and playing restarts the effect even if it is still running
        // from an earlier draw.
        m_DrawAwardEffects[index].OnClose();
        m_DrawAwardEffects[index].gameObject.SetActive(true);
        m_DrawAwardEffects[index].OnPlay();
        if(index == 0)
        {
            Singleton<AudioManager>.GetInstance().PlayAudioSimple(xyjClient.Setting.LoterryOneAudio, -1);
        }
        else if(index == 1)
        {
            Singleton<AudioManager>.GetInstance().PlayAudioSimple(xyjClient.Setting.LoterryTenAudio, -1);
        }

    }

    /// <summary>
    /// Highlights the current tier: tier 1..4 becomes index 0..3, an index above 3 returns with
    /// nothing changed, and an index below 0 is clamped to 0, so tier 0 highlights "P1".
    /// </summary>
    private void FlushLotteryRune()
    {
        int selectIndex = m_CurLotteryIndex - 1;

        if (m_DrawAwardSelectEffects == null || selectIndex >= m_DrawAwardSelectEffects.Length || m_DrawAwardBgSp == null)
        {
            return;
        }
        if (selectIndex < 0)
        {
            selectIndex = 0;
        }
        for (int i = 0; i < m_DrawAwardSelectEffects.Length; ++i)
        {
            if (m_DrawAwardSelectEffects[i] == null)
                continue;

            // Only the selected effect is left active, but OnPlay is called on every non-null
            // effect.
            m_DrawAwardSelectEffects[i].gameObject.SetActive(i == selectIndex);
            m_DrawAwardSelectEffects[i].OnPlay();
        }
        for (int i = 0; i < m_DrawAwardBgSp.Length; ++i)
        {
            if (m_DrawAwardBgSp[i] == null)
                continue;
            // The selected tier gets the "qian" background and every other tier gets "qianhui".
            if (i != selectIndex)
            {
                m_DrawAwardBgSp[i].spriteName = "qianhui";
            }
            else
            {
                m_DrawAwardBgSp[i].spriteName = "qian";
            }
        }
    }

    private void FlushInlayRuneList()
    {
        if(m_InlayRuneList == null)
        {
            return;
        }
        // After redrawing every item it scrolls to m_SwallowedRuneSlotId, which is -1 after any of
        // the resets in this class.
        m_InlayRuneList.ChangeAllItem();
        m_InlayRuneList.MoveTo(Singleton<T3GameClient.MountManager>.GetInstance().m_SwallowedRuneSlotId, true);
    }

    private void FlushDrawRuneList()
    {
        if(m_DrawRuneList == null)
        {
            return;
        }
        m_DrawRuneList.ChangeAllItem();
    }

    /// <summary>
    /// Fills the eight slot widgets from the mount's equipped runes and publishes to RuneManager
    /// how many runes are equipped, or -1 once all slots are unlocked.
    /// </summary>
    private void FlushInlayLeftUI()
    {
        if (m_CurMountUnit == null || m_CurMountUnit.m_RuneList == null || m_RuneItems == null)
        {
            return;
        }

        int maxCanEquipCnt = m_CurMountUnit.m_MaxCanEquipRuneCnt;
        Singleton<RuneManager>.GetInstance().m_CanEquipRuneSlotIndex = m_CurMountUnit.m_RuneList.Count;
        if (maxCanEquipCnt == MAX_RUNT_ITEM_NUM)//这里为了长解锁成功时，红点去掉写的，运行逻辑为：符文装备位置 <= 最大装备槽ID，说明还有可以解锁的符文装备位置
        {
            Singleton<RuneManager>.GetInstance().m_CanEquipRuneSlotIndex = -1;
        }

        RuneUnit runeUnit = null;
        for (int i = 0; i < MAX_RUNT_ITEM_NUM; ++i)
        {
            if (m_RuneItems[i] == null)
            {
                continue;
            }
            runeUnit = null;
            // Finds the first equipped rune whose m_SlotIndex equals i; a slot with no match gets
            // null.
            for (int j = 0; j < m_CurMountUnit.m_RuneList.Count; ++j)
            {
                if (m_CurMountUnit.m_RuneList[j] == null || i != m_CurMountUnit.m_RuneList[j].m_SlotIndex)
                {
                    continue;
                }
                runeUnit = m_CurMountUnit.m_RuneList[j];
                break;
            }
            // Slots at or beyond the unlocked count are passed as locked: with
            // m_MaxCanEquipRuneCnt 5, slots 5, 6 and 7 are locked.
            m_RuneItems[i].FillGem(i, (i >= maxCanEquipCnt), runeUnit);
        }
    }

    /// <summary>
    /// Refreshes the bag list, the slot column, the battle score and the level text formatted with
    /// the "levelSign" string.
    /// </summary>
    private void FlushRuneInlayUI()
    {
        FlushInlayRuneList();

        FlushInlayLeftUI();

        if(m_BattleScoreLabel != null && m_CurMountUnit != null)
        {
            m_BattleScoreLabel.text = m_CurMountUnit.m_MountBattleScore.ToString();
        }
        if (m_InlayLevelLabel != null && m_CurMountUnit != null)
        {
            m_InlayLevelLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("levelSign"), m_CurMountUnit.m_level.ToString());
        }
    }

    /// <summary>
    /// Chooses between a direct one-key compose and a cost query. With fewer than two sorted rune
    /// locations it does nothing.
    /// </summary>
    private void QueryRuneCost()
    {
        List<TInvLocation> runeLocInfo = Singleton<MountManager>.GetInstance().GetSortedList();
        if (runeLocInfo == null || runeLocInfo.Count < 2)
        {
            return;
        }

        bool bWhite = false;
        foreach (TInvLocation loc in runeLocInfo)
        {
            if (loc == null)
            {
                continue;
            }
            GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(loc);
            if (item == null)
            {
                continue;
            }
            ItemSheet runeSlot = item.GetSheet();
            if (runeSlot == null)
            {
                continue;
            }
            // Relies on the enum order of TItemClass: any rune at Green or below counts.
            if (runeSlot.ItemClass <= TItemClass.Green)
            {
                bWhite = true;
                break;
            }
        }

        if (!bWhite)
        {
            // With no rune at Green or below, compose is sent at once without any confirmation.
            Singleton<MountManager>.GetInstance().SendOneKeyCompose();
            return;
        }
        List<uint> slotIndexList = new List<uint>(); //废弃
        // The reply arrives as the GEMountRuneUpgradeQuery event, handled by
        // OnRuneUpgradeQueryResponse, which stores the cost and then asks for confirmation.
        MsgMount.SendRuneUpgradeQueryRequest(Singleton<MountManager>.GetInstance().m_CurMountSlotId, (uint)RuneUPGradeType.AUTO, (uint)RuneUPGradeType.ONE_GREEN, slotIndexList);
    }

    /// <summary>
    /// Asks for confirmation before one-key compose, using m_SwallowCost from the last query reply;
    /// it shows a message instead when the owned rune list is null or empty.
    /// </summary>
    private void SendOnkeyCompose()
    {
        if (Singleton<RuneManager>.GetInstance().m_OwenRuneList == null || Singleton<RuneManager>.GetInstance().m_OwenRuneList.Count == 0)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage("RuneComposeNumNone");
            return;
        }
        int bindCoins = Singleton<MoneyManger>.GetInstance().GetMoneyValue(TConsumeType.UnBoundMoney);
        string strCoin = string.Empty;
        // The cost is put in the lack style when unbound money is below it; for example 300 money
        // against a cost of 500 shows the cost marked.
        if(bindCoins < m_SwallowCost)
        {
            strCoin = string.Format("[S=SLackRed]{0}[/S]", m_SwallowCost);
        }
        else
        {
            strCoin = m_SwallowCost.ToString();
        }
        string affirmMsg = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("AutoSwallowAllRune"), "<I=1,34,34>#ui_icon_1:tongqian</I>" + strCoin);

        // On confirm, SendOneKeyCompose forwards to MountManager.
        Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(affirmMsg, SendOneKeyCompose, null, TConsumeFunction.None);
    }

    private void OnFlushMountFashionShow(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        int fashionSlotId = 0;
        // Without parameters the fashion slot id stays 0.
        if (eve.GetParametersCout() > 0)
        {
            eve.GetParameterInt32(ref fashionSlotId, (int)EventParam.ParamOne);
        }
        FlushMountFashionAvatarShow(fashionSlotId);
    }

    /// <summary>
    /// Order matters: the effect uses m_IsDrawTen from the request, the tier is re-read before the
    /// draw view refresh, and ShowMessage reads the drawn list before it is cleared.
    /// </summary>
    private void RuneLotterySuccessRes(ClientEvent eve)
    {
        PlayDrawAwardEffect(m_IsDrawTen ? 1 : 0);
        if (m_CurMountUnit != null)
        {
            // Unlike OnShow, there is no fallback to 1 here; a value of 0 still highlights the
            // first tier through the clamp in FlushLotteryRune.
            m_CurLotteryIndex = m_CurMountUnit.m_CurLotterySlotId;
        }
        FlushDrawUI();
        ShowMessage();
        if (m_CurMountUnit != null && m_CurMountUnit.m_LotteryRuneList != null)
        {
            m_CurMountUnit.m_LotteryRuneList.Clear();
        }
    }

    /// <summary>
    /// Re-sorts, then fully refreshes the inlay view, including the slot column, score and level.
    /// </summary>
    private void RuneEquipOrUnEquip(ClientEvent eve)
    {
        Singleton<RuneManager>.GetInstance().SortRuneList();
        FlushRuneInlayUI();
    }

    /// <summary>
    /// Refreshes only the bag list, without scrolling.
    /// </summary>
    private void FlushRuneBagPage(ClientEvent eve)
    {
        Singleton<RuneManager>.GetInstance().SortRuneList();
        if (m_InlayRuneList != null)
        {
            m_InlayRuneList.ChangeAllItem();
        }
    }

    private void OnRuneUpgradeQueryResponse(ClientEvent eve)
    {
        PBMsgRuneLevelUpQueryResponse msg = eve.GetParameter<PBMsgRuneLevelUpQueryResponse>((int)EventParam.ParamOne);
        if(msg == null)
        {
            return;
        }
        // A ret_code of 1 means success; any other code is shown as a message under its numeric
        // text.
        if(msg.ret_code != 1)
        {
            Singleton<Common.MessageCodeMgr>.Instance.ShowMessage(msg.ret_code.ToString());
            return;
        }
        //保存消耗道具数量
        m_SwallowCost = msg.cost_num;
        if (GameUIManager.instance.IsPanelVisible("feijian_fuwen_level_panel"))
        {
            //详情界面显示时，不显示一键升级操作提示框
            return;
        }
        SendOnkeyCompose();
    }

    /// <summary>
    /// Unlocking a slot changes only the slot column, so the bag list is left as it is.
    /// </summary>
    private void RuneOpenSlotSuccess(ClientEvent eve)
    {
        Singleton<RuneManager>.GetInstance().SortRuneList();
        FlushInlayLeftUI();
    }

    private void RuneOneKeyComposeSuccess(ClientEvent eve)
    {
        // Notifies MountManager of the item change before re-sorting and redrawing the bag list.
        Singleton<MountManager>.GetInstance().OnItemChanged();
        Singleton<RuneManager>.GetInstance().SortRuneList();
        FlushInlayRuneList();
    }

    /// <summary>
    /// Calls GemSelect on every slot widget whose slot id equals RuneManager's selected rune slot
    /// index.
    /// </summary>
    private void RuneChange(ClientEvent eve)
    {
        if (m_RuneItems == null)
        {
            return;
        }
        for (int i = 0; i < m_RuneItems.Length; ++i)
        {
            if (m_RuneItems[i] == null || m_RuneItems[i].GetSlotId != Singleton<RuneManager>.GetInstance().m_SelectRuneSlotIndex)
            {
                continue;
            }
            m_RuneItems[i].GemSelect();
        }
    }

    private void OnClickHelpBtn(int index)
    {
        // The index comes from Awake, where it is set to 0.
        Singleton<HelpPanelManager>.GetInstance().ShowHelpWindow("mount_panel", index);
    }

    private void OnClickAttributBtn()
    {
        HelpContentInfo.HelpItemInfo info = new HelpContentInfo.HelpItemInfo();
        if(info == null || m_CurMountUnit == null)
        {
            return;
        }
        info.Title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Mount_XQ_Title");
        // Shows the mount's equipped rune properties in the help panel, under the "Mount_XQ_Title"
        // heading.
        info.Content = m_CurMountUnit.GetEquipRuneProStr();   
        GameUIManager.instance.ShowWindow("help_panel", true, info);
    }

    private void OnClickOneKeyComposeBtn()
    {   
        QueryRuneCost();
    }

    private void SendOneKeyCompose()
    {
        Singleton<MountManager>.GetInstance().SendOneKeyCompose();
    }

    /// <summary>
    /// Passed to WantConsume next to the confirm delegate; it recomputes the cached costs and their
    /// labels.
    /// </summary>
    private void OnCallCompose()
    {
        FlushLotteryCost();
    }

    /// <summary>
    /// Switches to the draw view and refreshes costs, tier highlight and list.
    /// </summary>
    private void OnClickGetRuneBtn()
    {
        if (m_DrawAwardGo != null)
        {
            m_DrawAwardGo.SetActive(true);
        }
        if (m_InlayGo != null)
        {
            m_InlayGo.SetActive(false);
        }
        FlushDrawUI();
    }

    private void OnClickDrawOneBtn()
    {
        DrawRune(false);
    }

    /// <summary>
    /// With the no-notice state on, the request goes out at once; otherwise WantConsume is given
    /// the cached ten-draw or one-draw cost and a delegate that captures isTen for when the player
    /// confirms.
    /// </summary>
    private void DrawRune(bool isTen)
    {
        TConsumeFunction consumeType = TConsumeFunction.RuneLoterry;
        bool noNotice = Singleton<AffrimManager>.GetInstance().GetNoNoticeState(consumeType);
        if (noNotice)
        {
            SendRuneLoterryed(isTen);
        }
        else
        {
            VoidDelegate sure = delegate
            {
                SendRuneLoterryed(isTen);
            };

            Singleton<VItemManager>.GetInstance().WantConsume(consumeType, isTen ? m_LotteryTenCost : m_LotteryOneCost, sure, OnCallCompose, null, false, null, 0);
        }
    }

    private void SendRuneLoterryed(bool isTen)
    {
        // Must be set before the request, because the success event reads it to pick the effect.
        m_IsDrawTen = isTen;
        MsgMount.SendRuneLotteryRequest(isTen);
    }

    private void OnClickDrawTenBtn()
    {
        DrawRune(true);
    }

    private void OnClickBackToInlayBtn()
    {
        if (m_DrawAwardGo != null)
        {
            m_DrawAwardGo.SetActive(false);
        }
        if (m_InlayGo != null)
        {
            m_InlayGo.SetActive(true);
        }
        // Reset before FlushRuneInlayUI, so the bag list scroll uses -1.
        Singleton<MountManager>.GetInstance().m_SwallowedRuneSlotId = -1;
        FlushRuneInlayUI();
    }

    /// <summary>
    /// Needs a mount unit; it makes the sprite visible and asks AvatarManager to build the mount
    /// avatar from the unit's sheet and the given fashion slot.
    /// </summary>
    private void FlushMountFashionAvatarShow(int fashionSlotId)
    {
        if(m_CurMountUnit == null)
        {
            return;
        }
        if(m_MountSprite != null)
        {
            m_MountSprite.gameObject.SetActive(true);
        }
        Singleton<AvatarManager>.GetInstance().CreateMountAvatar(m_MountSprite, m_CurMountUnit.m_Sheet, fashionSlotId);
    }
}
