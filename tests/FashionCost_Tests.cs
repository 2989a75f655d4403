using Xunit;
using ZenraLix;
using ZentaRix;

// The fashion advance costs: the server's cost reply, read by MsgFashion as the message loop hands
// it over, reaches FashionAdvanceManager, where the advance panel takes its prices.
public class FashionCost_Tests
{
    [Fact]
    public void AdvanceCostReplyGivesThePanelsPrices()
    {
        PBMsgFashionAdvanceCostResponse reply = new PBMsgFashionAdvanceCostResponse();
        reply.fa_cost = 1000;
        reply.lagacy_ubyb_cost = 20;
        reply.lagacy_ubm_cost = 500;
        reply.ret_code = (int)Common.ERROR_CODE.ERROR_SUCCESSED;
        BitMemStream wire = new BitMemStream(false);
        wire.WirtePB(reply);
        BitMemStream inbox = new BitMemStream(true);
        inbox.LoadBytes(wire.Buffer(), 4, (int)wire.Length());

        FashionAdvanceManager manager = T3GameClient.Singleton<FashionAdvanceManager>.GetInstance();
        manager.ResetInfo();
        LorvoNor.MsgFashion.onReceiveCombineCost(ref inbox);

        Assert.Equal(1000, manager.GetUBMCost());
        Assert.Equal(500, manager.GetLegacyUBMCost());
        Assert.Equal(20, manager.GetLegacyUBYBCost());
    }
}
