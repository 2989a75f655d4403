/*
 * Listens for client game events and decides when to open equip_suggestion_panel, setting
 * m_ShowType just before each open because the window argument differs by kind. For item-add,
 * level-up, enter-city and battle-score events it collects bag locations whose items the user can
 * equip and that beat what sits in a matching equip location. For item-add only, it falls back to
 * gift packages when no equipment qualifies. It then prunes the candidates with GetBestList, which
 * compares each entry with the first earlier entry of the same item type and removes the loser.
 * Init must run once to register the handlers; pet and FaBao events bypass the equipment logic.
 */
using System.Collections.Generic;

using ZentaRix;

using INVENTORY;

using BellaZo;

using T3GameClient;

using Common;



class EquipSuggestionManager : Singleton<EquipSuggestionManager>
{
	/// <summary>
	/// Set at the end of Init so a repeated Init call returns early instead of registering every
	/// handler a second time.
	/// </summary>
	bool                          mInited      = false;
	/// <summary>
	/// Each handler writes this immediately before ShowWindow. EST_Equip goes with a
	/// List&lt;TInvLocation&gt; argument, EST_Pet with a PBPetInfo, and EST_FaBao with null.
	/// </summary>
	public EquipSuggestionType m_ShowType = EquipSuggestionType.EST_None;

	/// <summary>
	/// 构造函数
	/// </summary>
	public EquipSuggestionManager()
	{

	}

	/// <summary>
	/// 初始化设备建议管理类
	/// </summary>
	/// <returns>void</returns>
	public void Init()
	{
		if (mInited)
		{
			return;
		}
		// Level-up and entering the city both route to OnSelectSuitItem, which rescans the whole
		// bag rather than just newly added items.
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd,new ClientEventManager.VoidDelegate(OnItemAdd));
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOnLevelUp, new ClientEventManager.VoidDelegate(OnSelectSuitItem));
		//注册从载入中世界返回到城市的消息
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEnterToCity,         new ClientEventManager.VoidDelegate(OnSelectSuitItem));
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemBatScoreChanged, new ClientEventManager.VoidDelegate(OnItemBatScoreChange));
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGetNewPet,         new ClientEventManager.VoidDelegate(OnNewPetAdd));
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGetNewFaBao,       new ClientEventManager.VoidDelegate(OnNewPetFaBao));
		mInited = true;
	}

	/// <summary>
	/// 清理数据
	/// </summary>
	/// <returns>void</returns>
	public void Clear()
	{
	}

	/// <summary>
	/// 判断表格适合当前职业和性别
	/// </summary>
	/// <param name="equipItemSheet"></param>
	/// <returns>bool</returns>
	private bool UserCanEquip(ItemSheet equipItemSheet)
	{
		// Every failed check returns false. The level test passes when the user level is at least
		// userMinLevel, so level 30 against a minimum of 30 passes and 29 fails.
		int nUserLevel = 0;
		if (null == equipItemSheet)
		{
			return false;
		}
		// 判断道具类型是否合法
		if (!ItemTypeSupport.IsEquipment(equipItemSheet.m_ItemType))
		{
			return false;
		}
		UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
		if (null == user)
		{
			return false;
		}
		// 判断角色等级是否满足需求
		nUserLevel = user.GetLevelValue();
		if (nUserLevel < equipItemSheet.userMinLevel)
		{
			return false;
		}
		// 判断角色性别，职业
		if (!equipItemSheet.IsRoleFix(user.mPlayerRole))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 判断新添加物品是否属于提示的范围
	/// </summary>
	/// <param name="newAddSlot"></param>
	/// <returns>bool</returns>
	public bool JudgeIsBetter(INVENTORY.TInvLocation newAddSlot)
	{
		if (null == newAddSlot)
		{
			return false;
		}
		// Items already in the equipment inventory are never suggested.
		if (newAddSlot.InvType == TInventory.enEquipment)
		{
			return false;
		}
		GameItemSlot newItem = PlayerInvManager.Instance.GetItem(newAddSlot);
		if (null == newItem)
		{
			return false;
		}
		ItemSheet newItemSheet = newItem.GetSheet();
		if (null == newItemSheet)
		{
			return false;
		}
		if (!UserCanEquip(newItemSheet))
		{
			return false;
		}
		// 获取目标背包类中可以装备的位置
		List<TInvLocation> eqList = newItemSheet.GetEquipLocation();
		// An equipable item that reports no equip locations counts as better, so it is suggested
		// outright.
		if (null == eqList || 0 == eqList.Count)
		{
			return true;
		}
		// Returns true at the first location that is empty or whose item has no sheet. Locations
		// holding a different item type are skipped. If no location qualifies, the result is
		// false.
		for (int i = 0; i < eqList.Count; i++)
		{
			GameItemSlot equipedSlot = PlayerInvManager.Instance.GetItem(eqList[i]);
			if (null == equipedSlot || equipedSlot.Empty())
			{
				return true;
			}
			// This reads newItem's sheet, so the type and class checks below compare the new item
			// against the equipped item's sheet.
			ItemSheet equipedItemSheet = newItem.GetSheet();
			if (null == equipedItemSheet)
			{
				return false;
			}
			ItemSheet sheet = equipedSlot.GetSheet();
			if (null == sheet)
			{
				return true;
			}
			// 判断装备位置是否相同
			if (equipedItemSheet.m_ItemType != sheet.m_ItemType)
			{
				continue;
			}
			// Both conditions must hold: class at least equal and battle score strictly higher.
			// Example: class 3 with score 500 against equipped class 3 with score 480 gives true;
			// class 2 against class 3 fails whatever the scores.
			if ((equipedItemSheet.itemClassValue >= sheet.itemClassValue) && (newItem.GetBattleScore() > equipedSlot.GetBattleScore()))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 判断是否为物品礼包或可选择礼包，因为不是装备
	/// </summary>
	/// <param name="sheet"></param>
	/// <returns></returns>
	public bool IsItemSheetGift(ItemSheet sheet)
	{
		if (null == sheet)
		{
			return false;
		}
		if (sheet.m_ItemType == TItemType.Gift || sheet.m_ItemType == TItemType.SelectableGift)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 获取礼包入口
	/// </summary>
	/// <param name="pbMsg"></param>
	/// <returns></returns>
	private List<TInvLocation> GetGiftEquipList(PBMsgItemAddInform pbMsg)
	{
		if (null == pbMsg)
		{
			return null;
		}
		List<PBMsgInvSlot> invList   = pbMsg.item_list;
		List<TInvLocation> eqLocList = new List<TInvLocation>();
		TInventory         iType     = (TInventory)pbMsg.inv_type;
		GameItemSlot       gameSlot  = null;
		// A null message or null item_list gives null, while a message with no matching slots
		// gives an empty list; OnItemAdd treats both as empty.
		if (null == invList)
		{
			return null;
		}
		for (int i = invList.Count, j = 0; j < i; j++)
		{
			PBMsgInvSlot invSlot = invList[j];
			if (null == invSlot)
			{
				continue;
			}
			TInvLocation eqLoc = new TInvLocation(iType, invSlot.slot);
			gameSlot = PlayerInvManager.Instance.GetItem(eqLoc);
			if (null == gameSlot)
			{
				continue;
			}
			if (gameSlot.IsExpired())
			{
				continue;
			}
			// iType is the same for every entry, so a message for any inventory other than the bag
			// always yields an empty list.
			if (iType != TInventory.enBag)
			{
				continue;
			}
			if (IsItemSheetGift(gameSlot.GetSheet()))
			{
				eqLocList.Add(eqLoc);
			}
		}
		return eqLocList;
	}
	/// <summary>
	/// 获取推荐装备入口
	/// </summary>
	/// <param name="pbMsg">服务器传来的信息</param>
	/// <returns>List<TInvLocation>推荐装备列表</returns>
	private List<TInvLocation> GetBetterEquipList(PBMsgItemAddInform pbMsg)
	{
		if (null == pbMsg)
		{
			return null;
		}
		List<PBMsgInvSlot> invList   = pbMsg.item_list;
		List<TInvLocation> eqLocList = new List<TInvLocation>();
		TInventory         iType     = (TInventory)pbMsg.inv_type;
		GameItemSlot       gameSlot  = null;
		if (null == invList)
		{
			return null;
		}
		for (int i = invList.Count, j = 0; j < i; j++)
		{
			PBMsgInvSlot invSlot = invList[j];
			if (null == invSlot)
			{
				continue;
			}
			TInvLocation eqLoc = new TInvLocation(iType, invSlot.slot);
			gameSlot = PlayerInvManager.Instance.GetItem(eqLoc);
			if (null == gameSlot)
			{
				continue;
			}
			if (gameSlot.IsExpired())
			{
				continue;
			}
			if (iType != TInventory.enBag)
			{
				continue;
			}
			// Same walk as GetGiftEquipList, but each surviving bag location is kept only when
			// JudgeIsBetter accepts it.
			if (JudgeIsBetter(eqLoc))
			{
				eqLocList.Add(eqLoc);
			}
		}
		return eqLocList;
	}

	/// <summary>
	/// 判断两个装备孰优孰先
	/// </summary>
	/// <param name="first">第一个物品位置</param>
	/// <param name="second">第二个物品位置</param>
	/// <returns>ture->第一个好，false->第二个好</returns>
	public bool JudgeBetter(TInvLocation first, TInvLocation second)
	{
		GameItemSlot firstItem  = PlayerInvManager.Instance.GetItem(first);
		GameItemSlot secondItem = PlayerInvManager.Instance.GetItem(second);
		ItemSheet    firstSheet = null, secondSheet = null;
		int          firstBatSc, secondBatSc;
		// A missing item or sheet on either side returns false, which GetBestList treats as
		// "second wins".
		if (null == firstItem)
		{
			return false;
		}
		firstSheet = firstItem.GetSheet();
		if (null == firstSheet)
		{
			return false;
		}
		firstBatSc = firstItem.GetBattleScore();
		if (null == secondItem)
		{
			return false;
		}
		secondSheet = secondItem.GetSheet();
		if (null == secondSheet)
		{
			return false;
		}
		secondBatSc = secondItem.GetBattleScore();
		// Rules are checked in order: a higher level requirement with class not lower, then a
		// higher class at equal level, then a higher battle score at equal class and level.
		// Example: class 2 at level 40 against class 3 at level 30 fails every rule and returns
		// false. Full ties also return false.
		if (firstSheet.itemClassValue >= secondSheet.itemClassValue && firstSheet.userMinLevel > secondSheet.userMinLevel)
		{
			return true;
		}
		if (firstSheet.itemClassValue > secondSheet.itemClassValue && firstSheet.userMinLevel == secondSheet.userMinLevel)
		{
			return true;
		}
		if (firstBatSc > secondBatSc && firstSheet.itemClassValue == secondSheet.itemClassValue && firstSheet.userMinLevel == secondSheet.userMinLevel)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 查找当前位置之前第一个同类型装备的位置
	/// </summary>
	/// <param name="itemList">推荐列表</param>
	/// <param name="currIndex">当前位置</param>
	/// <returns></returns>
	public int JudgeForward(List<TInvLocation> itemList, int currIndex)
	{
		// Returns currIndex itself when no earlier entry matches, when currIndex is out of range,
		// or when the current entry's slot or sheet cannot be read.
		int          position  = currIndex;
		GameItemSlot currSlot  = null;
		ItemSheet    currSheet = null;
		if (null == itemList || itemList.Count <= currIndex)
		{
			return currIndex;
		}
		GameItemSlot CompSlot = PlayerInvManager.Instance.GetItem(itemList[currIndex]);
		if (null == CompSlot)
		{
			return currIndex;
		}
		ItemSheet CompSheet = CompSlot.GetSheet();
		if (null == CompSheet)
		{
			return currIndex;
		}
		for (int i = 0; i < currIndex; i++)
		{
			// Earlier entries whose slot or sheet cannot be read are skipped rather than treated
			// as a type mismatch.
			currSlot = PlayerInvManager.Instance.GetItem(itemList[i]);
			if (null == currSlot)
			{
				continue;
			}
			currSheet = currSlot.GetSheet();
			if (null == currSheet)
			{
				continue;
			}
			if (currSheet.m_ItemType != CompSheet.m_ItemType)
			{
				continue;
			}
			position = i;
			break;
		}
		return position;
	}

	/// <summary>
	/// 获取优秀装备列表内容
	/// </summary>
	/// <param name="itemList">装备列表</param>
	public void GetBestList(List<TInvLocation> itemList)
	{
		int position = 0;
		if (null == itemList || 0 == itemList.Count)
		{
			return;
		}
		// i tracks the live count and drops with each removal. j-- makes the next iteration
		// revisit index j, because every removal shifts later entries down into it.
		for (int i = itemList.Count, j = 0; j < i; j++)
		{
			position = JudgeForward(itemList, j);
			if (position >= i)
			{
				continue;
			}
			// The entry is the first of its type so far, so it stays.
			if (position == j)
			{
				continue;
			}
			// When JudgeBetter returns false, ties included, the earlier entry is removed and the
			// later one survives. Example: A and B share type, class and level, and B has the
			// higher score. A is removed, B shifts to index 0, and j returns to the same index,
			// which now holds the entry after B.
			if (JudgeBetter(itemList[position], itemList[j]))
			{
				itemList.Remove(itemList[j]);
				i--;
				j--;
			}
			else
			{
				itemList.Remove(itemList[position]);
				i--;
				j--;
			}
		}
	}

	/// <summary>
	/// 获取背包中推荐装备列表
	/// </summary>
	/// <returns>装备背包中位置列表</returns>
	public List<TInvLocation> GetBagBetterEquipList()
	{
		// Scans every bag slot index rather than only changed ones. Returns null when the bag
		// inventory is unavailable and an empty list when nothing qualifies.
		InvBase inv = PlayerInvManager.Instance.GetInventory(TInventory.enBag);
		int     slotCount = 0;
		if (null == inv)
		{
			return null;
		}
		slotCount = inv.GetSlotCount();
		List<TInvLocation> slotList = new List<TInvLocation>();
		GameItemSlot       slot     = null;
		ItemSheet          itSheet  = null;
		for (int i = 0; i < slotCount; i++)
		{
			slot = PlayerInvManager.Instance.GetItem(TInventory.enBag, i);
			if (null == slot)
			{
				continue;
			}
			if (slot.IsExpired())
			{
				continue;
			}
			itSheet = slot.GetSheet();
			if (null == itSheet)
			{
				continue;
			}
			TInvLocation loc = new TInvLocation(TInventory.enBag, i);
			if (JudgeIsBetter(loc))
			{
				slotList.Add(loc);
			}
		}
		return slotList;
	}

	/// <summary>
	/// 获取新宠物添加消息
	/// </summary>
	/// <param name="eve"></param>
	public void OnNewPetAdd(ClientEvent eve)
	{
		if (null == eve || eve.GetParametersCout() == 0)
		{
			return;
		}
		PBPetListNotice pbmsg = null;
		eve.GetParameter<PBPetListNotice>(ref pbmsg, 0);
		if (null == pbmsg)
		{
			return;
		}
		// Only op_type 1 proceeds; any other value shows nothing.
		if (pbmsg.op_type != 1)
		{
			return;
		}
		List<PBPetInfo> infoList = pbmsg.pet_list;
		if (null == infoList)
		{
			return;
		}
		PBPetInfo pInfo = null;
		// Only the first non-null PBPetInfo is passed to the panel, even when the notice lists
		// several pets.
		for (int i = 0; i < infoList.Count; i++)
		{
			if (null == infoList[i])
			{
				continue;
			}
			pInfo = infoList[i];
			break;
		}
		if (null == pInfo)
		{
			return;
		}
		m_ShowType = EquipSuggestionType.EST_Pet;
		GameUIManager.instance.ShowWindow("equip_suggestion_panel", true, pInfo);
	}

	/// <summary>
	/// 获取新法宝添加消息
	/// </summary>
	/// <param name="eve"></param>
	public void OnNewPetFaBao(ClientEvent eve)
	{
		if (null == eve || eve.GetParametersCout() == 0)
		{
			return;
		}
		// The event's parameters are not read; the event only needs to carry at least one.
		m_ShowType = EquipSuggestionType.EST_FaBao;
		GameUIManager.instance.ShowWindow("equip_suggestion_panel", true, null);
	}

	/// <summary>
	/// 获取新物品添加消息最佳装备列表
	/// </summary>
	/// <param name="eve">传入的参数</param>
	public void OnItemAdd(ClientEvent eve)
	{
		if (null == eve || eve.GetParametersCout() == 0)
		{
			return;
		}
		PBMsgItemAddInform pbmsg   = null;
		List<TInvLocation> eqList  = null;
		eve.GetParameter<PBMsgItemAddInform>(ref pbmsg, 0);
		// If GetParameter leaves pbmsg null, GetBetterEquipList returns null, and the isEmpty
		// checks below cover that case.
		eqList = GetBetterEquipList(pbmsg);
		// 如果没有可以装备的装备，判断是否推荐装束包或选择装束包
		bool isEmpty = null == eqList || 0 == eqList.Count;
		if (isEmpty)
		{
			// Gifts are tried only when no equipment qualifies. They then pass through GetBestList
			// too, which keeps one gift per item type.
			eqList = GetGiftEquipList(pbmsg);
			isEmpty = null == eqList || 0 == eqList.Count;
		}
		if (isEmpty)
		{
			return;
		}
		GetBestList(eqList);
		
		//显示面板
		m_ShowType = EquipSuggestionType.EST_Equip;
		GameUIManager.instance.ShowWindow("equip_suggestion_panel", true, eqList);
	}

	public void OnSelectSuitItem(ClientEvent eve)
	{
		// The event must carry a parameter even though this handler never reads one.
		if (null == eve || eve.GetParametersCout() == 0)
		{
			return;
		}
		List<TInvLocation> eqList = null;
		eqList = GetBagBetterEquipList();
		// GetBestList returns at once on null or empty input, so pruning before the emptiness
		// check is harmless.
		GetBestList(eqList);
		if (null == eqList || 0 == eqList.Count)
		{
			return;
		}
		//显示面板
		m_ShowType = EquipSuggestionType.EST_Equip;
		GameUIManager.instance.ShowWindow("equip_suggestion_panel", true, eqList);
	}

	/// <summary>
	/// 物品战斗力变化时获取最佳装备列表
	/// </summary>
	/// <param name="eve">传入的参数</param>
	public void OnItemBatScoreChange(ClientEvent eve)
	{
		if (null == eve || eve.GetParametersCout() == 0)
		{
			return;
		}
		TInvLocation       eqLoc  = null;
		List<TInvLocation> eqList = new List<TInvLocation>();
		int                batScore = 0;
		// Parameter 0 is the item's location and parameter 1 its battle score; a score of zero or
		// below stops the handler.
		eve.GetParameter<TInvLocation>(ref eqLoc, 0);
		eve.GetParameter<int>(ref batScore, 1);
		if (batScore <= 0)
		{
			return;
		}
		if (null == eqLoc)
		{
			return;
		}
		if (JudgeIsBetter(eqLoc))
		{
			eqList.Add(eqLoc);
		}
		if (null == eqList || 0 == eqList.Count)
		{
			return;
		}
		// The list holds at most one entry here, so GetBestList leaves it unchanged.
		GetBestList(eqList);

		//显示面板
		m_ShowType = EquipSuggestionType.EST_Equip;
		GameUIManager.instance.ShowWindow("equip_suggestion_panel", true, eqList);
	}
}



public enum EquipSuggestionType
{
	/// <summary>
	/// Value held before any suggestion has been shown.
	/// </summary>
	EST_None,
	EST_Equip,
	EST_FaBao,
	EST_Pet
}
