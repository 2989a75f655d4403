using UnityEngine;
using Common;
using BellaZo;
using T3GameClient;

/// <summary>
/// One of the break-down slots of CFabaoCollect ("p1/P0/it0" to "it7"): slot i shows the weapon
/// whose id is CFabaoCollect.m_FoodIds[i]. Clicking a filled slot takes the weapon out again.
/// </summary>
public class ResolveMagic
{
    private int mIndex = 0;
    private UIGameItemEx2 mGameItem = null;
    private ulong mPetId = 0;

    /// <summary>
    /// A null obj leaves the slot without a widget, so FillData and Clear do nothing.
    /// </summary>
    public void Init(GameObject obj, int index)
    {
        mIndex = index;
        if (null == obj)
        {
            return;
        }

        mGameItem = obj.AddComponent<UIGameItemEx2>();
        if (null != mGameItem)
        {
            mGameItem.SetOnClicked(OnMagicClicked);
        }
    }

    /// <summary>
    /// Shows the weapon; an id that names no weapon of the player leaves the slot as it was.
    /// </summary>
    public void FillData(ulong petId)
    {
        MagicWeapon magicWeapon = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(petId);
        if (null == magicWeapon)
        {
            return;
        }

        MagicWeaponSheet sheet = magicWeapon.GetSheet();
        if (null == sheet)
        {
            return;
        }

        mPetId = petId;
        if (null != mGameItem)
        {
            mGameItem.SetMagicWeapon(sheet, magicWeapon.GetLevel(), false);
        }
    }

    public void Clear()
    {
        mPetId = 0;
        if (null != mGameItem)
        {
            mGameItem.Clear();
        }
    }

    /// <summary>
    /// Empties the slot and its id, then lets the panel recount the rewards (GEClearResolvePet).
    /// </summary>
    private void OnMagicClicked(UIGameItemEx2 item)
    {
        if (0 == mPetId)
        {
            return;
        }

        if (mIndex >= 0 && mIndex < CFabaoCollect.m_FoodIds.Length)
        {
            CFabaoCollect.m_FoodIds[mIndex] = 0;
        }
        Clear();

        ClientEventManager.GetInstance().AddEvent(GameEventID.GEClearResolvePet);
    }
}
