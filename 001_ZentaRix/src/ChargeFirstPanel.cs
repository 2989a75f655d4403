/*
 * Shows the first-recharge reward panel: Awake finds the child widgets, hides two sprites and a
 * label, wires the charge and award buttons, and attaches an item widget to each reward slot child
 * it finds. OnShow does nothing, so the slots and the weapon icon are filled only when ShowInfo is
 * called. ShowInfo keeps the configured recharge reward entries whose role matches the current
 * player, parses each one into an item sheet and a count for the slot with the same index, then
 * calls ShowWeapon to pick a weapon sprite for that role. OnRemove empties the slots and the icon.
 */
using UnityEngine;
using T3GameClient;
using BellaZo;
using System.Collections.Generic;
internal class ChargeFirstPanel : TempPanelBase
{
    /// <summary>
    /// Caps both the slot array and the number of reward entries ShowInfo shows, so at most four
    /// rewards appear however many entries match.
    /// </summary>
    private const int MAX_ITEM_COUNT = 4;
    private UIButton mGoChargeBtn;
    private UIButton mGoGetAwardBtn;
    private SimpleIcon mWeaponIcon;
    private UISlicedSprite mLabelTopSp;
    private UISlicedSprite mLabelBottomSp;
    private UILabel mWeaponLabel;
    /// <summary>
    /// An entry stays null when the prefab has no child named it{i}, so every use of a slot checks
    /// for null first.
    /// </summary>
    private UIGameItemEx2[] mSheetItems = new UIGameItemEx2[MAX_ITEM_COUNT];

    /// <summary>
    /// Nothing in this class makes the two sprites and the weapon label active again after this
    /// method hides them.
    /// </summary>
    private void Awake()
    {
        GameObject obj = gameObject;
        mLabelTopSp = ObjectCommon.GetChildUISlicedSprite(obj, "ss1");
        if (mLabelTopSp != null)
        {
            mLabelTopSp.gameObject.SetActive(false);
        }
        mLabelBottomSp = ObjectCommon.GetChildUISlicedSprite(obj, "ss2");
        if (mLabelBottomSp != null)
        {
            mLabelBottomSp.gameObject.SetActive(false);
        }
        mWeaponLabel = ObjectCommon.GetChildUILabel(obj, "l1");
        if (mWeaponLabel != null)
        {
            mWeaponLabel.gameObject.SetActive(false);
        }
        mGoChargeBtn = ObjectCommon.GetChildUIButton(obj, "b1");
        if (mGoChargeBtn != null)
        {
            EventDelegate.Add(mGoChargeBtn.onClick, OnChargeClick);
        }
        mGoGetAwardBtn = ObjectCommon.GetChildUIButton(obj, "b2");
        if (mGoGetAwardBtn != null)
        {
            EventDelegate.Add(mGoGetAwardBtn.onClick, OnGetAwardClick);
        }
        // Builds the names it0 through it3 and adds a new UIGameItemEx2 to each child that exists;
        // each slot reports clicks to OnItemClick with itself as the argument.
        for (int i = 0; i < MAX_ITEM_COUNT; ++i)
        {
            GameObject childobj = ObjectCommon.GetChild(obj, string.Format("it{0}", i), false);
            if (childobj != null)
            {
                mSheetItems[i] = childobj.AddComponent<UIGameItemEx2>();
                if (mSheetItems[i] != null)
                {
                    mSheetItems[i].SetOnClicked(OnItemClick);
                }
            }
        }
        mWeaponIcon = ObjectCommon.AddChildSimpleIcon(obj, "ss_wq");
    }
    /// <summary>
    /// Shows the item tooltip for whatever sheet the clicked slot holds; a slot with no sheet shows
    /// nothing.
    /// </summary>
    private void OnItemClick(UIGameItemEx2 obj)
    {
        if (obj == null)
        {
            return;
        }
        ItemSheet item = obj.GetSheet();
        if (item != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
        }
    }
    public override void OnShow(object showParam = null)
    {
    }
    /// <summary>
    /// Does nothing without a user entity, and the weapon icon is then left unchanged too.
    /// </summary>
    public void ShowInfo()
    {
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity != null)
        {
            List<string> mRewardsStrList = new List<string>();
            if (xyjClient.Setting != null && xyjClient.Setting.RechargeRewards != null)
            {
                for (int i = 0, Count = xyjClient.Setting.RechargeRewards.Count; i < Count; ++i)
                {
                    if (xyjClient.Setting.RechargeRewards[i] == null)
                    {
                        continue;
                    }
                    // Lowercases both sides, so the match ignores case: a configured role
                    // "tianmen" matches the role value TianMen.
                    if (xyjClient.Setting.RechargeRewards[i].Role.ToLower() == userEntity.mPlayerRole.ToString().ToLower())
                    {
                        mRewardsStrList.Add(xyjClient.Setting.RechargeRewards[i].RewardSheet);
                    }
                }
            }
            // Stops at the smaller of four and the match count; with two matches only slots 0 and
            // 1 are written, and slots 2 and 3 keep whatever they held before.
            for (int i = 0, Count = mRewardsStrList.Count; i < MAX_ITEM_COUNT && i < Count; ++i)
            {
                UIGameItemEx2 ui = mSheetItems[i];
                // Each entry is "sheetId:count": "1001:5" gives sheet id "1001" and count 5, while
                // "1001" alone gives count 0. A sheet id that SheetManager can't resolve leaves
                // that slot unchanged.
                string[] str = mRewardsStrList[i].Split(':');
                ItemSheet item = null;
                uint count = 0;
                if (str == null)
                {
                    continue;
                }
                if (str.Length >= 1)
                {
                    item = Singleton<SheetManager>.GetInstance().GetItemSheet(str[0]);
                }
                if (item == null)
                {
                    continue;
                }
                if (str.Length >= 2)
                {
                    // TryParse leaves count at 0 when the text is not a valid unsigned number,
                    // such as "-3" or "abc".
                    uint.TryParse(str[1], out count);
                }
                if (ui != null)
                {
                    ui.SetSheet(item, (int)count, false);
                }
            }
            ShowWeapon();
        }
    }
    /// <summary>
    /// Takes the icon strings from the reward icon info stored under "First" when it exists, and
    /// otherwise from the per-weapon sprite names in the client settings. Each branch uses the
    /// string for one of the four roles.
    /// </summary>
    private void ShowWeapon()
    {
        //显示武器
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        string atlas = string.Empty;
        string spriteName = string.Empty;
        int width = 0;
        int height = 0;
        if (mWeaponIcon != null)
        {
            // A non-null result here means the settings fallback in the else branch is never read.
            RewardIconInfo riinfo = Singleton<VipRewardManager>.GetInstance().GetRewardIconInfo("First");
            if (riinfo != null)
            {
                if (userEntity.mPlayerRole == Common.ERole.TianMen)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, riinfo.TianMenIconStr);
                }
                else if (userEntity.mPlayerRole == Common.ERole.MiaoYin)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, riinfo.MiaoYinIconStr);
                }
                else if (userEntity.mPlayerRole == Common.ERole.BaiCao)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, riinfo.BaiCaoIconStr);
                }
                else if (userEntity.mPlayerRole == Common.ERole.LingYun)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, riinfo.LingYunIconStr);
                }
            }
            else
            {
                if (userEntity.mPlayerRole == Common.ERole.TianMen)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, xyjClient.Setting.NameSpriteSword);
                }
                else if (userEntity.mPlayerRole == Common.ERole.MiaoYin)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, xyjClient.Setting.NameSpritePestle);
                }
                else if (userEntity.mPlayerRole == Common.ERole.BaiCao)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, xyjClient.Setting.NameSpriteStaff);
                }
                else if (userEntity.mPlayerRole == Common.ERole.LingYun)
                {
                    Singleton<VipRewardManager>.GetInstance().GetSpriteInfo(ref atlas, ref spriteName, ref width, ref height, xyjClient.Setting.NameSpriteBow);
                }   
            }
            // Runs even when no role branch matched; the icon then gets the initial values set
            // above, with width and height of 0.
            mWeaponIcon.SetIcon(atlas, spriteName, false);
            mWeaponIcon.SetAtlasSize(width, height);
        }
    }
    public override void OnClose()
    {
    }
    /// <summary>
    /// Calls Clear on each slot that exists and drops the icon reference, so the icon must not be
    /// used after the panel is removed.
    /// </summary>
    public override void OnRemove()
    {
        mGoChargeBtn = null;
        for (int i = 0; i < mSheetItems.Length; ++i)
        {
            if (mSheetItems[i] != null)
            {
                mSheetItems[i].Clear();
            }
        }
        if (mWeaponIcon != null)
        {
            mWeaponIcon.ClearIcon();
            mWeaponIcon = null;
        }
    }
    /// <summary>
    /// Starts the charge flow first, then closes the "top_up_panel" window through the rollback
    /// path.
    /// </summary>
    private void OnChargeClick()
    {
        if (Singleton<ChargeManager>.GetInstance() != null)
        {
            Singleton<ChargeManager>.GetInstance().Go2Charge();
            GameUIManager.instance.CloseWindowToRollback("top_up_panel");
        }
    }
    /// <summary>
    /// Opens the mail panel and leaves this panel open.
    /// </summary>
    private void OnGetAwardClick()
    {
        GameUIManager.instance.ShowWindow("mail_panel");
    }
}
