/*
 * Shows an item slot built from an item sheet definition: an icon, a quality frame, a count label,
 * and a click target. Init locates the child widgets by fixed names. The ResetItemInfo overloads
 * find the sheet by ID, by name, or take it directly, and all of them refresh the icon, quality
 * frame and count through ResetItemIcon. A click, or a request to show the tooltip, opens a gift
 * preview for gift items and an item tooltip for everything else. GetTooltip writes the requested
 * tooltip blocks, in list order, into one builder shared by all instances and returns the text.
 */
using System.Text;
using UnityEngine;
using T3GameClient;
using BellaZo;
using System.Collections.Generic;
using System;

public class UISheetItem : UIDragableIcon {

    protected ItemSheet mItemSheet;
    protected UILabel mCountLabel;

    private void Awake() {
        Init();
    }

	/// <summary>
	/// Public and run from Awake. A child that is not found leaves the matching inherited field or
	/// delegate unchanged instead of setting it to null.
	/// </summary>
	public void Init() {
        //set the drag lock
        SetDragLock(true);
        GameObject child = ObjectCommon.GetChild(gameObject, "ss3", false);
        if(null != child) {
            spirteIcon = child.GetComponent(typeof(UISlicedSprite)) as UISlicedSprite;
        }
        child = ObjectCommon.GetChild(gameObject, "ss4", false);
        if(null != child) {
            qualityIcon = child.GetComponent(typeof(UISlicedSprite)) as UISlicedSprite;
        }
        child = ObjectCommon.GetChild(gameObject, "b1", false);
        if (null != child) {
            SetClickDelegate(child);
        }
        mCountLabel = ObjectCommon.GetChildUILabel(gameObject, "l1");
    }

    /// <summary>
    /// Drops the sheet and label references before the base class does its own teardown.
    /// </summary>
    protected override void OnIconDestroy()
    {
        mItemSheet = null;
        mCountLabel = null;
        base.OnIconDestroy();
    }

    /// <summary>
    /// An ID with no matching sheet leaves mItemSheet null, and ResetItemIcon then clears the slot.
    /// The count is applied in every case.
    /// </summary>
    public void ResetItemInfo(uint sheetId, int count = 0) {
        mItemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheetId);
        ResetItemIcon(count);
    }

    public void ResetItemInfo(string name, int count = 0) {
        mItemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(name);
        ResetItemIcon(count);
    }

    public void ResetItemInfo(ItemSheet itemSheet, int count = 0) {
        mItemSheet = itemSheet;
        ResetItemIcon(count);
    }

    /// <summary>
    /// The quality frame always comes from the "icon_ui" atlas, with its sprite chosen by the
    /// sheet's ItemClass.
    /// </summary>
    private void ResetItemIcon(int count) {
        if (mItemSheet != null) {
            //Icon
            FlushItemIcon(mItemSheet.m_Atlas, mItemSheet.m_Icon, false);

            //Quality
            FlushQualityIcon("icon_ui", GetQualityIconName(mItemSheet.ItemClass), false);
        }
        else {
            ClearItem();
        }
        SetCount(count);
    }

    /// <summary>
    /// A count of zero or less leaves the label blank, so the default count of 0 shows no number,
    /// while 1 shows "1".
    /// </summary>
    public void SetCount(int count) {
        if (mCountLabel != null) {
            if (count <= 0) {
                mCountLabel.text = string.Empty;
            }
            else {
                mCountLabel.text = count.ToString();
            }
        }
    }

    /// <summary>
    /// Gift items open the gift preview and all other item types open the tooltip. Nothing happens
    /// once the sheet has been cleared.
    /// </summary>
    public override void OnSpring()
    {
        if (mItemSheet != null) 
        {
            if (mItemSheet.m_ItemType == Common.TItemType.Gift)
            {
            	Singleton<ItemShowManager>.GetInstance().SetItemInfo(mItemSheet, null, ItemShowManager.Confirm, ItemShowManager.Gift_Preview);  
            }
            else
            {
                Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(mItemSheet, ShowTipsType.STT_ItemSheet);                
            }
        }
    }

    /// <summary>
    /// Only the show event acts; a hide event does nothing here.
    /// </summary>
    public void OnItemGameUITooltip(bool show) 
    {
        if (show && null != mItemSheet) 
        {
            if (mItemSheet.m_ItemType == Common.TItemType.Gift)
            {
            	Singleton<ItemShowManager>.GetInstance().SetItemInfo(mItemSheet, null, ItemShowManager.Confirm, ItemShowManager.Gift_Preview);
            }
            else
            {
                Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(mItemSheet, ShowTipsType.STT_ItemSheet);                
            }
        }
    }

    /// <summary>
    /// Static, so every instance shares this builder. Each GetTooltip call clears it before
    /// writing, and the text is copied out by ToString at the end.
    /// </summary>
    private static System.Text.StringBuilderEx mSB = new System.Text.StringBuilderEx();
    public string GetTooltip(List<GameItemEx.ItemToolTipBlock> blockList) {
        if (mItemSheet == null) {
            return string.Empty;
        }
        mSB.Length = 0;
        GameItemEx.ItemToolTipBlock block = GameItemEx.ItemToolTipBlock.NB_ItemToolTopBlock;
        // A block that appears twice in the list is written twice. BattleScore and AdditionalProp
        // add nothing, and StaticProp also adds nothing because its helper always returns false.
        for (int i = 0; i < blockList.Count; ++i) {
            block = blockList[i];
            switch (block) {
                case GameItemEx.ItemToolTipBlock.Name:
                    mSB.AppendFormat(GameItemEx.tpStyleStrName, mItemSheet.itemClassValue, mItemSheet.m_Name);
                    mSB.Append("\n");
                    break;
                case GameItemEx.ItemToolTipBlock.Icon: {
                        // The sprite is registered once in UIResourceManager's map under a key
                        // built from the atlas and icon, so that the icon style string can refer
                        // to it by that key. For example, atlas 3 with icon 12 gives "Item_3_12".
                        string iconPath = string.Format("Item_{0}_{1}", mItemSheet.m_Atlas, mItemSheet.m_Icon);
                        if (!UIResourceManager.instance.mSpriteMap.ContainsKey(iconPath)) {
                            List<UIResourceManager.SpriteSet> spriteList = new List<UIResourceManager.SpriteSet>();
                            UIResourceManager.SpriteSet spriteSet = new UIResourceManager.SpriteSet(mItemSheet.m_Atlas, mItemSheet.m_Icon);
                            spriteList.Add(spriteSet);
                            UIResourceManager.instance.mSpriteMap.Add(iconPath, spriteList);
                        }
                        mSB.AppendFormat(GameItemEx.tpStyleStrIcon, iconPath);
                    }
                    break;
                case GameItemEx.ItemToolTipBlock.Type:
                    // When the sheet has no display type, the localized name of the item-type enum
                    // value is used instead.
                    if (string.IsNullOrEmpty(mItemSheet.GetItemShowType())) {          
						mSB.AppendFormat(GameItemEx.tpStyleStrType,   
						                 GameItemEx.tpItemDefaultStyleName,   
						                 GalsaTix.StringManagerParser.instance().GetStaticStringVal( mItemSheet.m_ItemType.ToString()));
                        
                        mSB.Append("\n");
                    } else {
						mSB.AppendFormat(GameItemEx.tpStyleStrType,   
						                 GameItemEx.tpItemDefaultStyleName,   
						                 mItemSheet.GetItemShowType());
                        
                        mSB.Append("\n");
                    }
                    break;
                case GameItemEx.ItemToolTipBlock.MinLvReq:
                    // A newline follows a block only when its helper returns true, so skipped
                    // blocks leave no blank line.
                    if (AppendUserMinLevelToolTip(ref mSB)) {
                        mSB.Append("\n");
                    }
                    break;
                case GameItemEx.ItemToolTipBlock.RoleReq:
                    if (AppendRoleRequireToolTip(ref mSB)) {
                        mSB.Append("\n");
                    }
                    break;
                case GameItemEx.ItemToolTipBlock.BattleScore:
                    break;
                case GameItemEx.ItemToolTipBlock.StaticProp:
                    if (AppendStaticPreopertyToolTip(ref mSB)) {
                        mSB.Append("\n\n");
                    }
                    break;
                case GameItemEx.ItemToolTipBlock.AdditionalProp:
                    break;
                case GameItemEx.ItemToolTipBlock.Des:
                    if (AppendDescriptionToolTip(ref mSB)) {
                        mSB.Append("\n");
                    }
                    break;
                case GameItemEx.ItemToolTipBlock.BkgDes:
                    if (AppendBKGDescriptionToolTip(ref mSB)) {
                        mSB.Append("\n");
                    }
                    break;
                default:
                    break;
            }
        }
        return mSB.ToString();
    }

    /// <summary>
    /// The level is drawn in the default style when the user meets it and in red when not. For
    /// example, a user at level 20 with a requirement of 25 sees red. Without a user entity nothing
    /// is written.
    /// </summary>
    private bool AppendUserMinLevelToolTip(ref System.Text.StringBuilderEx strBuilder) {
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();

        if (userEntity == null) return false;
        int userLevel = userEntity.GetLevelValue();

        string stylename;
        if (userLevel >= mItemSheet.userMinLevel) {
            stylename = GameItemEx.tpItemDefaultStyleName;
        } else {
            stylename = GameItemEx.tpCSSRed;
        }
		
		strBuilder.AppendFormat(GameItemEx.tpStyleStrNeedLevel, 
		                        stylename, 
		                        GalsaTix.StringManagerParser.instance().GetStaticStringVal("ReqLv"),
		                        mItemSheet.userMinLevel);

        return true;
    }

    /// <summary>
    /// The roles are drawn in the default style when the player's role is in the list and in red
    /// otherwise. Only lists of one or two roles produce text. A null list, an empty list, or one
    /// with three or more roles writes nothing and returns false.
    /// </summary>
    private bool AppendRoleRequireToolTip(ref System.Text.StringBuilderEx builder) {
        if (mItemSheet != null) {
            List<Common.ERole> rolList = mItemSheet.GetRolReqList();
            if (rolList == null)
                return false;

            bool bIsHitRole = false;
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null && rolList.Contains(userEntity.mPlayerRole)) {
                bIsHitRole = true;
            }

            if (rolList.Count == 0) {
                return false;
            } else if (rolList.Count == 1) {
                builder.AppendFormat(GameItemEx.tpStyleStrNeedRole1,
                                     bIsHitRole ? GameItemEx.tpItemDefaultStyleName : GameItemEx.tpCSSRed,
                                     GalsaTix.StringManagerParser.instance().GetStaticStringVal("RolReq"),
                                     GalsaTix.StringManagerParser.instance().GetStaticStringVal(rolList[0].ToString()));

                return true;
            } else if (rolList.Count == 2) {
                builder.AppendFormat(GameItemEx.tpStyleStrNeedRole2,
                                     bIsHitRole ? GameItemEx.tpItemDefaultStyleName : GameItemEx.tpCSSRed,
                                     GalsaTix.StringManagerParser.instance().GetStaticStringVal("RolReq"),
                                     GalsaTix.StringManagerParser.instance().GetStaticStringVal(rolList[0].ToString()),
                                     GalsaTix.StringManagerParser.instance().GetStaticStringVal(rolList[1].ToString()));
                return true;
            } else if (rolList.Count == 3) {
                return false;
            }

            return false;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Always returns false without writing anything.
    /// </summary>
    private bool AppendStaticPreopertyToolTip(ref System.Text.StringBuilderEx builder) {

        return false;


    }

    /// <summary>
    /// Nothing is written when the description is null or empty.
    /// </summary>
    private bool AppendDescriptionToolTip(ref System.Text.StringBuilderEx strBuilder) {
        if (mItemSheet != null && !string.IsNullOrEmpty(mItemSheet.itemDescription)) {
            strBuilder.AppendFormat(GameItemEx.tpStyleStrDes, mItemSheet.itemDescription);
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// The check is made on the background description, which is also the text written. A
    /// sheet without background text writes nothing and returns false.
    /// </summary>
    private bool AppendBKGDescriptionToolTip(ref System.Text.StringBuilderEx strBuilder) {
        if (mItemSheet != null && !string.IsNullOrEmpty(mItemSheet.GetItemBackGroundDescription())) {
            strBuilder.AppendFormat(GameItemEx.tpStyleStrDes, mItemSheet.GetItemBackGroundDescription());
            return true;
        }
        
        return false;
    }
	/// <summary>
	/// Clears only the sheet reference. The icon and count label stay as they are, while clicks do
	/// nothing and GetTooltip returns an empty string until the item info is reset.
	/// </summary>
	public void ClearSheet(){
		mItemSheet = null;
	}
}
