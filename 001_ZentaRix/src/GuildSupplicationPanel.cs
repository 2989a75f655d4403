/*
 * Drives a guild blessing screen. On show it fills a preview list with the "super" reward items
 * for the player's current bless-building level, shows guild contribution, the blessing count and
 * its cost, and subscribes to bless-response and money-changed events. The level comes from the
 * player's guild buildings and is matched against the guild config's bless entries. That entry's
 * award_loot names a sheet whose item list feeds both the preview list and the cards. Clicking one
 * of up to four cards records its index and sends a bless request. When the response event
 * arrives, that card shows the real award, the others show random entries from the same sheet, and
 * a second window can list the member's collected awards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using ZentaRix;
using BellaZo;
using T3GameClient;
using LorvoNor;

/// <summary>
/// Panel controller. Awake binds widgets once, and OnShow/OnClose pair up event registration so
/// handlers only run while the panel is showing.
/// </summary>
class CGuildSupplicationPanel : GameUIPanelBase
{
    private GameObject m_Window;
    private ExUIListViewTest m_ItemList;
    private UILabel m_MyMoney;
    private UILabel m_Times;
    private UILabel m_Expend;

    /// <summary>
    /// Fixed at four slots, filled in Awake from children "Card/it0" to "Card/it3". A slot stays
    /// null when its child is missing, so every loop over the array skips nulls.
    /// </summary>
    private SupplicationCard[] m_SupplicationCard = new SupplicationCard[4];

    private GameObject m_Window1;
    private ExUIListViewTest m_ReapList;

    /// <summary>
    /// Index of the card last clicked. OnGuildBlessResponse gives the real award only to this card,
    /// so it must be set before the request is sent.
    /// </summary>
    private int m_CurCardIndex = 0;

    /// <summary>
    /// Records whether both event handlers are currently registered, so SetEventListen adds or
    /// removes them at most once per state change.
    /// </summary>
    private bool mEveListen = false;

    public CGuildSupplicationPanel() { }

    /// <summary>
    /// Every widget is found by a fixed child path. A missing child just leaves its field null, and
    /// later methods check each field before use.
    /// </summary>
    private void Awake()
    {
        UIButton button = null;

        #region m_Window
        m_Window = ObjectCommon.GetChild(gameObject, "Anchor/Window0", false);
        if (m_Window != null)
        {
            m_ItemList = ObjectCommon.GetChildExUIListViewTest(m_Window, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
            m_MyMoney = ObjectCommon.GetChildUILabel(m_Window, "l0value");
            m_Times = ObjectCommon.GetChildUILabel(m_Window, "l1value");
            m_Expend = ObjectCommon.GetChildUILabel(m_Window, "l2");

            button = ObjectCommon.GetChildUIButton(m_Window, "btn0");
            if(button != null)
            {
                EventDelegate.Set(button.onClick, OnClickCloseBtn);
            }
            button = ObjectCommon.GetChildUIButton(m_Window, "btn1");
            if (button != null)
            {
                EventDelegate.Set(button.onClick, OnClickSupplicationBtn);
            }
            button = ObjectCommon.GetChildUIButton(m_Window, "btn2");
            if (button != null)
            {
                EventDelegate.Set(button.onClick, OnClickReapBtn);
            }

            GameObject obj = null;
            // The loop bound matches the array length of four; a fifth card child would be
            // ignored.
            for (int i = 0; i < 4; i++)
            {
                obj = ObjectCommon.GetChild(m_Window, "Card/it" + i, false);
                if (obj != null)
                {
                    m_SupplicationCard[i] = new SupplicationCard();
                    m_SupplicationCard[i].Init(obj, i, OnClickCard);
                }
            }
        }
        #endregion

        #region m_Window1
        m_Window1 = ObjectCommon.GetChild(gameObject, "Anchor/Window1", false);
        if(m_Window1 != null)
        {
            // The reap window starts hidden and is shown only by the reap button.
            m_Window1.SetActive(false);
            m_ReapList = ObjectCommon.GetChildExUIListViewTest(m_Window1, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");

            button = ObjectCommon.GetChildUIButton(m_Window1, "btn0");
            if(button != null)
            {
                EventDelegate.Set(button.onClick, OnClickCloseReapBtn);
            }
        }
        #endregion
    }

    /// <summary>
    /// Refreshes all displayed data before listening, so the labels are current even if no event
    /// fires.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        PlushGradeItem();
        PlushMyMoney();
        PlushTimes();
        SetEventListen(true);
    }
    public override void OnClose()
    {
        SetEventListen(false);
    }
    /// <summary>
    /// Array.Clear sets the card slots to null but keeps the array at length four, so the null
    /// checks in the card loops still apply afterwards.
    /// </summary>
    public override void OnRemove()
    {
        m_Window = null;

        m_ItemList = null;
        m_MyMoney = null;
        m_Times = null;
        m_Expend = null;

        Array.Clear(m_SupplicationCard, 0, m_SupplicationCard.Length);

        m_Window1 = null;
    }
    public override void GetRollbackdata(ref object data)
    {
    }
    #region 事件处理
    /// <summary>
    /// Returns early when the requested state already holds, which prevents double registration on
    /// repeated OnShow calls. Removal builds new delegates, which still match the added ones
    /// because C# delegate equality compares target and method.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildBlessResponse, new ClientEventManager.VoidDelegate(OnGuildBlessResponse));
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, new ClientEventManager.VoidDelegate(RefreshMoneyInfo));
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildBlessResponse, new ClientEventManager.VoidDelegate(OnGuildBlessResponse));
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, new ClientEventManager.VoidDelegate(RefreshMoneyInfo));
            mEveListen = false;
        }
    }
    #endregion

    #region 基础物品
    /// <summary>
    /// Keeps only IsSuper entries from the sheet. For example, a sheet of six items with two marked
    /// IsSuper yields two rows. The list is cleared first so repeated shows do not stack rows, and
    /// it scrolls back to the top at the end.
    /// </summary>
    private void PlushGradeItem()
    {
        if (m_ItemList == null)
        {
            return;
        }

        DfnBlessItem[] dfnBlessItemList = GetDfnBlessItemList();
        if (dfnBlessItemList == null)
        {
            return;
        }
        List<DfnBlessItem> list = new List<DfnBlessItem>();
        for (int i = 0; i < dfnBlessItemList.Length; i++)
        {
            if (dfnBlessItemList[i] == null)
            {
                continue;
            }
            if (dfnBlessItemList[i].IsSuper)
            {
                list.Add(dfnBlessItemList[i]);
            }
        }
        m_ItemList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }
            SupplicationItem item = m_ItemList.AddElmToList<SupplicationItem>();
            if (item == null)
            {
                continue;
            }
            item.SetInfo(list[i]);
        }
        m_ItemList.Move2Top();
    }

    /// <summary>
    /// Returns null when any link in the chain is missing: no bless config for the level, an empty
    /// award_loot, or a sheet that is absent or not a GuildBlessSheet (the `as` cast then yields
    /// null).
    /// </summary>
    private DfnBlessItem[] GetDfnBlessItemList()
    {
        PBGuildBless pbGuildBless = GetGuildBless();
        if (pbGuildBless == null)
        {
            return null;
        }
        if (string.IsNullOrEmpty(pbGuildBless.award_loot))
        {
            return null;
        }
        GuildBlessSheet guildBlessSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(pbGuildBless.award_loot) as GuildBlessSheet ;
        if (guildBlessSheet == null || guildBlessSheet.BlessItemList == null)
        {
            return null;
        }
        return guildBlessSheet.BlessItemList;
    }

    /// <summary>
    /// Finds the first Bless building in the player's guild and takes its level, then returns the
    /// first config bless entry with that same level. If no Bless building exists, the level stays
    /// 0, so an entry with level 0 is chosen if there is one. Otherwise the method returns null,
    /// for example when the building is level 3 but no entry has level 3.
    /// </summary>
    private PBGuildBless GetGuildBless()
    {
        PBGuildBless pbGuildBless = null;
        PBConfigGuild pbConfigGuild = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if(pbConfigGuild == null || pbConfigGuild.guild_building == null || pbConfigGuild.guild_building.bless == null)
        {
            return null;
        }

        PBGuildBuilding pbGuildBuilding = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if(pbGuildBuilding == null || pbGuildBuilding.buildings == null)
        {
            return null;
        }
        int level = 0;
        for (int i = 0; i < pbGuildBuilding.buildings.Count; i++)
        {
            if (pbGuildBuilding.buildings[i] == null)
            {
                continue;
            }
            if (pbGuildBuilding.buildings[i].type == PBEGuildingBuildingType.eGuildBuilding_Bless)
            {
                level = pbGuildBuilding.buildings[i].level;
                break;
            }
        }
        for (int i = 0; i < pbConfigGuild.guild_building.bless.Count; i++)
        {
            if (pbConfigGuild.guild_building.bless[i] == null)
            {
                continue;
            }
            if (pbConfigGuild.guild_building.bless[i].level == level)
            {
                pbGuildBless = pbConfigGuild.guild_building.bless[i];
                break;
            }
        }

        return pbGuildBless;
    }
    #endregion

    #region 数据显示
    //我的金额
    private void PlushMyMoney()
    {
        // The `as` cast yields null when the current entity is not a UserEntity, and then the
        // label is left unchanged.
        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity() as UserEntity;
        if (entity == null)
            return;

        if (m_MyMoney != null)
            m_MyMoney.text = entity.GetGuildContribution().ToString();
    }

    /// <summary>
    /// Needs both the member record and the level's bless entry. If either is missing, both labels
    /// keep their previous text.
    /// </summary>
    private void PlushTimes()
    {
        PBGuildMember pbGuildMember = Singleton<GuildManager>.GetInstance().m_MyGuildMember;
        if(pbGuildMember == null)
        {
            return;
        }
        PBGuildBless pbGuildBless = GetGuildBless();
        if(pbGuildBless == null)
        {
            return;
        }

        if (m_Times != null)
        {
            // Shows used over allowed blessings; for example, do_bless 2 and count 5 display
            // "2/5".
            m_Times.text = string.Format("{0}/{1}", pbGuildMember.do_bless, pbGuildBless.count);
        }
        if (m_Expend != null)
        {
            m_Expend.text = pbGuildBless.cost_own_contri.ToString();
        }
    }

    /// <summary>
    /// Rebuilt from the member's awards list each time the reap window opens. Null awards and rows
    /// that fail to create are skipped.
    /// </summary>
    private void PlushReapItem()
    {
        if (m_ReapList == null)
        {
            return;
        }
        PBGuildMember pbGuildMember = Singleton<GuildManager>.GetInstance().m_MyGuildMember;
        if (pbGuildMember == null || pbGuildMember.awards == null)
        {
            return;
        }
        m_ReapList.Clear();
        for (int i = 0; i < pbGuildMember.awards.Count; i++)
        {
            if (pbGuildMember.awards[i] == null)
            {
                continue;
            }
            ReapItem item = m_ReapList.AddElmToList<ReapItem>();
            if (item == null)
            {
                continue;
            }
            item.SetInfo(pbGuildMember.awards[i]);
        }
        m_ReapList.Move2Top();
    }
    #endregion

    #region UI点击
    //关闭
    private void OnClickCloseBtn()
    {
        // Closes by the panel's registered name, which must match the name used when the panel is
        // opened.
        GameUIManager.instance.CloseWindowToRollback("guild_supplication_panel");
    }

    //许愿
    private void OnClickSupplicationBtn()
    {
        if(m_SupplicationCard == null)
        {
            return;
        }
        for (int i = 0; i < m_SupplicationCard.Length; i++)
        {
            if (m_SupplicationCard[i] == null)
            {
                continue;
            }
            m_SupplicationCard[i].Clear();
        }
    }

    //收获
    private void OnClickReapBtn()
    {
        if(m_Window1 != null)
        {
            m_Window1.SetActive(true);
        }
        // Shows the window first, then fills its list.
        PlushReapItem();
    }

    private void OnClickCloseReapBtn()
    {
        if(m_Window1 != null)
        {
            m_Window1.SetActive(false);
        }
    }

    /// <summary>
    /// The index is stored before the request goes out so the response handler can tell which card
    /// was picked.
    /// </summary>
    private void OnClickCard(int index)
    {
        m_CurCardIndex = index;
        MsgGuild.SendGuildBlessRequest();
    }
    #endregion

    #region 事件处理
    /// <summary>
    /// Ignores events with no response or no award; the cards and times label then stay as they
    /// were. Otherwise the picked card shows the award and every other card is filled with a random
    /// sheet entry through SetCardInfo(null). The times label is then re-read from the member
    /// record.
    /// </summary>
    private void OnGuildBlessResponse(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        PBGuildBlessResponse response = eve.GetParameter<PBGuildBlessResponse>(0);
        if (response == null || response.award == null)
        {
            return;
        }

        if(m_SupplicationCard == null)
        {
            return;
        }
        for (int i = 0; i < m_SupplicationCard.Length; i++)
        {
            if(m_SupplicationCard[i] == null)
            {
                continue;
            }
            if(m_CurCardIndex == i)
            {
                m_SupplicationCard[i].SetCardInfo(response.award);
            }
            else
            {
                m_SupplicationCard[i].SetCardInfo(null);
            }
        }

        PlushTimes();
    }

    private void RefreshMoneyInfo(ClientEvent eve)
    {
        PlushMyMoney();
    }
    #endregion
}

/// <summary>
/// One selectable card. It holds an item icon, a deal particle, a flip particle, name and number
/// labels, and a button that reports its index back through OnClick.
/// </summary>
public class SupplicationCard
{
    public GameObject m_Obj;

    private GameObject m_Item;
    private UIGameItemEx2 m_UIItem;

    private ParticleSystem m_ParticleSystem0;
    private ParticleSystem m_ParticleSystem1;

    private ExUIRichLabel m_Name;
    private ExUIRichLabel m_Number;

    /// <summary>
    /// Slot index assigned by the panel in Init and returned through OnClick.
    /// </summary>
    private int m_Index;

    /// <summary>
    /// Optional tween on the card root, started when the card is clicked.
    /// </summary>
    private UITweenEffect effect;

    public delegate void DelegateOnClick(int index);
    public DelegateOnClick OnClick;

    public SupplicationCard()
    {

    }

    /// <summary>
    /// Returns early on a null object, leaving every field null so later calls do nothing. The item
    /// child "it1" starts hidden and gets a UIGameItemEx2 added to it.
    /// </summary>
    public void Init(GameObject obj, int index, DelegateOnClick onClick)
    {
        if (obj == null)
        {
            return;
        }

        m_Obj = obj;
        m_Index = index;
        OnClick = onClick;
        GameObject child = null;

        m_Item = ObjectCommon.GetChild(obj, "it1", false);
        if(m_Item != null)
        {
            m_Item.SetActive(false);
            m_UIItem = m_Item.AddComponent<UIGameItemEx2>();
        }

        child = ObjectCommon.GetChild(obj, "effect/u_calculate_02_chupai", false);
        if(child != null)
        {
            m_ParticleSystem0 = child.GetComponent<ParticleSystem>();
        }

        child = ObjectCommon.GetChild(obj, "fanpai/u_calculate_04_fanpai", false);
        if(child != null)
        {
            m_ParticleSystem1 = child.GetComponent<ParticleSystem>();
        }

        m_Name = ObjectCommon.GetChildRichLabel(obj, "rl1");
        m_Number = ObjectCommon.GetChildRichLabel(obj, "rl2");

        ExUIButton button = ObjectCommon.GetChildExUIButton(obj, "b2");
        if(button != null)
        {
            button.OnButtonSender = OnClickItem;
        }

        effect = obj.GetComponent<UITweenEffect>();
    }

    /// <summary>
    /// With an award, shows that award's item sheet and number. With null, picks one entry from the
    /// whole BlessItemList (not only IsSuper ones) to fill the card. Each call seeds its own
    /// System.Random from a new Guid's hash code. Next(0, n) returns 0 to n-1, so with five entries
    /// the index is 0 to 4. An empty list, a null entry or a missing item sheet returns early and
    /// leaves the previous text.
    /// </summary>
    public void SetCardInfo(PBGBlessAward award)
    {
        if(award == null)
        {
            DfnBlessItem[] dfnBlessItemList = GetDfnBlessItemList();
            if (dfnBlessItemList == null || dfnBlessItemList.Length == 0)
            {
                return;
            }
            System.Random Rand = new System.Random(System.Guid.NewGuid().GetHashCode());
            int index = Rand.Next(0, dfnBlessItemList.Length);

            DfnBlessItem dfnBlessItem = dfnBlessItemList[index];
            if (dfnBlessItem == null)
            {
                return;
            }

            ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(dfnBlessItem.SheetName);
            if (itemSheet == null)
            {
                return;
            }

            if (m_Name != null)
            {
                m_Name.text = itemSheet.m_Name;
            }
            if(m_Number != null)
            {
                m_Number.text = dfnBlessItem.Number.ToString();
            }
            if(m_UIItem != null)
            {
                // Unlike list rows, the card icon is set without a count; the number appears only
                // in m_Number.
                m_UIItem.SetSheet(itemSheet, false);
            }
        }
        else
        {
            ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(award.sheetName);
            if (itemSheet == null)
            {
                return;
            }

            if (m_Name != null)
            {
                m_Name.text = itemSheet.m_Name;
            }
            if (m_Number != null)
            {
                m_Number.text = award.number.ToString();
            }
            if (m_UIItem != null)
            {
                m_UIItem.SetSheet(itemSheet, false);
            }
        }
    }

    /// <summary>
    /// Same lookup chain as the panel's own helper, so a card can fill itself without a reference
    /// back to the panel.
    /// </summary>
    private DfnBlessItem[] GetDfnBlessItemList()
    {
        PBGuildBless pbGuildBless = GetGuildBless();
        if (pbGuildBless == null)
        {
            return null;
        }
        if (string.IsNullOrEmpty(pbGuildBless.award_loot))
        {
            return null;
        }
        GuildBlessSheet guildBlessSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(pbGuildBless.award_loot) as GuildBlessSheet;
        if (guildBlessSheet == null || guildBlessSheet.BlessItemList == null)
        {
            return null;
        }
        return guildBlessSheet.BlessItemList;
    }

    private PBGuildBless GetGuildBless()
    {
        PBGuildBless pbGuildBless = null;
        PBConfigGuild pbConfigGuild = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (pbConfigGuild == null || pbConfigGuild.guild_building == null || pbConfigGuild.guild_building.bless == null)
        {
            return null;
        }

        PBGuildBuilding pbGuildBuilding = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if (pbGuildBuilding == null || pbGuildBuilding.buildings == null)
        {
            return null;
        }
        int level = 0;
        for (int i = 0; i < pbGuildBuilding.buildings.Count; i++)
        {
            if (pbGuildBuilding.buildings[i] == null)
            {
                continue;
            }
            if (pbGuildBuilding.buildings[i].type == PBEGuildingBuildingType.eGuildBuilding_Bless)
            {
                level = pbGuildBuilding.buildings[i].level;
                break;
            }
        }
        for (int i = 0; i < pbConfigGuild.guild_building.bless.Count; i++)
        {
            if (pbConfigGuild.guild_building.bless[i] == null)
            {
                continue;
            }
            if (pbConfigGuild.guild_building.bless[i].level == level)
            {
                pbGuildBless = pbConfigGuild.guild_building.bless[i];
                break;
            }
        }

        return pbGuildBless;
    }

    /// <summary>
    /// Empties the labels and icon, hides the item, and plays the deal particle if present. The
    /// panel calls this on every card when the blessing button is pressed.
    /// </summary>
    public void Clear()
    {
        if (m_UIItem != null)
        {
            m_UIItem.Clear();
        }
        if (m_Name != null)
        {
            m_Name.text = string.Empty;
        }
        if (m_Number != null)
        {
            m_Number.text = string.Empty;
        }
        if (m_Item != null)
        {
            m_Item.SetActive(false);
        }
        if (m_ParticleSystem0 != null)
        {
            m_ParticleSystem0.Play();
        }
    }

    /// <summary>
    /// Notifies the panel first, which stores the index and sends the request, then plays the flip
    /// particle and tween. The award itself appears later, when the response event reaches the
    /// panel.
    /// </summary>
    private void OnClickItem(ExUIWidget sender)
    {
        if (OnClick != null)
        {
            OnClick(m_Index);
        }
        if (m_ParticleSystem1 != null)
        {
            m_ParticleSystem1.Play();
        }
        if(effect != null)
        {
            effect.OnShow();
        }
    }
}

/// <summary>
/// Row in the preview list, created through AddElmToList and filled by SetInfo with one bless item
/// definition.
/// </summary>
public class SupplicationItem : EXUIListItemTest
{
    private ExUIRichLabel m_Name;
    private ExUIRichLabel m_Tip;

    private GameObject m_Item;
    private UIGameItemEx2 m_UIItem;

    public SupplicationItem()
    { }

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        mObj = obj;

        m_Name = ObjectCommon.GetChildRichLabel(obj, "name");
        m_Tip = ObjectCommon.GetChildRichLabel(obj, "tip");
        m_Item = ObjectCommon.GetChild(obj, "it", false);
        if(m_Item != null)
        {
            m_UIItem = m_Item.AddComponent<UIGameItemEx2>();
        }
    }

    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }

    /// <summary>
    /// Clears the icon component before dropping the item reference.
    /// </summary>
    public override void Release()
    {
        base.Release();

        m_Name = null;
        m_Tip = null;

        m_UIItem.Clear();
        m_Item = null;
    }

    /// <summary>
    /// A null definition or a missing item sheet leaves the row unchanged. The tip shows the
    /// definition's Number, and the icon is also given that count.
    /// </summary>
    public void SetInfo(DfnBlessItem dfnBless)
    {
        if(dfnBless == null)
        {
            return;
        }
        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(dfnBless.SheetName);
        if(itemSheet == null)
        {
            return;
        }

        if (m_Name != null)
        {
            m_Name.text = itemSheet.m_Name;
        }
        if(m_Tip != null)
        {
            m_Tip.text = dfnBless.Number.ToString();
        }
        if(m_UIItem != null)
        {
            m_UIItem.SetSheet(itemSheet, dfnBless.Number, true);
        }
    }
}

/// <summary>
/// Row in the reap list showing one collected award as an icon with its count.
/// </summary>
public class ReapItem : EXUIListItemTest
{
    private GameObject m_Item;
    private UIGameItemEx2 m_UIItem;

    public ReapItem()
    { }

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        mObj = obj;

        m_Item = ObjectCommon.GetChild(obj, "it", false);
        if (m_Item != null)
        {
            m_UIItem = m_Item.AddComponent<UIGameItemEx2>();
        }
    }

    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }

    /// <summary>
    /// Clears the icon component before dropping the item reference.
    /// </summary>
    public override void Release()
    {
        base.Release();

        m_UIItem.Clear();
        m_Item = null;
    }

    /// <summary>
    /// A null award or a missing item sheet leaves the row's icon unchanged.
    /// </summary>
    public void SetInfo(PBGBlessAward award)
    {
        if (award == null)
        {
            return;
        }

        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(award.sheetName);
        if (itemSheet == null)
        {
            return;
        }

        if (m_UIItem != null)
        {
            m_UIItem.SetSheet(itemSheet, award.number, true);
        }
    }
}
