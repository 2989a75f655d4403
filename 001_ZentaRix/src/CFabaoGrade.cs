/*
 * Runs a two-page magic weapon upgrade panel. The P0 page feeds exp items from the bag to the
 * current weapon and previews the level it would reach. The P1 page shows advance costs and stat
 * previews, and it sends the advance request. Awake binds the child widgets and registers three
 * ClientEventManager handlers, which OnRemove unregisters. The selected exp slot (m_CurGame,
 * m_DrugSheet) passes through RefreshItem into the feed count, its exp (m_CurExp) and
 * m_unitInfoList, which OnClickUseBtn sends. Most pages read MagicWeaponManager.m_CurWeapon, but
 * FlushLevel, FlushPrevie and SendAdvance use m_SelectMagicId, which only RefreshUI and
 * SetMagicWeapon set.
 */
using Common;
using System;
using System.Collections.Generic;
using T3GameClient;
using LorvoNor;
using BellaZo;
using GalsaTix;
using UnityEngine;
using System.Text;

public class CFabaoGrade : GameUIPanelBase
{
	/// <summary>
	/// Count of exp-item slots on P0. The arrays and loops below use the literal 3, which matches
	/// it.
	/// </summary>
	private const int MAXITEM = 3;

	/// <summary>
	/// Count of stat rows on P1: five stats plus the skill level. m_GrowOld, m_GrowNew and their
	/// loop use the literal 6.
	/// </summary>
	private const int MAXGROW = 6;

	/// <summary>
	/// Id of the weapon used by FlushLevel, FlushPrevie and SendAdvance. It stays 0 until RefreshUI
	/// or SetMagicWeapon stores one, and SendAdvance sends nothing while it is 0.
	/// </summary>
	private ulong m_SelectMagicId;

	private UIGameItemEx2[] m_ItemArray = new UIGameItemEx2[3];

	/// <summary>
	/// Per-slot "ss_select" highlight objects, in slot order. Entries may be null, and RefreshItem
	/// skips those.
	/// </summary>
	private List<GameObject> m_ItemSelect = new List<GameObject>();

	/// <summary>
	/// Owned bag quantity per slot, indexed by the slot's UI index. GetDrugInfo pads it with zeros,
	/// so counts stay aligned with slots when an earlier slot's sheet failed to load.
	/// </summary>
	private List<int> m_ItemNum = new List<int>();

	/// <summary>
	/// Currently selected slot. Its UI index picks both the count in m_ItemNum and the highlight to
	/// show.
	/// </summary>
	private UIGameItemEx2 m_CurGame;

	/// <summary>
	/// Sheet of the selected exp item. FlushLevel never clears it, so the first non-empty slot is
	/// auto-selected only while it is null.
	/// </summary>
	private ItemSheet m_DrugSheet;

	private UILabel m_Tip;

	private UISlider m_Slider;

	private UILabel m_LabelNum;

	/// <summary>
	/// Number of selected items to feed. The add, reduce and max handlers keep it between 0 and
	/// m_Max.
	/// </summary>
	private int m_curNum;

	/// <summary>
	/// Exp those items give: m_curNum times the sheet's mSwallowExp. For example, 4 items at 25
	/// each give 100.
	/// </summary>
	private int m_CurExp;

	/// <summary>
	/// Owned quantity of the selected item and the upper bound for m_curNum. While it is 0, the add
	/// and reduce buttons do nothing.
	/// </summary>
	private int m_Max;

	private UILabel m_InputNum;

	private UILabel m_LabelDes;

	private UILabel m_LabelLevel;

	private UIGameItemEx2 m_CurItem;

	/// <summary>
	/// Red-dot image that FlushGrade toggles from CheckMaterial. Awake assigns it twice, so
	/// whenever the P1 button exists it ends up as that button's img1.
	/// </summary>
	private GameObject m_BtnRed;

	private UIGameItemEx2 m_MaterialItem;

	private ExUITab mTab0;

	private ExUITab mTab1;

	private UILabel mGradeLabel;

	private UILabel mGradeGlod;

	private UIGameItemEx2 mGrowItem;

	private UIGameItemEx2 mGrowItemNew;

	/// <summary>
	/// Current-value labels on P1. Indices 0–4 are CCons, CEne, CStr, CIntl and CDex; index 5 is
	/// the skill level.
	/// </summary>
	private UILabel[] m_GrowOld = new UILabel[6];

	/// <summary>
	/// Preview labels in the same order. They are filled from
	/// MagicWeaponManager.mPropertyPrevie[0..4] and from the advanced sheet's skill level.
	/// </summary>
	private UILabel[] m_GrowNew = new UILabel[6];

	/// <summary>
	/// Selection passed to SendSwallow. Every path here leaves it either empty or holding one entry
	/// for the selected item sheet.
	/// </summary>
	private List<SelectUnit> m_unitInfoList = new List<SelectUnit>();

	/// <summary>
	/// Resolves every widget under Anchor/UpGrade and wires its handler. If that root is missing,
	/// it logs and returns before registering any events, leaving the widget fields null.
	/// </summary>
	private void Awake()
	{
		GameObject upGradeWindow = ObjectCommon.GetChild(base.gameObject, "Anchor/UpGrade", false);
		if (null == upGradeWindow)
		{
			Debug.LogError("can't find win obj in Grade");
			return;
		}
		GameObject levelPage = ObjectCommon.GetChild(upGradeWindow, "P0", false);
		this.mTab0 = ObjectCommon.GetChildComponent<ExUITab>(upGradeWindow, "Tab0");
		if (this.mTab0 != null)
		{
			// Each tab gets its page object as relateObject plus a click handler. Tab0 redraws the
			// level page; Tab1 sends a try-advance message and redraws the grade page.
			this.mTab0.OnClickHandler = new ExUITab.VoidDelegate(this.OnClickLevel);
			if (null != levelPage)
			{
				this.mTab0.relateObject = levelPage;
			}
		}
		GameObject gradePage = ObjectCommon.GetChild(upGradeWindow, "P1", false);
		this.mTab1 = ObjectCommon.GetChildComponent<ExUITab>(upGradeWindow, "Tab1");
		if (this.mTab1 != null)
		{
			this.mTab1.OnClickHandler = new ExUITab.VoidDelegate(this.OnClickGrade);
			if (null != gradePage)
			{
				this.mTab1.relateObject = gradePage;
			}
		}
		GameObject current = null;
		// Builds slots it0..it2, each storing its own UI index so a click can be mapped back to
		// m_ItemNum. The highlight is added even when null, which keeps list indexes equal to slot
		// indexes.
		for (int i = 0; i < 3; i++)
		{
			this.m_ItemArray[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(upGradeWindow, "P0/it" + i);
			if (null != this.m_ItemArray[i])
			{
				this.m_ItemArray[i].SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.OnButtonDrugClicked));
				this.m_ItemArray[i].SetUIIndex(i);
			}
			current = ObjectCommon.GetChild(upGradeWindow, string.Format("P0/it{0}" + "/ss_select", i), false);
			this.m_ItemSelect.Add(current);
		}
		this.m_Tip = ObjectCommon.GetChildUILabel(upGradeWindow, "P0/Tip");
		this.m_Slider = ObjectCommon.GetChildComponent<UISlider>(upGradeWindow, "P0/Bar0");
		if (null != this.m_Slider)
		{
			this.m_LabelNum = ObjectCommon.GetChildUILabel(this.m_Slider.gameObject, "Label");
		}
		ExUIButton reduceButton = ObjectCommon.GetChildComponent<ExUIButton>(upGradeWindow, "P0/b-");
		if (null != reduceButton)
		{
			reduceButton.OnButtonClick = new TmUiEvent(this.OnClickReduceBtn);
		}
		ExUIButton addButton = ObjectCommon.GetChildComponent<ExUIButton>(upGradeWindow, "P0/b+");
		if (null != addButton)
		{
			addButton.OnButtonClick = new TmUiEvent(this.OnClickAddBtn);
		}
		ExUIButton maxButton = ObjectCommon.GetChildComponent<ExUIButton>(upGradeWindow, "P0/bMax");
		if (null != maxButton)
		{
			maxButton.OnButtonClick = new TmUiEvent(this.OnClickMaxBtn);
		}
		this.m_InputNum = ObjectCommon.GetChildUILabel(upGradeWindow, "P0/num");
		this.m_LabelDes = ObjectCommon.GetChildUILabel(upGradeWindow, "P0/l5");
		this.m_LabelLevel = ObjectCommon.GetChildUILabel(upGradeWindow, "P0/l6");
		// it4 shows the selected item with its owned count. Clicking it opens the item tooltip
		// rather than changing the selection.
		this.m_CurItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(upGradeWindow, "P0/it4");
		if (null != this.m_CurItem)
		{
			this.m_CurItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.OnButtonTipClicked));
		}
		UIButton useButton = ObjectCommon.GetChildUIButton(upGradeWindow, "P0/Btn0");
		if (null != useButton)
		{
			EventDelegate.Set(useButton.onClick, new EventDelegate.Callback(this.OnClickUseBtn));
			this.m_BtnRed = ObjectCommon.GetChild(useButton.gameObject, "img1", false);
		}
		GameObject materialObject = ObjectCommon.GetChild(upGradeWindow, "P1/it2", false);
		if (null != materialObject)
		{
			this.m_MaterialItem = materialObject.AddComponent<UIGameItemEx2>();
			if (null != this.m_MaterialItem)
			{
				this.m_MaterialItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.OnButtonTipClicked));
			}
		}
		UIButton gradeButton = ObjectCommon.GetChildUIButton(upGradeWindow, "P1/Btn0");
		if (null != gradeButton)
		{
			EventDelegate.Set(gradeButton.onClick, new EventDelegate.Callback(this.OnClickGradeBtn));
			// This overwrites the m_BtnRed reference taken from the P0 use button above.
			this.m_BtnRed = ObjectCommon.GetChild(gradeButton.gameObject, "img1", false);
		}
		this.mGradeLabel = ObjectCommon.GetChildUILabel(upGradeWindow, "P1/l1");
		this.mGradeGlod = ObjectCommon.GetChildUILabel(upGradeWindow, "P1/rl1");
		this.mGrowItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(upGradeWindow, "P1/it0");
		if (null != this.mGrowItem)
		{
			this.mGrowItem.SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.OnButtonTipClicked));
		}
		this.mGrowItemNew = ObjectCommon.AddChildComponent<UIGameItemEx2>(upGradeWindow, "P1/it1");
		if (null != this.mGrowItemNew)
		{
			this.mGrowItemNew.SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.OnButtonTipClicked));
		}
		// Rows A0..A5 each hold a current value v0 and a preview value v1.
		for (int j = 0; j < 6; j++)
		{
			this.m_GrowOld[j] = ObjectCommon.GetChildUILabel(upGradeWindow, string.Format("P1/A{0}" + "/v0", j));
			this.m_GrowNew[j] = ObjectCommon.GetChildUILabel(upGradeWindow, string.Format("P1/A{0}" + "/v1", j));
		}
		// Swallow-preview and refresh events reload the level page, and the advance-preview event
		// reloads the grade page. OnRemove undoes all three.
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMWSwallowPreview, new ClientEventManager.VoidDelegate(this.OnSwallowPreview));
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMWAdvancePrevie, new ClientEventManager.VoidDelegate(this.FlushGrade));
		Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshfabao, new ClientEventManager.VoidDelegate(this.RefreshUI));
	}

	/// <summary>
	/// Drops widget references and lists, then unregisters the three event handlers. The removals
	/// pass new delegates bound to the same instance methods, which C# treats as equal to the ones
	/// added in Awake.
	/// </summary>
	public override void OnRemove()
	{
		this.mGrowItem = null;
		this.mGrowItemNew = null;
		this.mGradeGlod = null;
		this.mGradeLabel = null;
		this.mTab0 = null;
		this.mTab1 = null;
		this.m_CurItem = null;
		this.m_LabelDes = null;
		this.m_LabelLevel = null;
		this.m_InputNum = null;
		this.m_LabelNum = null;
		this.m_Slider = null;
		this.m_Tip = null;
		this.m_DrugSheet = null;
		this.m_CurGame = null;
		this.m_ItemSelect.Clear();
		this.m_ItemNum.Clear();
		this.m_unitInfoList.Clear();
		Array.Clear(this.m_GrowOld, 0, 6);
		Array.Clear(this.m_GrowNew, 0, 6);
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMWSwallowPreview, new ClientEventManager.VoidDelegate(this.OnSwallowPreview));
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMWAdvancePrevie, new ClientEventManager.VoidDelegate(this.FlushGrade));
		Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshfabao, new ClientEventManager.VoidDelegate(this.RefreshUI));
	}

	/// <summary>
	/// Marks Tab0 as pressed each time the panel is shown.
	/// </summary>
	public override void OnShow(object showParam = null)
	{
		if (this.mTab0 != null)
		{
			this.mTab0.pressed = true;
		}
	}

	public override void OnClose()
	{
	}

	/// <summary>
	/// Handler for GERefreshfabao. It takes the current weapon's id as the selected id, then
	/// redraws both pages.
	/// </summary>
	private void RefreshUI(ClientEvent eve)
	{
		this.m_SelectMagicId = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetId();
		this.FlushLevel();
		this.FlushGrade(null);
	}

	/// <summary>
	/// Selects the clicked slot. Clearing m_unitInfoList first makes RefreshItem rebuild the
	/// selection for the new sheet instead of keeping the old count.
	/// </summary>
	private void OnButtonDrugClicked(UIGameItemEx2 current)
	{
		if (null == current)
		{
			return;
		}
		this.m_unitInfoList.Clear();
		this.m_CurGame = current;
		this.m_DrugSheet = current.GetSheet();
		this.RefreshItem();
	}

	/// <summary>
	/// Recounts all three slots and falls back to slot 0 if nothing is selected, then refreshes the
	/// selection. When the selected weapon is found, it overwrites the bar and "exp/max" text with
	/// PetManager's m_CurPetInfo and sets the level label from the weapon. That replaces what
	/// RefreshItem's ExpPreview just drew.
	/// </summary>
	private void FlushLevel()
	{
		// Cleared before the loop because GetDrugInfo appends counts in slot order.
		this.m_ItemNum.Clear();
		for (int i = 0; i < 3; i++)
		{
			ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(Singleton<PetManager>.GetInstance().m_magicexp_itemList[i]);
			if (itemSheet != null)
			{
				this.GetDrugInfo(itemSheet, i);
			}
		}
		// Reached when no slot with a loaded sheet holds any items. Slot 0's item is then selected
		// and shown with its count, possibly 0.
		if (this.m_DrugSheet == null && 0 < Singleton<PetManager>.GetInstance().m_magicexp_itemList.Count)
		{
			this.m_DrugSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(Singleton<PetManager>.GetInstance().m_magicexp_itemList[0]);
			if (this.m_ItemArray != null && 0 < this.m_ItemArray.Length)
			{
				this.m_CurGame = this.m_ItemArray[0];
			}
		}
		this.RefreshItem();
		// Returns here when m_SelectMagicId is 0 or unknown, leaving RefreshItem's preview on the
		// bar and labels.
		MagicWeapon magicWeapnById = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(this.m_SelectMagicId);
		if (magicWeapnById == null)
		{
			return;
		}
		if (null != this.m_Slider)
		{
			// Ratio of exp to the level's maximum; for example, 30 of 120 gives 0.25.
			float value = (float)Singleton<PetManager>.GetInstance().m_CurPetInfo.exp / (float)Singleton<PetManager>.GetInstance().GetCurMaxExp(Singleton<PetManager>.GetInstance().m_CurPetInfo.level);
			this.m_Slider.value = value;
		}
		if (null != this.m_LabelNum)
		{
			this.m_LabelNum.text = string.Format("{0}/{1}", Singleton<PetManager>.GetInstance().m_CurPetInfo.exp, Singleton<PetManager>.GetInstance().GetCurMaxExp(Singleton<PetManager>.GetInstance().m_CurPetInfo.level));
		}
		if (null != this.m_LabelLevel)
		{
			this.m_LabelLevel.text = "Lv." + magicWeapnById.GetLevel();
		}
	}

	/// <summary>
	/// Sums the quantity of every bag stack whose sheet is the same object as sheet, shows the
	/// total on slot index, and records it in m_ItemNum. For example, stacks of 20 and 5 give 25.
	/// </summary>
	private void GetDrugInfo(ItemSheet sheet, int index)
	{
		List<INVENTORY.TInvLocation> sortedList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
		int count = 0;
		for (int i = 0; i < sortedList.Count; i++)
		{
			if (sortedList[i] != null)
			{
				GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(sortedList[i]);
				if (item != null)
				{
					ItemSheet itemSheet = item.GetSheet();
					if (itemSheet != null)
					{
						// Items are matched by sheet reference.
						if (itemSheet == sheet)
						{
							count += item.GetQuantity();
						}
					}
				}
			}
		}
		this.m_ItemArray[index].SetSheet(sheet, count, false);
		// Pads with zeros when earlier slots were skipped. If slot 0's sheet failed to load and
		// this is slot 1, the count 0 < 1 adds a 0, so this total lands at m_ItemNum[1].
		while (this.m_ItemNum.Count < index)
		{
			this.m_ItemNum.Add(0);
		}
		this.m_ItemNum.Add(count);
		// The first slot with items becomes the selection only while nothing is selected. A later
		// slot never replaces an earlier choice.
		if (count > 0 && this.m_DrugSheet == null)
		{
			this.m_DrugSheet = sheet;
			if (this.m_ItemArray != null && index < this.m_ItemArray.Length)
			{
				this.m_CurGame = this.m_ItemArray[index];
			}
		}
	}

	/// <summary>
	/// Applies the current selection. It shows the item and its count, resets the feed count to 1
	/// (or 0 when none are owned), rebuilds m_unitInfoList, recomputes m_CurExp, runs ExpPreview,
	/// then updates the highlight and texts. Any count chosen earlier with the add or max buttons
	/// is discarded.
	/// </summary>
	private void RefreshItem()
	{
		if (this.m_DrugSheet == null || null == this.m_CurGame || null == this.m_CurItem)
		{
			return;
		}
		// Guards the index because m_ItemNum is shorter than the slot list when trailing sheets
		// failed to load. A missing entry counts as 0 owned.
		if (this.m_CurGame.GetUIIndex < this.m_ItemNum.Count)
		{
			this.m_CurItem.SetSheet(this.m_DrugSheet, this.m_ItemNum[this.m_CurGame.GetUIIndex], true);
		}
		this.m_Max = this.m_CurGame.GetUIIndex < this.m_ItemNum.Count ? this.m_ItemNum[this.m_CurGame.GetUIIndex] : 0;
		if (this.m_Max > 0)
		{
			this.m_curNum = 1;
			this.m_unitInfoList.Clear();
			// The entry OnClickUseBtn sends. The add, reduce and max handlers keep its mNum in
			// step with m_curNum.
			SelectUnit item = new SelectUnit
			{
				mType = SelectType.TSelectItem,
				mSheetID = this.m_DrugSheet.sheetID.ID,
				mNum = 1
			};
			this.m_unitInfoList.Add(item);
		}
		else
		{
			this.m_curNum = 0;
			this.m_unitInfoList.Clear();
		}
		this.m_CurExp = this.m_curNum * this.m_DrugSheet.mSwallowExp;
		this.ExpPreview();
		if (null != this.m_InputNum)
		{
			this.m_InputNum.text = this.m_curNum.ToString();
		}
		// Only the selected slot's highlight stays active.
		for (int i = 0; i < this.m_ItemSelect.Count; i++)
		{
			if (!(null == this.m_ItemSelect[i]))
			{
				if (i == this.m_CurGame.GetUIIndex)
				{
					this.m_ItemSelect[i].SetActive(true);
				}
				else
				{
					this.m_ItemSelect[i].SetActive(false);
				}
			}
		}
		if (null != this.m_LabelDes)
		{
			// The format string receives the per-item exp, mSwallowExp.
			this.m_LabelDes.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PetEXP"), this.m_DrugSheet.mSwallowExp);
		}
		if (null != this.m_LabelLevel && Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon != null)
		{
			this.m_LabelLevel.text = "Lv." + Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetLevel().ToString();
		}
		if (null != this.m_Tip)
		{
			this.m_Tip.text = this.m_DrugSheet.m_Name;
		}
	}

	/// <summary>
	/// Blanks the level page, then reloads it with FlushLevel. Anything FlushLevel or RefreshItem
	/// does not rewrite keeps the cleared value, such as the bar when no weapon matches
	/// m_SelectMagicId.
	/// </summary>
	private void OnSwallowPreview(ClientEvent eve)
	{
		if (null != this.m_CurGame)
		{
			this.m_CurItem.Clear();
		}
		if (null != this.m_LabelDes)
		{
			this.m_LabelDes.text = string.Empty;
		}
		if (null != this.m_LabelLevel)
		{
			this.m_LabelLevel.text = string.Empty;
		}
		if (null != this.m_Tip)
		{
			this.m_Tip.text = string.Empty;
		}
		if (null != this.m_InputNum)
		{
			this.m_InputNum.text = "0";
		}
		if (null != this.m_Slider)
		{
			this.m_Slider.value = 0f;
		}
		if (null != this.m_LabelNum)
		{
			this.m_LabelNum.text = "0";
		}
		this.FlushLevel();
	}

	/// <summary>
	/// Redraws the grade page for m_CurWeapon: the red dot, the current item, the first consume
	/// item with its owned and needed counts, current and preview stats, the advanced form, and the
	/// money and max-level texts. With no weapon or sheet it returns early and earlier texts stay.
	/// </summary>
	private void FlushGrade(ClientEvent eve)
	{
		if (Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon == null)
		{
			return;
		}
		if (this.CheckMaterial())
		{
			if (this.m_BtnRed != null)
			{
				this.m_BtnRed.SetActive(true);
			}
		}
		else if (this.m_BtnRed != null)
		{
			this.m_BtnRed.SetActive(false);
		}
		MagicWeaponSheet sheet = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetSheet();
		if (sheet == null)
		{
			return;
		}
		if (null != this.mGrowItem)
		{
			this.mGrowItem.SetMagicWeapon(sheet, 0, false);
		}
		MagicWeaponSheet magicWeaponSheet = null;
		// Only the first entry whose item sheet resolves is shown, because the break stops after
		// it. For example, with entries [null, A, B] the slot shows A, counted over bag plus
		// equipment.
		DfnMWConsumeItem[] consumeItems = sheet.GetConsumeItems();
		if (consumeItems != null)
		{
			for (int i = 0; i < consumeItems.Length; i++)
			{
				DfnMWConsumeItem dfnMWConsumeItem = consumeItems[i];
				if (dfnMWConsumeItem != null)
				{
					ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(dfnMWConsumeItem.Sheet);
					if (itemSheet != null)
					{
						if (itemSheet.sheetID != null)
						{
							if (this.m_MaterialItem != null)
							{
								int needNum = (int)dfnMWConsumeItem.Number;
								int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(itemSheet.sheetID.Name, TItemAssemble.enBagEquip, false);
								this.m_MaterialItem.SetSheet(itemSheet, itemCount, needNum, true);
								break;
							}
						}
					}
				}
			}
		}
		// Current values are read from the weapon. Preview values come from mPropertyPrevie, whose
		// indices 0–4 follow the same order (CCons, CEne, CStr, CIntl, CDex), matching
		// SetMagicWeapon's mapping.
		if (0 < this.m_GrowOld.Length && this.m_GrowOld[0] != null)
		{
			this.m_GrowOld[0].text = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetProperyValue(CharacteristicsType.CCons).ToString();
		}
		if (1 < this.m_GrowOld.Length && this.m_GrowOld[1] != null)
		{
			this.m_GrowOld[1].text = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetProperyValue(CharacteristicsType.CEne).ToString();
		}
		if (2 < this.m_GrowOld.Length && this.m_GrowOld[2] != null)
		{
			this.m_GrowOld[2].text = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetProperyValue(CharacteristicsType.CStr).ToString();
		}
		if (3 < this.m_GrowOld.Length && this.m_GrowOld[3] != null)
		{
			this.m_GrowOld[3].text = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetProperyValue(CharacteristicsType.CIntl).ToString();
		}
		if (4 < this.m_GrowOld.Length && this.m_GrowOld[4] != null)
		{
			this.m_GrowOld[4].text = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetProperyValue(CharacteristicsType.CDex).ToString();
		}
		if (5 < this.m_GrowOld.Length && this.m_GrowOld[5] != null)
		{
			this.m_GrowOld[5].text = "Lv." + sheet.GetSkillLv().ToString();
		}
		if (0 < this.m_GrowNew.Length && this.m_GrowNew[0] != null)
		{
			this.m_GrowNew[0].text = Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[0].ToString();
		}
		if (1 < this.m_GrowNew.Length && this.m_GrowNew[1] != null)
		{
			this.m_GrowNew[1].text = Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[1].ToString();
		}
		if (2 < this.m_GrowNew.Length && this.m_GrowNew[2] != null)
		{
			this.m_GrowNew[2].text = Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[2].ToString();
		}
		if (3 < this.m_GrowNew.Length && this.m_GrowNew[3] != null)
		{
			this.m_GrowNew[3].text = Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[3].ToString();
		}
		if (4 < this.m_GrowNew.Length && this.m_GrowNew[4] != null)
		{
			this.m_GrowNew[4].text = Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[4].ToString();
		}
		if (null != this.mGrowItemNew)
		{
			// The advanced form is looked up by the name stored in the current sheet, and only
			// when mGrowItemNew exists. If either fails, the preview item and preview skill level
			// keep their earlier values.
			magicWeaponSheet = (Singleton<SheetManager>.GetInstance().GetSheetByName(sheet.GetAdvanceSheet()) as MagicWeaponSheet);
			if (magicWeaponSheet != null)
			{
				this.mGrowItemNew.SetMagicWeapon(magicWeaponSheet, 0, false);
			}
		}
		if (5 < this.m_GrowNew.Length && this.m_GrowNew[5] != null && magicWeaponSheet != null)
		{
			this.m_GrowNew[5].text = "Lv." + magicWeaponSheet.GetSkillLv().ToString();
		}
		if (null != this.mGradeGlod)
		{
			this.mGradeGlod.text = sheet.GetConsumeMoney().ToString();
		}
		if (null != this.mGradeLabel)
		{
			this.mGradeLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("PetGrowUpDes"), sheet.GetMaxLevel().ToString());
		}
	}

	private void OnClickLevel(ExUIWidget sender)
	{
		this.FlushLevel();
	}

	/// <summary>
	/// Tab1 click. It sends a try-advance message for the current weapon, then draws at once from
	/// the preview values already held. FlushGrade runs again whenever GEMWAdvancePrevie fires.
	/// </summary>
	private void OnClickGrade(ExUIWidget sender)
	{
		if (Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon == null)
		{
			return;
		}
		MsgMagicWeapon.SendMagicWeaponTryAdvance(Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetId());
		this.FlushGrade(null);
	}

	/// <summary>
	/// Decrements the count, stopping at 0: 1 becomes 0, and 0 stays 0. m_CurExp and the text
	/// always change, but the preview and the unit's mNum follow only for sheets of type
	/// BeginMagicWeaponExpItem.
	/// </summary>
	private void OnClickReduceBtn()
	{
		if (this.m_DrugSheet == null || this.m_Max == 0)
		{
			return;
		}
		this.m_curNum--;
		if (this.m_curNum <= 0)
		{
			this.m_curNum = 0;
		}
		this.m_CurExp = this.m_curNum * this.m_DrugSheet.mSwallowExp;
		if (null != this.m_InputNum)
		{
			this.m_InputNum.text = this.m_curNum.ToString();
		}
		if (this.m_DrugSheet.m_ItemType == TItemType.BeginMagicWeaponExpItem)
		{
			this.ExpPreview();
			if (this.m_unitInfoList != null && this.m_unitInfoList.Count != 0)
			{
				this.m_unitInfoList[0].mNum = this.m_curNum;
			}
		}
	}

	/// <summary>
	/// Increments the count up to m_Max. For example, with m_Max 5 a count of 5 stays 5.
	/// </summary>
	private void OnClickAddBtn()
	{
		if (this.m_DrugSheet == null || this.m_Max == 0)
		{
			return;
		}
		this.m_curNum++;
		if (this.m_curNum >= this.m_Max)
		{
			this.m_curNum = this.m_Max;
		}
		this.m_CurExp = this.m_curNum * this.m_DrugSheet.mSwallowExp;
		if (this.m_DrugSheet.m_ItemType == TItemType.BeginMagicWeaponExpItem)
		{
			this.ExpPreview();
			if (this.m_unitInfoList != null && this.m_unitInfoList.Count != 0)
			{
				this.m_unitInfoList[0].mNum = this.m_curNum;
			}
		}
		if (null != this.m_InputNum)
		{
			this.m_InputNum.text = this.m_curNum.ToString();
		}
	}

	/// <summary>
	/// Jumps to the owned quantity, and does nothing if the num label is missing. With nothing
	/// owned, the count becomes 0, and for exp items a zero-count unit is added if the list was
	/// empty; OnClickUseBtn then sends nothing because m_curNum is 0.
	/// </summary>
	private void OnClickMaxBtn()
	{
		if (null != this.m_InputNum && this.m_DrugSheet != null)
		{
			this.m_curNum = this.m_Max;
			this.m_CurExp = this.m_Max * this.m_DrugSheet.mSwallowExp;
			this.m_InputNum.text = this.m_Max.ToString();
			if (this.m_DrugSheet.m_ItemType == TItemType.BeginMagicWeaponExpItem)
			{
				this.ExpPreview();
				if (this.m_unitInfoList == null || this.m_unitInfoList.Count == 0)
				{
					SelectUnit item = new SelectUnit
					{
						mType = SelectType.TSelectItem,
						mSheetID = this.m_DrugSheet.sheetID.ID,
						mNum = this.m_Max
					};
					this.m_unitInfoList.Add(item);
				}
				else
				{
					this.m_unitInfoList[0].mNum = this.m_Max;
				}
			}
		}
	}

	/// <summary>
	/// Shows the level and bar the weapon would reach after gaining m_CurExp. Starting at the
	/// weapon's level, it adds each level's requirement from the magic_weapon.xp_table sheet until
	/// the running sum exceeds current plus added exp. It then shows that level and the remainder
	/// within it.
	/// </summary>
	private void ExpPreview()
	{
		if (Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon == null)
		{
			return;
		}
		MagicWeaponSheet sheet = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetSheet();
		if (sheet == null)
		{
			return;
		}
		XpTableSheet xpTableSheet = Singleton<SheetManager>.GetInstance().GetSheetByName("magic_weapon.xp_table") as XpTableSheet;
		if (xpTableSheet == null || xpTableSheet.Exp == null)
		{
			return;
		}
		long expSum = 0L;
		// Example: at level 2 with weapon exp 30, m_CurExp 150, Exp[2] 100 and Exp[3] 200, the
		// total is 180. At i=2 the sum is 100, not above 180; at i=3 it is 300, so the bar shows
		// (180-100)/200 = 0.4, the text reads 80/200, and the label Lv.3.
		int totalExp = (int)((long)this.m_CurExp + Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetExp());
		int curExp = this.m_CurExp;
		int curNum = this.m_curNum;
		UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
		if (userEntity == null)
		{
			return;
		}
		// The cap is the lower of the player's level and the sheet's max level.
		int maxLevel = Mathf.Min((int)userEntity.GetLevelValue(), (int)sheet.GetMaxLevel());
		for (int i = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetLevel(); i < xpTableSheet.Exp.Length; i++)
		{
			expSum += xpTableSheet.Exp[i];
			if (totalExp < expSum)
			{
				if (null != this.m_Slider)
				{
					if (totalExp == 0)
					{
						this.m_Slider.value = 0f;
					}
					else
					{
						float value = (float)(totalExp - (expSum - xpTableSheet.Exp[i])) / (float)xpTableSheet.Exp[i];
						this.m_Slider.value = value;
					}
				}
				if (null != this.m_LabelNum)
				{
					if (totalExp == 0)
					{
						this.m_LabelNum.text = string.Format("{0}/{1}", 0, xpTableSheet.Exp[i]);
					}
					else
					{
						this.m_LabelNum.text = string.Format("{0}/{1}", totalExp - (expSum - xpTableSheet.Exp[i]), xpTableSheet.Exp[i]);
					}
				}
				if (null != this.m_LabelLevel)
				{
					this.m_LabelLevel.text = "Lv." + i;
				}
				// At or past the cap, the bar is shown empty and the text as 0 over that level's
				// requirement. The level label keeps the reached level.
				if (maxLevel <= i)
				{
					this.m_CurExp = curExp;
					this.m_curNum = curNum;
					if (null != this.m_Slider)
					{
						this.m_Slider.value = 0f;
					}
					if (null != this.m_LabelNum)
					{
						this.m_LabelNum.text = string.Format("{0}/{1}", 0, xpTableSheet.Exp[i]);
					}
				}
				return;
			}
		}
		// Reached only when the table runs out before the sum exceeds the total. The label falls
		// back to the current level and the bar is left as it was.
		if (null != this.m_LabelLevel)
		{
			this.m_LabelLevel.text = "Lv." + Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetLevel().ToString();
		}
	}

	/// <summary>
	/// Sends the m_unitInfoList selection for the current weapon. A zero count sends nothing.
	/// </summary>
	private void OnClickUseBtn()
	{
		if (Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon == null || this.m_curNum == 0)
		{
			return;
		}
		Singleton<PetSwallowManager>.GetInstance().SendSwallow(Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetId(), this.m_unitInfoList);
	}

	/// <summary>
	/// Checks for a weapon and enough special materials, then asks VItemManager to consume the
	/// sheet's GetConsumeLingQi amount, passing SendAdvance as the callback.
	/// </summary>
	private void OnClickGradeBtn()
	{
		if (Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon == null)
		{
			Singleton<MessageCodeMgr>.GetInstance().ShowMessage("advance_no_pet");
			return;
		}
		MagicWeaponSheet sheet = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetSheet();
		if (sheet == null)
		{
			return;
		}
		if (!this.CheckMaterial())
		{
			return;
		}
		Singleton<VItemManager>.GetInstance().WantConsume(TConsumeFunction.PetUpgrate, sheet.GetConsumeLingQi(), new VoidDelegate(this.SendAdvance), null, null, false, null, 0);
	}

	/// <summary>
	/// Sends op 3 for m_SelectMagicId, not for m_CurWeapon, so the id stored by the last refresh
	/// decides which weapon is targeted.
	/// </summary>
	private void SendAdvance()
	{
		if (this.m_SelectMagicId == 0uL)
		{
			return;
		}
		MsgMagicWeapon.SendCallMagicWeaponOp(this.m_SelectMagicId, 3u);
	}

	/// <summary>
	/// Returns false when there is no weapon or sheet, or when the manager reports TMWS_Invalid or
	/// CannotAdvance. Otherwise it compares each special consume item that has a resolvable sheet
	/// against the bag-plus-equipment count, and the first shortfall returns false. A null or empty
	/// list, or entries that don't resolve, count as enough.
	/// </summary>
	private bool CheckMaterial()
	{
		if (Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon == null)
		{
			return false;
		}
		MagicWeaponSheet sheet = Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetSheet();
		if (sheet == null)
		{
			return false;
		}
		TMagicWeaponState magicWeaponState = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeaponState(Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon.GetId());
		if (magicWeaponState == TMagicWeaponState.TMWS_Invalid)
		{
			return false;
		}
		if (magicWeaponState == TMagicWeaponState.CannotAdvance)
		{
			return false;
		}
		bool enough = true;
		DfnMWConsumeItem[] consumeSpecials = sheet.GetConsumeSpecials();
		if (consumeSpecials != null)
		{
			for (int i = 0; i < consumeSpecials.Length; i++)
			{
				if (consumeSpecials[i] != null)
				{
					ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(consumeSpecials[i].Sheet);
					if (itemSheet != null)
					{
						if (Singleton<PlayerInvManager>.GetInstance().GetItemCount(itemSheet.sheetID.Name, TItemAssemble.enBagEquip, false) < (long)((ulong)consumeSpecials[i].Number))
						{
							enough = false;
							break;
						}
					}
				}
			}
		}
		return enough;
	}

	/// <summary>
	/// Shared by the display slots. It opens the item tooltip for whatever sheet the clicked slot
	/// holds and does nothing for an empty slot.
	/// </summary>
	private void OnButtonTipClicked(UIGameItemEx2 current)
	{
		if (null == current)
		{
			return;
		}
		ItemSheet sheet = current.GetSheet();
		if (sheet == null)
		{
			return;
		}
		Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
	}

	/// <summary>
	/// Selects the weapon with magic.mPetId. It sends a try-advance message, stores the id once the
	/// weapon's sheet is found, then refreshes the material slot through FlushPrevie.
	/// </summary>
	private void SetMagicWeapon(SelectUnit magic)
	{
		MagicWeapon magicWeapnById = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(magic.mPetId);
		if (magicWeapnById == null)
		{
			return;
		}
		MsgMagicWeapon.SendMagicWeaponTryAdvance(magicWeapnById.GetId());
		MagicWeaponSheet sheet = magicWeapnById.GetSheet();
		if (sheet == null)
		{
			return;
		}
		this.m_SelectMagicId = magic.mPetId;
		StringBuilderEx currentBuilder = new StringBuilderEx();
		StringBuilderEx previewBuilder = new StringBuilderEx();
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CCons")).Append(magicWeapnById.GetProperyValue(CharacteristicsType.CCons).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CDex")).Append(magicWeapnById.GetProperyValue(CharacteristicsType.CDex).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CIntl")).Append(magicWeapnById.GetProperyValue(CharacteristicsType.CIntl).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CEne")).Append(magicWeapnById.GetProperyValue(CharacteristicsType.CEne).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CStr")).Append(magicWeapnById.GetProperyValue(CharacteristicsType.CStr).ToString());
		// mPropertyPrevie is indexed 0 CCons, 1 CEne, 2 CStr, 3 CIntl and 4 CDex, the same order
		// FlushGrade uses.
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CCons")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[0].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CDex")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[4].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CIntl")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[3].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CEne")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[1].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CStr")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[2].ToString());
		if (magicWeapnById == null || magicWeapnById.GetSheet() == null)
		{
			return;
		}
		if (sheet == null)
		{
			Singleton<MsgPanelManager>.GetInstance().msgType = TMsgType.MsgString;
			Singleton<MsgPanelManager>.GetInstance().msgText = StringManagerParser.instance().GetStaticStringVal("AdvancePetFail");
			GameUIManager.instance.ShowWindow("bulletin_board_panel", true, null, null);
			return;
		}
		this.FlushPrevie();
	}

	/// <summary>
	/// Runs the same steps as SetMagicWeapon for a weapon object passed in directly. This overload
	/// is separate from the ClientEvent handler registered in Awake.
	/// </summary>
	private void RefreshUI(MagicWeapon Curmagic)
	{
		if (Curmagic == null)
		{
			return;
		}
		MsgMagicWeapon.SendMagicWeaponTryAdvance(Curmagic.GetId());
		MagicWeaponSheet sheet = Curmagic.GetSheet();
		if (sheet == null)
		{
			return;
		}
		this.m_SelectMagicId = Curmagic.GetId();
		StringBuilderEx currentBuilder = new StringBuilderEx();
		StringBuilderEx previewBuilder = new StringBuilderEx();
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CCons")).Append(Curmagic.GetProperyValue(CharacteristicsType.CCons).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CDex")).Append(Curmagic.GetProperyValue(CharacteristicsType.CDex).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CIntl")).Append(Curmagic.GetProperyValue(CharacteristicsType.CIntl).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CEne")).Append(Curmagic.GetProperyValue(CharacteristicsType.CEne).ToString());
		currentBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CStr")).Append(Curmagic.GetProperyValue(CharacteristicsType.CStr).ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CCons")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[0].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CDex")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[4].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CIntl")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[3].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CEne")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[1].ToString());
		previewBuilder.Append("\n").Append(StringManagerParser.instance().GetStaticStringVal("CStr")).Append(Singleton<MagicWeaponManager>.GetInstance().mPropertyPrevie[2].ToString());
		if (Curmagic == null || Curmagic.GetSheet() == null)
		{
			return;
		}
		if (sheet == null)
		{
			Singleton<MsgPanelManager>.GetInstance().msgType = TMsgType.MsgString;
			Singleton<MsgPanelManager>.GetInstance().msgText = StringManagerParser.instance().GetStaticStringVal("AdvancePetFail");
			GameUIManager.instance.ShowWindow("bulletin_board_panel", true, null, null);
			return;
		}
		this.FlushPrevie();
	}

	/// <summary>
	/// Event-shaped wrapper that redraws the material slot through FlushPrevie.
	/// </summary>
	private void OnPetAdvancePrevie(ClientEvent eve)
	{
		this.FlushPrevie();
	}

	/// <summary>
	/// Shows on the P1 material slot the selected weapon's first special consume item, with its
	/// owned and needed counts. FlushGrade instead reads GetConsumeItems for m_CurWeapon, so the
	/// slot shows whichever of the two ran last.
	/// </summary>
	private void FlushPrevie()
	{
		MagicWeapon magicWeapnById = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(this.m_SelectMagicId);
		if (magicWeapnById == null)
		{
			return;
		}
		MagicWeaponSheet sheet = magicWeapnById.GetSheet();
		if (sheet == null)
		{
			return;
		}
		if (sheet != null)
		{
			DfnMWConsumeItem[] consumeSpecials = sheet.GetConsumeSpecials();
			if (consumeSpecials == null)
			{
				return;
			}
			for (int i = 0; i < consumeSpecials.Length; i++)
			{
				DfnMWConsumeItem dfnMWConsumeItem = consumeSpecials[i];
				if (dfnMWConsumeItem != null)
				{
					ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(dfnMWConsumeItem.Sheet);
					if (itemSheet != null)
					{
						if (itemSheet.sheetID != null)
						{
							if (this.m_MaterialItem != null)
							{
								int needNum = (int)dfnMWConsumeItem.Number;
								int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(itemSheet.sheetID.Name, TItemAssemble.enBagEquip, false);
								this.m_MaterialItem.SetSheet(itemSheet, itemCount, needNum, true);
								break;
							}
						}
					}
				}
			}
		}
		string advanceSheet = sheet.GetAdvanceSheet();
		MagicWeaponSheet magicWeaponSheet = Singleton<SheetManager>.GetInstance().GetMagicWeaponSheet(advanceSheet);
		if (magicWeaponSheet == null)
		{
			return;
		}
		UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
		if (userEntity == null)
		{
			return;
		}
	}
}
