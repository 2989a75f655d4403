using UnityEngine;
using System.Collections.Generic;
using BellaZo;
using Common;
using INVENTORY;
using T3GameClient;
using ZentaRix;

/// <summary>
/// The item cell most windows use: shows one item sheet, inventory slot, pet, skill, magic weapon,
/// mount or state hint as an icon with its quality frame and a count, with lock, mask, check,
/// "new" and tag markers, and reports clicks to the window. The cell finds its parts by child name
/// (as UIItemGrid does): "ss3" icon, "ss4" quality frame, "l2" count, and the marker objects
/// "lock", "mask", "check", "new", "tag" and "type".
/// </summary>
public class UIGameItemEx2 : MonoBehaviour
{
    public delegate void HandleItemClicked(UIGameItemEx2 currentSelect);
    public delegate void HandleItemChecked(UIGameItemEx2 currentSelect, bool bChecked);

    private const string QualityAtlas = "icon_ui";

    private SimpleIcon mIcon;
    private SimpleIcon mQualityIcon;
    private UILabel mCountLabel;
    private GameObject mLockObj;
    private GameObject mMaskObj;
    private GameObject mCheckObj;
    private GameObject mNewObj;
    private GameObject mTagObj;
    private GameObject mTypeObj;
    private bool mInited = false;

    private HandleItemClicked mOnClicked;
    private HandleItemChecked mOnChecked;
    private HandleItemClicked mOnNewChange;

    private ItemSheet mSheet;
    private TInvLocation mInfo;
    private PBMsgItem mMsgItem;
    private BattleModule.SkillCfgData mSkillData;
    private int mUIIndex = -1;
    private int mCount;
    private int mNeedCount;
    private bool mShowNew;
    private bool mChecked;
    private bool mButtonEnabled = true;

    public int GetUIIndex
    {
        get { return mUIIndex; }
    }

    void Awake()
    {
        Init();
    }

    void OnDestroy()
    {
        mOnClicked = null;
        mOnChecked = null;
        mOnNewChange = null;
        mSheet = null;
        mInfo = null;
        mMsgItem = null;
        mSkillData = null;
    }

    private void Init()
    {
        if (mInited)
        {
            return;
        }
        mInited = true;
        mIcon = ObjectCommon.AddChildComponent<SimpleIcon>(gameObject, "ss3");
        mQualityIcon = ObjectCommon.AddChildComponent<SimpleIcon>(gameObject, "ss4");
        mCountLabel = ObjectCommon.GetChildComponent<UILabel>(gameObject, "l2");
        mLockObj = ObjectCommon.GetChild(gameObject, "lock", false);
        mMaskObj = ObjectCommon.GetChild(gameObject, "mask", false);
        mCheckObj = ObjectCommon.GetChild(gameObject, "check", false);
        mNewObj = ObjectCommon.GetChild(gameObject, "new", false);
        mTagObj = ObjectCommon.GetChild(gameObject, "tag", false);
        mTypeObj = ObjectCommon.GetChild(gameObject, "type", false);
    }

    /// <summary>
    /// NGUI click on the cell. A checkable cell flips its check first and reports the new state.
    /// </summary>
    void OnClick()
    {
        if (!mButtonEnabled)
        {
            return;
        }
        if (mOnChecked != null)
        {
            SetCheck(!mChecked);
            mOnChecked(this, mChecked);
        }
        if (mShowNew && mOnNewChange != null)
        {
            mShowNew = false;
            ObjectCommon.SetObjActive(mNewObj, false);
            mOnNewChange(this);
        }
        if (mOnClicked != null)
        {
            mOnClicked(this);
        }
    }

    public void SetOnClicked(HandleItemClicked handle)
    {
        mOnClicked = handle;
    }

    public void SetOnChecked(HandleItemChecked handle)
    {
        mOnChecked = handle;
    }

    /// <summary>
    /// Told when a click takes the "new" marker off the cell.
    /// </summary>
    public void SetOnNewChange(HandleItemClicked handle)
    {
        mOnNewChange = handle;
    }

    public void SetUIIndex(int index)
    {
        mUIIndex = index;
    }

    /// <summary>
    /// Empties the cell: no data, no icon, no count and no markers.
    /// </summary>
    public void Clear()
    {
        Init();
        mSheet = null;
        mInfo = null;
        mMsgItem = null;
        mSkillData = null;
        mCount = 0;
        mNeedCount = 0;
        mShowNew = false;
        mChecked = false;
        if (mIcon != null)
        {
            mIcon.ClearIcon();
        }
        if (mQualityIcon != null)
        {
            mQualityIcon.ClearIcon();
        }
        SetCountText(string.Empty);
        ObjectCommon.SetObjActive(mLockObj, false);
        ObjectCommon.SetObjActive(mMaskObj, false);
        ObjectCommon.SetObjActive(mCheckObj, false);
        ObjectCommon.SetObjActive(mNewObj, false);
        ObjectCommon.SetObjActive(mTagObj, false);
        ObjectCommon.SetObjActive(mTypeObj, false);
        SetGrey(false);
    }

    /// <summary>
    /// Shows the stored item again.
    /// </summary>
    public void Flush()
    {
        if (mInfo != null)
        {
            SetInfo(mInfo, -1, mNeedCount);
        }
        else if (mSheet != null)
        {
            SetSheet(mSheet, mCount, mNeedCount, mShowNew);
        }
    }

    public ItemSheet GetSheet()
    {
        return mSheet;
    }

    public TInvLocation GetInfo()
    {
        return mInfo;
    }

    public PBMsgItem GetPBMsgItem()
    {
        return mMsgItem;
    }

    public BattleModule.SkillCfgData GetSkillData()
    {
        return mSkillData;
    }

    public void SetSheet(ItemSheet sheet)
    {
        SetSheet(sheet, 0, 0, false);
    }

    public void SetSheet(ItemSheet sheet, bool show_new)
    {
        SetSheet(sheet, 0, 0, show_new);
    }

    public void SetSheet(ItemSheet sheet, int num, bool show_new = false)
    {
        SetSheet(sheet, num, 0, show_new);
    }

    /// <summary>
    /// Shows an item sheet with a count. With needNum above 0 the count reads "num/needNum", red
    /// while num falls short; otherwise a count above 1 is shown. A null sheet empties the cell.
    /// </summary>
    public void SetSheet(ItemSheet sheet, int num, int needNum, bool show_new = false)
    {
        Clear();
        if (sheet == null)
        {
            return;
        }
        mSheet = sheet;
        mCount = num;
        mNeedCount = needNum;
        mShowNew = show_new;
        SetIcon(sheet.m_Atlas, sheet.m_Icon);
        SetQuality(sheet.GetItemQualitySprite());
        ShowCount();
        ObjectCommon.SetObjActive(mNewObj, show_new);
    }

    /// <summary>
    /// Shows the sheet with the number of it the player holds in the bag.
    /// </summary>
    public void SetSheetNum(ItemSheet sheet)
    {
        int heldCount = 0;
        if (sheet != null)
        {
            heldCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(sheet);
        }
        SetSheet(sheet, heldCount, 0, false);
    }

    /// <summary>
    /// Updates the count without changing the item.
    /// </summary>
    public void FlushQuantity(int num)
    {
        mCount = num;
        ShowCount();
    }

    public void SetInfo(TInventory invType, int slot)
    {
        SetInfo(new TInvLocation(invType, slot));
    }

    /// <summary>
    /// Shows the item at an inventory location. num below 0 shows the slot's own quantity;
    /// needNum as in SetSheet. A null or empty location empties the cell.
    /// </summary>
    public void SetInfo(TInvLocation loc, int num = -1, int needNum = 0)
    {
        GameItemSlot itemSlot = null;
        if (loc != null)
        {
            itemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(loc);
        }
        if (itemSlot == null || itemSlot.GetSheet() == null)
        {
            Clear();
            mInfo = loc;
            return;
        }
        SetSheet(itemSlot.GetSheet(), num < 0 ? itemSlot.GetQuantity() : num, needNum, false);
        mInfo = loc;
    }

    /// <summary>
    /// Shows the item a server item message describes, such as another player's equipment.
    /// </summary>
    public void SetMsgItem(PBMsgItem msgItem)
    {
        if (msgItem == null || msgItem.slot_info == null)
        {
            Clear();
            return;
        }
        ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(msgItem.slot_info.sheet_id);
        SetSheet(sheet, msgItem.slot_info.quantity, 0, false);
        mMsgItem = msgItem;
    }

    public void SetPet(PetSheet petSheet)
    {
        SetPet(petSheet, false, 0, false);
    }

    public void SetPet(PetSheet petSheet, bool isLock)
    {
        SetPet(petSheet, isLock, 0, false);
    }

    /// <summary>
    /// Shows a pet's head with a count (shown above 1), locked or masked as asked.
    /// </summary>
    public void SetPet(PetSheet petSheet, bool isLock, int num, bool isMask)
    {
        Clear();
        if (petSheet == null)
        {
            return;
        }
        SetIcon(petSheet.mHalfAtals, petSheet.mHalfIcon);
        mCount = num;
        ShowCount();
        SetLock(isLock);
        SetMask(isMask);
    }

    public void SetPetNum(PetSheet petSheet, int num)
    {
        SetPet(petSheet, false, num, false);
    }

    /// <summary>
    /// Shows a skill's icon; the skill type marks a special skill (see SetSkillType).
    /// </summary>
    public void SetSkill(BattleModule.SkillCfgData skillData, EPetSkillType skillType)
    {
        Clear();
        if (skillData == null)
        {
            return;
        }
        mSkillData = skillData;
        BattleModule.SkillUIInfoData info = skillData.m_UIInfoData;
        if (info != null)
        {
            SetIcon(info.m_sAtlas, info.m_sIcon);
        }
        SetSkillType(skillType == EPetSkillType.e_PetSkill_Sp);
    }

    public void SetSkillType()
    {
        SetSkillType(false);
    }

    /// <summary>
    /// Shows or hides the special-skill marker.
    /// </summary>
    public void SetSkillType(bool isSpecial)
    {
        Init();
        ObjectCommon.SetObjActive(mTypeObj, isSpecial);
    }

    public void SetSkillUIInfo(BattleModule.SkillUIInfoData info, bool isLock)
    {
        Clear();
        if (info == null)
        {
            return;
        }
        SetIcon(info.m_sAtlas, info.m_sIcon);
        SetLock(isLock);
    }

    public void SetMagicWeapon(MagicWeaponSheet sheet)
    {
        SetMagicWeapon(sheet, 0, false);
    }

    /// <summary>
    /// Shows a magic weapon with its quality frame and level (shown above 0); an equipped one
    /// carries the check marker.
    /// </summary>
    public void SetMagicWeapon(MagicWeaponSheet sheet, int level, bool isEquiped)
    {
        Clear();
        if (sheet == null)
        {
            return;
        }
        SetIcon(sheet.GetAtlas(), sheet.GetSprite());
        SetQuality(UIIconBase.GetQualitySpriteName(sheet.GetClass()));
        SetCountText(level > 0 ? level.ToString() : string.Empty);
        SetCheckSprite(isEquiped);
    }

    public void SetMountInfo(MountUnit mount)
    {
        Clear();
        if (mount == null || mount.m_Sheet == null)
        {
            return;
        }
        DfnMountShow show = null;
        if (mount.m_Sheet.GetMountShowDfn(mount.m_ShowIndex, ref show))
        {
            SetMountFashionInfo(show);
        }
    }

    public void SetMountFashionInfo(DfnMountShow show)
    {
        Clear();
        if (show == null)
        {
            return;
        }
        SetIcon(show.IconAtlas, show.Icon);
    }

    public void SetStateTip(StateTipManager.StateElement element)
    {
        Clear();
        if (element == null)
        {
            return;
        }
        SetIcon(element.mAtlas, element.mIcon);
    }

    /// <summary>
    /// The empty gem slot shows the tag of its slot type: the "tag" marker for a real slot.
    /// </summary>
    public void SetDefultWeaponTag(TGemSlotType gemSlotType)
    {
        Init();
        ObjectCommon.SetObjActive(mTagObj, gemSlotType != TGemSlotType.GemSlotNum);
    }

    public void SetLock(bool isLock)
    {
        Init();
        ObjectCommon.SetObjActive(mLockObj, isLock);
    }

    public void SetMask(bool isMask)
    {
        Init();
        ObjectCommon.SetObjActive(mMaskObj, isMask);
    }

    public void SetCheck(bool isCheck)
    {
        mChecked = isCheck;
        SetCheckSprite(isCheck);
    }

    public void SetCheckSprite(bool show)
    {
        Init();
        ObjectCommon.SetObjActive(mCheckObj, show);
    }

    /// <summary>
    /// Enables or disables clicks on the cell.
    /// </summary>
    public void SetButtonState(bool enable)
    {
        mButtonEnabled = enable;
    }

    /// <summary>
    /// Greys the icon out (or back).
    /// </summary>
    public void SetGrey(bool grey)
    {
        Init();
        if (mIcon != null && mIcon.mSprite != null)
        {
            mIcon.mSprite.color = grey ? Color.gray : Color.white;
        }
    }

    public void SetHui(bool hui)
    {
        SetGrey(hui);
    }

    private void SetIcon(string atlas, string sprite)
    {
        if (mIcon != null && !string.IsNullOrEmpty(atlas) && !string.IsNullOrEmpty(sprite))
        {
            mIcon.SetIcon(atlas, sprite, false);
        }
    }

    private void SetQuality(string sprite)
    {
        if (mQualityIcon != null && !string.IsNullOrEmpty(sprite))
        {
            mQualityIcon.SetIcon(QualityAtlas, sprite, false);
        }
    }

    private void ShowCount()
    {
        if (mNeedCount > 0)
        {
            string text = mCount + "/" + mNeedCount;
            SetCountText(mCount < mNeedCount ? "[ff0000]" + text + "[-]" : text);
        }
        else
        {
            SetCountText(mCount > 1 ? mCount.ToString() : string.Empty);
        }
    }

    private void SetCountText(string text)
    {
        if (mCountLabel != null)
        {
            mCountLabel.text = text;
        }
    }
}
