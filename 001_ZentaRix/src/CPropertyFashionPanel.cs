/*
 * Shows a two-tab panel. One tab lists goods from the Vip shop's Tab2 and the other lists bag
 * items whose type lies between PhotoFrame and Mount. Both lists are split into pages of six
 * FashionPage elements, alongside a row of page dots, a role name sprite, a battle score label and
 * an avatar preview. OnShow places the avatar for the player's role, fills the role sprite and
 * score, activates the shop tab and subscribes to battle-score changes; OnClose unsubscribes
 * again. Both tab fills clear the page list, build one page per six entries, then hand the page
 * roots and dot objects to UICenterOnChildEx for paging. mEveListen keeps subscribe and
 * unsubscribe from being applied twice.
 */
using UnityEngine;

internal class CPropertyFashionPanel : GameUIPanelBase
{
    /// <summary>
    /// Six cells per page; FashionPage lays them out as three rows of two.
    /// </summary>
    private const int m_UICountPerPage = 6;
    private ExUIListViewTest m_FashionList;
    private ExUIListViewTest m_PageList;
    private UICenterOnChildEx m_UICenterOnChildEx;
    private ExUITab m_ShopTab;
    private ExUITab m_MyTab;
    private UILabel m_BattleValue;
    private UISprite m_Role;
    private UISlicedSprite m_AvatarSprite;
    /// <summary>
    /// Holds one dot object per page and is rebuilt on every tab fill. A slot stays null when its
    /// page item has no sprite.
    /// </summary>
    private GameObject[] mPoints;
    /// <summary>
    /// This is true while FlushBatScore is registered for GEBattleScoreChanged, and only
    /// SetEventListen changes it.
    /// </summary>
    private bool mEveListen;

    private void Awake()
    {
        // Every widget lookup hangs off "Anchor/Window". If that child is absent, all fields stay
        // null and most later methods skip their work through null checks.
        GameObject child = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
        if (child != null)
        {
            this.m_FashionList = ObjectCommon.GetChildExUIListViewTest(child, "sv/ExUIGrid/ExUIDragPanelContents/list_acc");
            this.m_UICenterOnChildEx = ObjectCommon.GetChildComponent<UICenterOnChildEx>(child, "sv/ExUIGrid");
            this.m_PageList = ObjectCommon.GetChildExUIListViewTest(child, "page/ExUIGrid/ExUIDragPanelContents/list");
            this.m_ShopTab = ObjectCommon.GetChildExUITab(child, "t1");
            if (this.m_ShopTab != null)
            {
                this.m_ShopTab.OnClickHandler = new ExUITab.VoidDelegate(this.OnClickShopTab);
            }
            this.m_MyTab = ObjectCommon.GetChildExUITab(child, "t2");
            if (this.m_MyTab != null)
            {
                this.m_MyTab.OnClickHandler = new ExUITab.VoidDelegate(this.OnClickMyFashionTab);
            }
            this.m_BattleValue = ObjectCommon.GetChildUILabel(child, "Show/l1Value");
            this.m_Role = ObjectCommon.GetChildUISprite(child, "s2");
            this.m_AvatarSprite = ObjectCommon.GetChildUISlicedSprite(child, "Renwuguadian");
            // The avatar sprite is registered with the avatar manager here, once. OnShow then
            // builds the preview into the same sprite each time the panel is shown.
            T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().AddUserAvatarSprite(this.m_AvatarSprite, "playerAvatar", true);
        }
    }

    /// <summary>
    /// The panel keeps no rollback data.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
    }

    private void OnClickMyFashionTab(ExUIWidget sender)
    {
        this.PlushMyFashion();
    }

    private void OnClickShopTab(ExUIWidget sender)
    {
        this.PlushFashionShop();
    }

    /// <summary>
    /// Pairs with SetEventListen(true) in OnShow, so the score handler is only registered while the
    /// panel is shown.
    /// </summary>
    public override void OnClose()
    {
        this.SetEventListen(false);
    }

    /// <summary>
    /// Only drops references; the event subscription is handled by OnClose.
    /// </summary>
    public override void OnRemove()
    {
        this.m_FashionList = null;
        this.m_PageList = null;
        this.m_UICenterOnChildEx = null;
        this.m_ShopTab = null;
        this.m_MyTab = null;
        this.m_BattleValue = null;
        this.m_Role = null;
        this.m_AvatarSprite = null;
        this.mPoints = null;
    }

    public override void OnShow(object showParam = null)
    {
        T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
        T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().CreateUserAvatarPreview(this.m_AvatarSprite);
        T3GameClient.UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (userEntity != null)
        {
            // Shifts the avatar preview per role. x is always -170 and only y differs; QiXia, and
            // any role not listed, keep the sprite's current position.
            switch (userEntity.mPlayerRole)
            {
                case Common.ERole.TianMen:
                    if (this.m_AvatarSprite != null)
                    {
                        this.m_AvatarSprite.transform.localPosition = new Vector3(-170f, -10f, 0f);
                    }
                    break;

                case Common.ERole.BaiCao:
                    if (this.m_AvatarSprite != null)
                    {
                        this.m_AvatarSprite.transform.localPosition = new Vector3(-170f, -7f, 0f);
                    }
                    break;

                case Common.ERole.MiaoYin:
                    if (this.m_AvatarSprite != null)
                    {
                        this.m_AvatarSprite.transform.localPosition = new Vector3(-170f, 21f, 0f);
                    }
                    break;

                case Common.ERole.LingYun:
                    if (this.m_AvatarSprite != null)
                    {
                        this.m_AvatarSprite.transform.localPosition = new Vector3(-170f, 21f, 0f);
                    }
                    break;

                case Common.ERole.DianCang:
                    if (this.m_AvatarSprite != null)
                    {
                        this.m_AvatarSprite.transform.localPosition = new Vector3(-170f, 21f, 0f);
                    }
                    break;

                case Common.ERole.QiXia:
                    break;
            }
        }
        this.FlushRole();
        // FlushBatScore ignores its event argument, so passing null here just refreshes the score
        // label once.
        this.FlushBatScore(null);
        if (this.m_ShopTab != null)
        {
            // Activates the tab that Awake wired to OnClickShopTab, so the shop view is the
            // starting view.
            this.m_ShopTab.OnTab();
        }
        // Subscribing last means no score event reaches the panel before its widgets are filled.
        this.SetEventListen(true);
    }

    private void PlushFashionShop()
    {
        if (this.m_FashionList == null)
        {
            return;
        }
        FashionPage page;
        int pageIndex;
        // Existing pages are cleared before rebuilding, so switching tabs never leaves pages from
        // the other list behind.
        this.m_FashionList.Clear();
        System.Collections.Generic.List<CSuperGoods> shop = T3GameClient.Singleton<SuperTradeManager>.GetInstance().GetShop(Common.TSHOPTYPE.Vip, Common.GoodsSubTab.Tab2);
        int goodsCount = shop.Count;
        // This is a ceiling division. 13 goods give 13 / 6 = 2 with a remainder of 1, so 3 pages;
        // 12 give exactly 2; 0 give no pages at all.
        int pageCount = ((goodsCount % 6) > 0) ? ((goodsCount / 6) + 1) : (goodsCount / 6);
        for (pageIndex = 0; pageIndex < pageCount; pageIndex++)
        {
            page = this.m_FashionList.AddElmToList<FashionPage>();
            if (page != null)
            {
                System.Collections.Generic.List<CSuperGoods> pageGoods = new System.Collections.Generic.List<CSuperGoods>();
                // Full pages take six entries and the last page takes the rest. With 13 goods,
                // page 1 passes 13 > 12 and takes entries 6 to 11, while page 2 fails 13 > 18 and
                // takes only entry 12.
                if (shop.Count > ((pageIndex + 1) * 6))
                {
                    for (int k = 6 * pageIndex; k < ((pageIndex + 1) * 6); k++)
                    {
                        pageGoods.Add(shop[k]);
                    }
                }
                else
                {
                    for (int m = 6 * pageIndex; m < shop.Count; m++)
                    {
                        pageGoods.Add(shop[m]);
                    }
                }
                // The shop overload also passes shop id 2, which FashionPage forwards to every
                // cell along with its list-wide index.
                page.PlushItemList(pageGoods, pageIndex, 2);
            }
        }
        System.Collections.Generic.List<GameObject> pageObjects = new System.Collections.Generic.List<GameObject>();
        // Collects page root objects in slot order. Pages whose element or root is missing are
        // skipped, so this list can be shorter than pageCount.
        for (pageIndex = 0; pageIndex < pageCount; pageIndex++)
        {
            EXUIListItemTest test = this.m_FashionList.GetElmBySlot(pageIndex);
            if (test != null)
            {
                GameObject mObj = test.GetMObj();
                if (mObj != null)
                {
                    pageObjects.Add(mObj);
                }
            }
        }
        if (this.m_UICenterOnChildEx != null)
        {
            this.m_UICenterOnChildEx.SetPage(pageObjects);
        }
        if (this.m_PageList != null)
        {
            this.m_PageList.Clear();
            // Sized to pageCount even when pageObjects came out shorter, so the dots and pages
            // line up only when every page was found.
            this.mPoints = new GameObject[pageCount];
            for (int i = 0; i < pageCount; i++)
            {
                PabkagePageItem item = this.m_PageList.AddElmToList<PabkagePageItem>();
                if (item.mSprite != null)
                {
                    this.mPoints[i] = item.mSprite;
                }
            }
            if (this.m_UICenterOnChildEx != null)
            {
                this.m_UICenterOnChildEx.SetPageIcon(this.mPoints);
            }
        }
    }

    private void PlushMyFashion()
    {
        if (this.m_FashionList == null)
        {
            return;
        }
        this.m_FashionList.Clear();
        // Works on the sorted bag list returned by the manager and removes entries from it in
        // place.
        System.Collections.Generic.List<INVENTORY.TInvLocation> sortedList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
        GameItemSlot item = null;
        BellaZo.ItemSheet sheet = null;
        // Walks backwards so RemoveAt never shifts an index not yet visited. Only entries whose
        // sheet type is outside PhotoFrame..Mount are removed; null entries and entries with no
        // item or sheet stay in the list.
        for (int i = sortedList.Count - 1; i >= 0; i--)
        {
            if (sortedList[i] != null)
            {
                item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(sortedList[i]);
                if (item != null)
                {
                    sheet = item.GetSheet();
                    if (sheet != null)
                    {
                        if ((sheet.m_ItemType < BellaZo.EItemType.PhotoFrame) || (sheet.m_ItemType > BellaZo.EItemType.Mount))
                        {
                            sortedList.RemoveAt(i);
                        }
                        continue;
                    }
                }
            }
        }
        int itemCount = sortedList.Count;
        // Same ceiling page count as the shop tab, applied to the filtered list.
        int pageCount = ((itemCount % 6) > 0) ? ((itemCount / 6) + 1) : (itemCount / 6);
        for (int j = 0; j < pageCount; j++)
        {
            FashionPage page = this.m_FashionList.AddElmToList<FashionPage>();
            if (page != null)
            {
                System.Collections.Generic.List<INVENTORY.TInvLocation> pageItems = new System.Collections.Generic.List<INVENTORY.TInvLocation>();
                // Same slicing as the shop tab. With exactly 12 items, page 1 fails 12 > 12 but
                // the else branch still copies entries 6 to 11.
                if (sortedList.Count > ((j + 1) * 6))
                {
                    for (int k = 6 * j; k < ((j + 1) * 6); k++)
                    {
                        pageItems.Add(sortedList[k]);
                    }
                }
                else
                {
                    for (int m = 6 * j; m < sortedList.Count; m++)
                    {
                        pageItems.Add(sortedList[m]);
                    }
                }
                // The bag overload carries no shop id or global index; each cell gets only its
                // inventory location.
                page.PlushItemList(pageItems, j);
            }
        }
        System.Collections.Generic.List<GameObject> pageObjects = new System.Collections.Generic.List<GameObject>();
        for (int n = 0; n < pageCount; n++)
        {
            EXUIListItemTest test = this.m_FashionList.GetElmBySlot(n);
            if (test != null)
            {
                GameObject mObj = test.GetMObj();
                if (mObj != null)
                {
                    pageObjects.Add(mObj);
                }
            }
        }
        if (this.m_UICenterOnChildEx != null)
        {
            this.m_UICenterOnChildEx.SetPage(pageObjects);
        }
        if (this.m_PageList != null)
        {
            this.m_PageList.Clear();
            this.mPoints = new GameObject[pageCount];
            for (int i = 0; i < pageCount; i++)
            {
                PabkagePageItem item2 = this.m_PageList.AddElmToList<PabkagePageItem>();
                if (item2.mSprite != null)
                {
                    this.mPoints[i] = item2.mSprite;
                }
            }
            if (this.m_UICenterOnChildEx != null)
            {
                this.m_UICenterOnChildEx.SetPageIcon(this.mPoints);
            }
        }
    }

    /// <summary>
    /// Does nothing when the requested state already holds, so repeated OnShow or OnClose calls do
    /// not register or remove the handler twice.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen != this.mEveListen)
        {
            if (bListen)
            {
                T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEBattleScoreChanged, new T3GameClient.ClientEventManager.VoidDelegate(this.FlushBatScore));
                this.mEveListen = true;
            }
            else
            {
                T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBattleScoreChanged, new T3GameClient.ClientEventManager.VoidDelegate(this.FlushBatScore));
                this.mEveListen = false;
            }
        }
    }

    /// <summary>
    /// Picks the role's name sprite. A role not in the switch leaves the sprite unchanged.
    /// </summary>
    private void FlushRole()
    {
        if (this.m_Role != null)
        {
            T3GameClient.UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                switch (userEntity.mPlayerRole)
                {
                    case Common.ERole.TianMen:
                        this.m_Role.spriteName = "tianmenming";
                        break;

                    case Common.ERole.BaiCao:
                        this.m_Role.spriteName = "baicaoming";
                        break;

                    case Common.ERole.MiaoYin:
                        this.m_Role.spriteName = "maioyinming";
                        break;

                    case Common.ERole.LingYun:
                        this.m_Role.spriteName = "lingyunming";
                        break;

                    case Common.ERole.DianCang:
                        this.m_Role.spriteName = "diancangming";
                        break;

                    case Common.ERole.QiXia:
                        this.m_Role.spriteName = "qixiaming";
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The event argument is not read; the score always comes from the current user entity, and "0"
    /// is shown when there is none.
    /// </summary>
    private void FlushBatScore(ClientEvent eve)
    {
        if (this.m_BattleValue != null)
        {
            T3GameClient.UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null)
            {
                this.m_BattleValue.text = "0";
            }
            else
            {
                this.m_BattleValue.text = userEntity.GetBatScoreStr().ToString();
            }
        }
    }
}
