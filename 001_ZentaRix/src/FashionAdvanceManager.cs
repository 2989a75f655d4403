using BellaZo;
using T3GameClient;
using ZentaRix;

/// <summary>
/// Advancing fashions: holds the main and vice fashion the advance panel has picked, the
/// advance target and materials read from the main fashion's sheet, and the costs the server
/// sends for the main fashion (MsgFashion fills them).
/// </summary>
public class FashionAdvanceManager : Singleton<FashionAdvanceManager>
{
    private Common.FashioAdvanceMode mFashionMode = Common.FashioAdvanceMode.Unknown;
    private INVENTORY.TInvLocation mMainInvLoc;
    private INVENTORY.TInvLocation mViceInvLoc;
    private ItemSheet mMainFashionSheet;
    private ItemSheet mViceFashionSheet;
    private int mUBMCost;
    private int mLegacyUBMCost;
    private int mLegacyUBYBCost;

    /// <summary>
    /// Picks from the selection list come back as GEClickFashionItem; FashionMode tells which slot
    /// they fill.
    /// </summary>
    public void Init()
    {
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEClickFashionItem, OnClickFashionItem);
    }

    public void Clear()
    {
        ResetInfo();
    }

    public void ResetInfo()
    {
        mFashionMode = Common.FashioAdvanceMode.Unknown;
        mMainInvLoc = null;
        mMainFashionSheet = null;
        ClearViceFashion();
        ClearCost();
    }

    public void ClearViceFashion()
    {
        mViceInvLoc = null;
        mViceFashionSheet = null;
    }

    void ClearCost()
    {
        mUBMCost = 0;
        mLegacyUBMCost = 0;
        mLegacyUBYBCost = 0;
    }

    /// <summary>
    /// The slot the next pick from the selection list fills.
    /// </summary>
    public Common.FashioAdvanceMode FashionMode
    {
        get { return mFashionMode; }
        set { mFashionMode = value; }
    }

    public INVENTORY.TInvLocation MainInvLoc
    {
        get { return mMainInvLoc; }
    }

    public INVENTORY.TInvLocation ViceInvLoc
    {
        get { return mViceInvLoc; }
    }

    public ItemSheet MainFashionSheet
    {
        get { return mMainFashionSheet; }
    }

    public ItemSheet ViceFashionSheet
    {
        get { return mViceFashionSheet; }
    }

    public bool MainFashionFilled
    {
        get { return mMainInvLoc != null && mMainFashionSheet != null; }
    }

    /// <summary>
    /// Bag slot of the main fashion; -1 when none is picked or it is not in the bag.
    /// </summary>
    public int ItemIndex
    {
        get
        {
            if (mMainInvLoc == null || mMainInvLoc.InvType != INVENTORY.TInventory.enBag)
            {
                return -1;
            }
            return mMainInvLoc.Slot;
        }
    }

    /// <summary>
    /// The fashion the main fashion advances into, named by its sheet; null when it has none.
    /// </summary>
    public ItemSheet AdvanceFashionSheet
    {
        get
        {
            if (mMainFashionSheet == null)
            {
                return null;
            }
            string advanceSheet = mMainFashionSheet.GetFashionAdvanceSheet;
            if (string.IsNullOrEmpty(advanceSheet))
            {
                return null;
            }
            return Singleton<SheetManager>.GetInstance().GetItemSheet(advanceSheet);
        }
    }

    /// <summary>
    /// Lingqi cost of the advance; int.MaxValue when no main fashion is picked.
    /// </summary>
    public int GetComsumeLingQi()
    {
        if (mMainFashionSheet == null)
        {
            return int.MaxValue;
        }
        return mMainFashionSheet.FashionComsumeLingQi;
    }

    public int GetUBMCost()
    {
        return mUBMCost;
    }

    public int GetLegacyUBMCost()
    {
        return mLegacyUBMCost;
    }

    public int GetLegacyUBYBCost()
    {
        return mLegacyUBYBCost;
    }

    /// <summary>
    /// Level the player needs for the advanced fashion; int.MaxValue when there is none.
    /// </summary>
    public int getAdvanceFashionLevel()
    {
        ItemSheet advanceSheet = AdvanceFashionSheet;
        if (advanceSheet == null)
        {
            return int.MaxValue;
        }
        return advanceSheet.userMinLevel;
    }

    /// <summary>
    /// The vice fashion must be the same fashion as the main one.
    /// </summary>
    public bool checkSameSheet()
    {
        if (mMainFashionSheet == null || mViceFashionSheet == null)
        {
            return false;
        }
        return mMainFashionSheet.sheetID.ID == mViceFashionSheet.sheetID.ID;
    }

    /// <summary>
    /// Material at index of the main fashion's consume list; null past its end.
    /// </summary>
    public ItemSheet GetMaterialSheet(int index)
    {
        DfnFashionComsume comsume = GetComsume(index);
        if (comsume == null || string.IsNullOrEmpty(comsume.Sheet))
        {
            return null;
        }
        return Singleton<SheetManager>.GetInstance().GetItemSheet(comsume.Sheet);
    }

    /// <summary>
    /// Count needed of the material at index; uint.MaxValue past the list's end.
    /// </summary>
    public uint GetMaterialNumber(int index)
    {
        DfnFashionComsume comsume = GetComsume(index);
        if (comsume == null)
        {
            return uint.MaxValue;
        }
        return comsume.Number;
    }

    DfnFashionComsume GetComsume(int index)
    {
        if (mMainFashionSheet == null || mMainFashionSheet.FashionComsume == null)
        {
            return null;
        }
        if (index < 0 || index >= mMainFashionSheet.FashionComsume.Count)
        {
            return null;
        }
        return mMainFashionSheet.FashionComsume[index];
    }

    public void SendAdvance(bool legacyPro)
    {
        if (mMainInvLoc == null || mViceInvLoc == null)
        {
            return;
        }
        LorvoNor.MsgFashion.sendFashionAdvanceRequest(ToPBMsgSlot(mMainInvLoc), ToPBMsgSlot(mViceInvLoc), legacyPro);
    }

    /// <summary>
    /// The bag location as the fashion messages send it (FashionTransManager uses it too).
    /// </summary>
    internal static PBMsgSlot ToPBMsgSlot(INVENTORY.TInvLocation invLoc)
    {
        PBMsgSlot pbSlot = new PBMsgSlot();
        pbSlot.inv_type = (int)invLoc.InvType;
        pbSlot.slot = invLoc.Slot;
        return pbSlot;
    }

    /// <summary>
    /// A main pick replaces the main fashion and asks the server for its costs; a vice pick fills
    /// the vice slot.
    /// </summary>
    void OnClickFashionItem(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() <= 0)
        {
            return;
        }
        INVENTORY.TInvLocation invLoc = eve.GetParameter<INVENTORY.TInvLocation>(0);
        if (invLoc == null)
        {
            return;
        }
        ItemSheet sheet = Singleton<PlayerInvManager>.GetInstance().GetItemSheet(invLoc);
        if (sheet == null)
        {
            return;
        }

        if (mFashionMode == Common.FashioAdvanceMode.MainFashion)
        {
            ClearCost();
            mMainInvLoc = invLoc;
            mMainFashionSheet = sheet;
            LorvoNor.MsgFashion.SendFashionAdvanceCost(ToPBMsgSlot(invLoc));
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFlushMainFashionInfo);
        }
        else if (mFashionMode == Common.FashioAdvanceMode.ViceFashion)
        {
            mViceInvLoc = invLoc;
            mViceFashionSheet = sheet;
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFlushViceFashionInfo);
        }
    }

    /// <summary>
    /// On success the panel clears itself (GEClearFashionInfo), which also resets this manager.
    /// </summary>
    public void onReceiveAdvance(PBMsgFashionAdvanceResponse response)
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
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEClearFashionInfo);
    }

    public void onReceiveCombineCost(PBMsgFashionAdvanceCostResponse response)
    {
        if (response == null)
        {
            return;
        }
        if (response.ret_code != (int)Common.ERROR_CODE.ERROR_SUCCESSED)
        {
            ClearCost();
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(((Common.ERROR_CODE)response.ret_code).ToString());
        }
        else
        {
            mUBMCost = response.fa_cost;
            mLegacyUBYBCost = response.lagacy_ubyb_cost;
            mLegacyUBMCost = response.lagacy_ubm_cost;
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEFlushFashionMoney);
    }
}
