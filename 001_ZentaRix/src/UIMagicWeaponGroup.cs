/*
 * Binds one list row's widgets once in Init, then fills them from a PetBookGroup in Flush. The
 * names, bonus texts and collection state come from PetBookManager, and the weapon data comes from
 * SheetManager. SetPetGroupInfo stores the group and redraws the row at once, and Flush can be
 * called again whenever the collection state changes. The activate button hides itself outside the
 * activatable state and checks that state again before it sends the request.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;
using GalsaTix;
using T3GameClient;

/// <summary>
/// One row of the collection list of CFabaoCollect: a collection group (PetBookGroup) with its
/// name, its group and slot bonuses, the weapon of each slot ("it0", "it1", ..., grey until
/// collected) and the button that activates the group once every slot is collected.
/// </summary>
class UIMagicWeaponGroup : EXUIListItemTest
{
    private PetBookGroup mGroup = null;
    private UILabel mName = null;
    private UILabel mGroupProperty = null;
    private UILabel mSlotProperty = null;
    private GameObject mActivateBtn = null;
    private List<UIGameItemEx2> mSlotItems = new List<UIGameItemEx2>();

    public override void Init(GameObject obj)
    {
        // A null object leaves the row unbound, and base.Init is not called.
        if (null == obj)
        {
            return;
        }
        base.Init(obj);

        mName = ObjectCommon.GetChildUILabel(obj, "name");
        mGroupProperty = ObjectCommon.GetChildUILabel(obj, "pro0");
        mSlotProperty = ObjectCommon.GetChildUILabel(obj, "pro1");

        UIButton button = ObjectCommon.GetChildUIButton(obj, "btn");
        if (null != button)
        {
            mActivateBtn = button.gameObject;
            EventDelegate.Set(button.onClick, OnClickActivate);
        }

        // The slot widgets run from "it0" up to the first one missing.
        mSlotItems.Clear();
        // Example: children it0, it1 and it2 but no it3 give three slot items; if it1 is absent,
        // the count stops at one even though it2 exists.
        for (int i = 0; ; ++i)
        {
            GameObject slotObj = ObjectCommon.GetChild(obj, "it" + i, false);
            if (null == slotObj)
            {
                break;
            }
            // Every slot object found gets a new UIGameItemEx2 component added by this call.
            mSlotItems.Add(slotObj.AddComponent<UIGameItemEx2>());
        }
    }

    public override void Release()
    {
        mGroup = null;
        mName = null;
        mGroupProperty = null;
        mSlotProperty = null;
        mActivateBtn = null;
        mSlotItems.Clear();
        base.Release();
    }

    public void SetPetGroupInfo(PetBookGroup group)
    {
        mGroup = group;
        Flush();
    }

    /// <summary>
    /// Redraws the row from the group and the current collection state.
    /// </summary>
    public void Flush()
    {
        // Nothing is drawn until a group has been set.
        if (null == mGroup)
        {
            return;
        }

        PetBookManager bookManager = Singleton<PetBookManager>.GetInstance();

        if (null != mName)
        {
            mName.text = StringManagerParser.instance().GetStaticStringVal(mGroup.mNameKey);
        }

        if (null != mGroupProperty)
        {
            mGroupProperty.text = bookManager.GetGroupPropertyStr(mGroup);
        }

        if (null != mSlotProperty)
        {
            mSlotProperty.text = bookManager.GetSlotPropertyStr(mGroup);
        }

        for (int i = 0; i < mSlotItems.Count; ++i)
        {
            UIGameItemEx2 slotItem = mSlotItems[i];
            if (null == slotItem)
            {
                continue;
            }

            // Widget i shows slot i of the group; widgets past the end of mSlotInfoList, and
            // widgets whose sheet is not found, are cleared.
            PetBookSlot slot = (null != mGroup.mSlotInfoList && i < mGroup.mSlotInfoList.Count) ? mGroup.mSlotInfoList[i] : null;
            MagicWeaponSheet sheet = (null != slot) ? Singleton<SheetManager>.GetInstance().GetMagicWeaponSheet(slot.mShowSheet) : null;
            if (null == sheet)
            {
                slotItem.Clear();
                continue;
            }

            slotItem.SetMagicWeapon(sheet);
            // A slot whose pet is not activated is shown grey.
            slotItem.SetGrey(!bookManager.IsPetActivate(slot));
        }

        if (null != mActivateBtn)
        {
            // The button is shown only in the CanActivate state.
            mActivateBtn.SetActive(bookManager.GetBookGroupState(mGroup) == TPetBookGroupState.TPBGroup_CanActivate);
        }
    }

    private void OnClickActivate()
    {
        if (null == mGroup)
        {
            return;
        }

        // The state is checked again at click time, so the request is sent only while the group
        // can still be activated.
        if (Singleton<PetBookManager>.GetInstance().GetBookGroupState(mGroup) != TPetBookGroupState.TPBGroup_CanActivate)
        {
            return;
        }

        Singleton<PetBookManager>.GetInstance().SendActivateGroupRequest(mGroup.mId);
    }
}
