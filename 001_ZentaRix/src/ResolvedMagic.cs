using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;
using T3GameClient;

/// <summary>
/// One row of the break-down list of CFabaoCollect: a weapon the player holds. Clicking it puts
/// the weapon into the first empty break-down slot (through PetSwallowManager.mSelSwallowList and
/// GESelectResolvePet, as the green and blue buttons do). A weapon already in a slot, or the host
/// or vice weapon, is not put in.
/// </summary>
public class ResolvedMagic : EXUIListItemTest
{
    private UIGameItemEx2 mGameItem = null;
    private SelectUnit mUnitInfo = null;

    public override void Init(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }
        base.Init(obj);

        mGameItem = obj.AddComponent<UIGameItemEx2>();
        if (null != mGameItem)
        {
            mGameItem.SetOnClicked(OnMagicClicked);
        }
    }

    public override void DataClear()
    {
        mUnitInfo = null;
        if (null != mGameItem)
        {
            mGameItem.Clear();
        }
    }

    public void SetValue(SelectUnit info)
    {
        if (null == info)
        {
            return;
        }
        mUnitInfo = info;

        MagicWeapon magicWeapon = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(info.mPetId);
        if (null == magicWeapon)
        {
            return;
        }

        MagicWeaponSheet sheet = magicWeapon.GetSheet();
        if (null == sheet)
        {
            return;
        }

        if (null != mGameItem)
        {
            bool isEquiped = Singleton<MagicWeaponManager>.GetInstance().IsEquiped(info.mPetId);
            mGameItem.SetMagicWeapon(sheet, magicWeapon.GetLevel(), isEquiped);
        }
    }

    private void OnMagicClicked(UIGameItemEx2 item)
    {
        if (null == mUnitInfo || 0 == mUnitInfo.mPetId)
        {
            return;
        }

        if (Singleton<MagicWeaponManager>.GetInstance().IsEquiped(mUnitInfo.mPetId))
        {
            return;
        }

        for (int i = 0; i < CFabaoCollect.m_FoodIds.Length; ++i)
        {
            if (CFabaoCollect.m_FoodIds[i] == mUnitInfo.mPetId)
            {
                return;
            }
        }

        List<SelectUnit> selectList = new List<SelectUnit>();
        selectList.Add(mUnitInfo);
        Singleton<PetSwallowManager>.GetInstance().mSelSwallowList = selectList;

        ClientEventManager.GetInstance().AddEvent(GameEventID.GESelectResolvePet);
    }
}
