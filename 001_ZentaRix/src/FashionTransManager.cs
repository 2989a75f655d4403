using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using ZentaRix;

/// <summary>
/// Fashion transfer: moves the main fashion's properties onto the vice fashion. Holds the price
/// table the server sends (USER:FASHION_TRANS_PRICE, one price per fashion quality) and the rules
/// for which pairs may be transferred.
/// </summary>
public class FashionTransManager : Singleton<FashionTransManager>
{
    /// <summary>
    /// Index is the main fashion's quality.
    /// </summary>
    private List<int> mTransPrices = new List<int>();

    /// <summary>
    /// A count, then one price per quality starting at quality 0.
    /// </summary>
    public void OnImpulseFashionTransPrice(ref ZenraLix.BitMemStream impulse)
    {
        mTransPrices.Clear();
        ushort count = 0;
        impulse.Serial(ref count);
        for (ushort i = 0; i < count; ++i)
        {
            int price = 0;
            impulse.Serial(ref price);
            mTransPrices.Add(price);
        }
    }

    /// <summary>
    /// A transferable fashion is a fashion piece with a transform type.
    /// </summary>
    bool CanTransSheet(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return false;
        }
        return Common.ItemTypeSupport.isFashion(sheet.m_ItemType) && sheet.fashionType != 0;
    }

    public bool mainFashionCanTrans(GameItemSlot item)
    {
        return item != null && CanTransSheet(item.GetSheet());
    }

    public bool viceFashionCanTrans(GameItemSlot item)
    {
        return item != null && CanTransSheet(item.GetSheet());
    }

    /// <summary>
    /// Both must be transferable, different fashions, of the same kind and transform type; msg
    /// names the first rule broken.
    /// </summary>
    public bool CanTrans(ItemSheet mainSheet, ItemSheet viceSheet, out string msg)
    {
        msg = string.Empty;
        if (!CanTransSheet(mainSheet))
        {
            msg = "FATRANS_INVMAIN";
            return false;
        }
        if (!CanTransSheet(viceSheet))
        {
            msg = "FATRANS_INVVICE";
            return false;
        }
        if (mainSheet.sheetID.ID == viceSheet.sheetID.ID)
        {
            msg = "FATRANS_SAMEITEM";
            return false;
        }
        if (mainSheet.m_ItemType != viceSheet.m_ItemType || mainSheet.fashionType != viceSheet.fashionType)
        {
            msg = "FATRANS_INVVICE";
            return false;
        }
        return true;
    }

    /// <summary>
    /// The item the transfer yields keeps the vice fashion's look; null when the pair cannot be
    /// transferred.
    /// </summary>
    public ItemSheet GetTransTarget(GameItemSlot mainItem, GameItemSlot viceItem)
    {
        if (mainItem == null || viceItem == null)
        {
            return null;
        }
        ItemSheet viceSheet = viceItem.GetSheet();
        string msg;
        if (!CanTrans(mainItem.GetSheet(), viceSheet, out msg))
        {
            return null;
        }
        return viceSheet;
    }

    /// <summary>
    /// Price for the main fashion's quality; false when the pair cannot be transferred or the
    /// server sent no price for that quality.
    /// </summary>
    public bool ComputeTransPrice(GameItemSlot mainItem, GameItemSlot viceItem, out int price)
    {
        price = 0;
        if (mainItem == null || viceItem == null)
        {
            return false;
        }
        ItemSheet mainSheet = mainItem.GetSheet();
        string msg;
        if (!CanTrans(mainSheet, viceItem.GetSheet(), out msg))
        {
            return false;
        }
        uint quality = mainSheet.FashionQuality;
        if (quality >= (uint)mTransPrices.Count)
        {
            return false;
        }
        price = mTransPrices[(int)quality];
        return true;
    }

    public void SendFashionTransQuest(INVENTORY.TInvLocation mainInvLoc, INVENTORY.TInvLocation viceInvLoc)
    {
        if (mainInvLoc == null || viceInvLoc == null)
        {
            return;
        }
        LorvoNor.MsgFashion.sendFashionTransRequest(FashionAdvanceManager.ToPBMsgSlot(mainInvLoc), FashionAdvanceManager.ToPBMsgSlot(viceInvLoc));
    }

    /// <summary>
    /// Success tells the panel (GEFahsTransSuccess), which then drops both picks; a failure shows
    /// the code's message.
    /// </summary>
    public void OnTransSuccess(PBMsgFashionTransResponse response)
    {
        if (response == null)
        {
            return;
        }
        if (response.ret_code != (int)Common.ERROR_CODE.ERROR_SUCCESSED)
        {
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(((Common.ERROR_CODE)response.ret_code).ToString());
            return;
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFahsTransSuccess);
    }
}
