using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Jobs that stopped at the data they read (configs, sheets, views): each from its press in the
// program's own windows, the request seen at the stand-in server and its answer drawn; each test
// closes the windows it opened.
[Collection("Engine")]
public class Jobs_Data_Tests
{
    static string Text(Component panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The pet list opens its rows up to max_slot (4) and locks the rest; with the container
    // config's cost item (pet_jar.sitem, 3805) in the bag, the train page's put-back asks to
    // confirm and, confirmed, sends the pet's id.
    [Fact]
    public void APetIsPutBackIntoItsContainerOnceConfirmed()
    {
        GameUIPanelBase background = PetsWorld.Open(PetsWorld.Pet(90, PetsWorld.Cat, "Tom", 2));
        ItemsWorld.Bag(2, 0, 3805);
        try
        {
            Transform list = background.transform.Find("Anchor/Bgwindow/listview/ListView");
            Assert.Equal("AddOtherPet", Text(list, "3/tip"));
            Assert.Equal("AddUpperlimit", Text(list, "4/tip"));

            Jobs_Guild2_Tests.Confirmed(PetsWorld.Train().transform, "Anchor/zizhi/P1/btn3");
            Assert.Equal("MSG_PetContainer_Request 1=90", TestSupport.Request(EDalrotecMessageId.MSG_PetContainer_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetContainer_Response, new PBPetContainerResponse { ret_code = 1 });
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("affirm_panel");
        }
    }
}
