using UnityEngine;
using Common;
using BellaZo;
using T3GameClient;

/// <summary>
/// One row of the exchange list of CFabaoCollect: a weapon of the magic weapon exchange list, the
/// debris held against the debris it costs ("held/needed"), and the button that asks the server
/// to exchange the debris for the weapon.
/// </summary>
class UIExchangeWeapon : EXUIListItemTest
{
    private UIGameItemEx2 mGameItem = null;
    private UILabel mName = null;
    private UILabel mDebris = null;
    private uint mSheetId = 0;

    public override void Init(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }
        base.Init(obj);

        mGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, "it0");
        mName = ObjectCommon.GetChildUILabel(obj, "name");
        mDebris = ObjectCommon.GetChildUILabel(obj, "num");

        UIButton button = ObjectCommon.GetChildUIButton(obj, "btn");
        if (null != button)
        {
            EventDelegate.Set(button.onClick, OnClickExchange);
        }
    }

    public override void Release()
    {
        mGameItem = null;
        mName = null;
        mDebris = null;
        mSheetId = 0;
        base.Release();
    }

    /// <summary>
    /// itemSheet is the weapon's sheet name as the exchange list gives it; a name that is no magic
    /// weapon sheet leaves the row as it was.
    /// </summary>
    public void FlushItem(string itemSheet)
    {
        MagicWeaponSheet sheet = Singleton<SheetManager>.GetInstance().GetMagicWeaponSheet(itemSheet);
        if (null == sheet)
        {
            return;
        }
        mSheetId = sheet.sheetID.ID;

        if (null != mGameItem)
        {
            mGameItem.SetMagicWeapon(sheet);
        }

        if (null != mName)
        {
            mName.text = sheet.GetNameWithColor();
        }

        ExchangeSheetList exchangeSheet = Singleton<PetBagManager>.GetInstance().GetMagicExchangeSheet();
        if (null == exchangeSheet || null == mDebris)
        {
            return;
        }

        int needCount = exchangeSheet.GetExchangeDebrisCount(itemSheet);
        uint debrisSheetId = exchangeSheet.GetMagicExchangeDebrisSheetId(itemSheet);
        int heldCount = 0;
        if (null != Singleton<PetBagManager>.GetInstance().DebrisList)
        {
            foreach (DebrisInfo debris in Singleton<PetBagManager>.GetInstance().DebrisList)
            {
                if (null != debris && debris._SheetId == debrisSheetId)
                {
                    heldCount += debris._Count;
                }
            }
        }
        mDebris.text = string.Format("{0}/{1}", heldCount, needCount);
    }

    private void OnClickExchange()
    {
        if (0 == mSheetId)
        {
            return;
        }
        LorvoNor.MsgMagicWeapon.SendMagicWeaponExchange(mSheetId);
    }
}
