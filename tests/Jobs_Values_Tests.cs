using UnityEngine;
using Xunit;

// Values the windows' views show: an item cell's count (UIGameItemEx2's l2), from the press that
// opens its window (ItemsWorld, TestSupport); each test closes the windows it opened.
[Collection("Engine")]
public class Jobs_Values_Tests
{
    // The gift box (giftbox.sitem, 3602) used from its tip in the bag: the choice window's cells
    // count its rewards, nothing for the one fire.sitem and 2 for the two rubies.
    [Fact]
    public void AGiftsChoicesShowHowManyOfEachItGives()
    {
        ItemsWorld.Enter();
        ItemsWorld.Bag(2, 0, 3602);
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        try
        {
            TestSupport.Click(bag.transform.Find("Anchor/Window/ListView").gameObject, "0");
            TestSupport.Click(TestSupport.Open("tips_panel", "UIToolTipPanel").gameObject, "Anchor/button/btn0");
            Transform choices = TestSupport.Open("gift_select_panel", "CGiftSelectPanel").transform.Find("Anchor/Window/ListView");
            Assert.Equal("", choices.Find("0/it/l2").GetComponent<UILabel>().text);
            Assert.Equal("2", choices.Find("1/it/l2").GetComponent<UILabel>().text);
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            Jobs_Gems_Tests.CloseAll("gift_select_panel", "tips_panel", "package_panel");
        }
    }
}
