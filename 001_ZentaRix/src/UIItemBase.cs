/*
 * Item slot icon: it reads the atlas and icon names from a GameItemSlot's sheet and passes them to
 * the UIIconBase flush path. It adds the quality frame from the "icon_ui" atlas and shows a red
 * cover when the user entity does not meet the item's level or role requirement. A nested
 * singleton holds the ordered tooltip block lists for the main, right-side and bag tooltips.
 */
using UnityEngine; 
using System.Collections.Generic;
using BellaZo;

public class UIItemBase : UIDragableIcon
{
	#region 静态的内容
	/// <summary>
	/// Each list fixes which tooltip blocks appear and in what order. The getters return the lists
	/// themselves, so a caller that changes one affects every later user of the singleton.
	/// </summary>
	public class ItemToolTipCSS : T3GameClient.Singleton<ItemToolTipCSS>
	{
		private List<GameItemEx.ItemToolTipBlock> MainTPCSS = new List<GameItemEx.ItemToolTipBlock>();
		private List<GameItemEx.ItemToolTipBlock> RightTPCSS = new List<GameItemEx.ItemToolTipBlock>();
		private List<GameItemEx.ItemToolTipBlock> BagTPCSS = new List<GameItemEx.ItemToolTipBlock>();

		public ItemToolTipCSS ()
		{
			MainTPCSS.Clear();
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.Name);
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.Bind);
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.Icon);
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.BattleScore);
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.StaticProp);
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.AdditionalProp);
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.Des);
			MainTPCSS.Add(GameItemEx.ItemToolTipBlock.BkgDes);
			
			RightTPCSS.Clear();
			RightTPCSS.Add(GameItemEx.ItemToolTipBlock.Type);
			RightTPCSS.Add(GameItemEx.ItemToolTipBlock.MinLvReq);
			RightTPCSS.Add(GameItemEx.ItemToolTipBlock.RoleReq);
			
			BagTPCSS.Clear();
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.Name);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.Bind);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.BattleScore);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.Type);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.RuneExp);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.MinLvReq);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.RoleReq);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.StaticProp);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.AdditionalProp);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.RuneProp);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.Expiration);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.Des);
			BagTPCSS.Add(GameItemEx.ItemToolTipBlock.SellPrice);
		}

		public List<GameItemEx.ItemToolTipBlock> GetMainTPCSS()
		{
			return MainTPCSS;
		}

		public List<GameItemEx.ItemToolTipBlock> GetRightTPCSS()
		{
			return RightTPCSS;
		}

		public List<GameItemEx.ItemToolTipBlock> GetBagTPCSS()
		{
			return BagTPCSS;
		}
	}

	public delegate void VoidItemChangedHandle();
	#endregion

	public UIWidget background;
	public UILabel labelCount = null;
	public UILabel labelQhLevel = null;
	public UILabel labelEqLevel = null;
	public UILabel labelItemLevel = null;

	protected GameItemSlot mItem = null;
	
	protected bool mSelect = false;
	
	protected uint mImmuneLockList = 0;

	public bool Select
	{
		get {return mSelect; }
	}
	
	public GameObject spriteRedCover;

	void Awake()
	{
		mItem = null;
	}

	protected override void OnIconDestroy()
	{  
		background = null;
		labelCount = null;
		labelQhLevel = null;
		labelEqLevel = null;

		mItem = null;

		mImmuneLockList = 0;

		spriteRedCover = null;

		// The base call runs last; it releases the icon atlases and resets the shared icon state.
		base.OnIconDestroy();
	}

	public void ForceFlushItem()
	{
		UpdateIcon();
	}

	protected virtual void FlushLockState()
	{
	}

	protected override void UpdateIcon()
	{
		// No item or no sheet clears the icon and hides the red cover, so an emptied slot keeps
		// nothing of the previous item.
		if (mItem == null || mItem.GetSheet() == null)
		{
			ClearResource();
			FlushLockState();
			ObjectCommon.SetObjActive(spriteRedCover, false);
			return;
		}
		
		BellaZo.ItemSheet itemSheet = mItem.GetSheet();
		
		atlasName = itemSheet.m_Atlas;
		iconName = itemSheet.m_Icon;
		
		// FlushIcon uses the names just copied from the sheet. The quality frame is refreshed
		// separately through FlushQualityIcon.
		FlushIcon ();
		
		FlushLockState ();

		FlushQualityIcon("icon_ui", GetQualityIconName(itemSheet.ItemClass), false);
		
		//设置角色职业判断
		T3GameClient.UserEntity user = T3GameClient.EntityManager.GetInstance().GetEntity(0) as T3GameClient.UserEntity;
		
		List<Common.ERole> limitList = itemSheet.GetRolReqList();
		
        // The cover is shown when the level is below userMinLevel, or when a role list exists and
        // lacks the player's role; a null list means no role limit. If entity 0 is not a
        // UserEntity, the cover stays hidden.
        if (user != null && (user.GetLevelValue() < itemSheet.userMinLevel || (limitList != null && !limitList.Contains(user.mPlayerRole))))
			ObjectCommon.SetObjActive(spriteRedCover, true);
		else	
			ObjectCommon.SetObjActive(spriteRedCover, false);
	}
}
