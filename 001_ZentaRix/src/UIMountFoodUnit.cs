/*
 * Drives one selectable slot: an item icon plus an "add" marker. FillData shows an item and hides
 * the marker, and Clear empties the slot and shows the marker again. IsEmpty reports whether data
 * is held, and a click on the icon passes the slot's index to mClicked.
 */
using System;
using UnityEngine;
using Common;

public class UIMountFoodUnit
{
  private byte mIndex = 0;
  private GameObject m_UnitGo = null;
  private UIGameItemEx2 mGameItemUnit = null;
  private GameObject mAddGo = null;
  public T3GameClient.SelectUnit mUnitInfo = null;
  public Common.ByteDelegate mClicked = null;

  public void Init(GameObject obj, byte i)
  {
    if (obj == null)
      return;
    this.m_UnitGo = obj;
    this.mGameItemUnit = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, "it0");
    if (this.mGameItemUnit != null)
      this.mGameItemUnit.SetOnClicked(new UIGameItemEx2.HandleItemClicked(this.OnButtonClicked));
    this.mAddGo = ObjectCommon.GetChild(obj, "add");
    // This index is what mClicked receives, which tells the listener which slot was clicked.
    this.mIndex = i;
  }

  public void FillData(T3GameClient.SelectUnit unitInfo)
  {
    // If the icon or the marker was not found in Init, nothing changes, and the slot keeps
    // reporting empty.
    if (unitInfo == null || this.mGameItemUnit == null || this.mAddGo == null)
      return;
    this.mUnitInfo = unitInfo;
    this.mGameItemUnit.SetInfo(this.mUnitInfo.mItemSlot.InvType, this.mUnitInfo.mItemSlot.Slot);
    this.mAddGo.SetActive(false);
  }

  private void OnButtonClicked(UIGameItemEx2 currentItem)
  {
    if (this.mClicked == null)
      return;
    // The click is reported even when the slot is empty.
    this.mClicked(this.mIndex);
  }

  public void Clear()
  {
    this.mUnitInfo = null;
    if (this.mGameItemUnit != null)
      this.mGameItemUnit.Clear();
    if (!(this.mAddGo != null))
      return;
    this.mAddGo.SetActive(true);
  }

  public bool IsEmpty()
  {
    return this.mUnitInfo == null;
  }

  public void ReleaseObj()
  {
    // Drops the object references but keeps mUnitInfo and mClicked, so IsEmpty and clicks are
    // unaffected.
    this.m_UnitGo = null;
    this.mGameItemUnit = null;
    this.mAddGo = null;
  }
}
