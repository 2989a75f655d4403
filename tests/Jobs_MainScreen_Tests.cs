using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

// The main screen as a user finds it in the world (TestSupport.EnterWorld): the menu panel
// (CUIMenuPanel) builds a button for each entry of the shipped menu config on the side its dir
// names, and a press opens the entry's window (MenuNodeClass: GEUIOPENByID, OpenUIManager); its
// arrows fold the rows away; the head's VIP button (CUIHeadPanel).
[Collection("Engine")]
public class Jobs_MainScreen_Tests
{
    // Hidden and shown again, as a map change does, the menu keeps one button per entry (the panel
    // clears the list it kept at its last show, which must not be MenuManager's own), each shown in
    // the top or bottom row (none under the fixed window, which the panel keeps hidden): the mail's
    // among the bottom ones opens the mail window.
    [Fact]
    public void MenuShowsAButtonPerShippedEntryAndOnePressedOpensItsWindow()
    {
        TestSupport.EnterWorld();
        GameUIManager.instance.ShowMainWindow(false);
        TestSupport.Steps(5);
        GameUIManager.instance.ShowMainWindow(true);

        XmlDocument config = new XmlDocument();
        config.Load(Path.Combine(Application.streamingAssetsPath, "DataAndroid", "game", "config.ab", "menu.xml"));
        int[] perSide = new int[4];
        foreach (XmlElement entry in config.SelectNodes("//menu"))
        {
            perSide[int.Parse(entry.GetAttribute("dir"))]++;
            Assert.Equal(entry.GetAttribute("sprite"), TestSupport.MenuButton(int.Parse(entry.GetAttribute("id"))).name);
        }
        foreach (int dir in new[] { 0, 2, 3 })
        {
            // The side's buttons and its hidden template.
            Assert.Equal(perSide[dir] + 1, TestSupport.Find("main_interface_panel", "menu_panel/" + TestSupport.MenuSides[dir]).transform.childCount);
        }
        TestSupport.Menu(119);
        TestSupport.Open("mail_panel", "CMailPanel");
        TestSupport.Close("mail_panel");
    }

    // The arrows fold the top row, the bottom row with the chat strip, and the quest tracking
    // (its page, tasks or team, hidden once it has slid out) away, and bring them back.
    [Fact]
    public void MenuArrowsFoldTheRowsAndTheQuestTrackingAwayAndBack()
    {
        TestSupport.EnterWorld();
        Transform top = TestSupport.Find("main_interface_panel", "menu_panel/TopAnchor/parent").transform;
        Transform bottom = TestSupport.Find("main_interface_panel", "menu_panel/MLAnchor/Window").transform;
        GameObject quests = TestSupport.Find("main_interface_panel", "quest_tracking_panel/Anchor/Window/TaskList");
        if (!quests.activeSelf)
            quests = TestSupport.Find("main_interface_panel", "quest_tracking_panel/Anchor/Window/Team");
        Vector3 topShown = top.localPosition, bottomShown = bottom.localPosition;
        foreach (bool back in new[] { false, true })
        {
            TestSupport.Press("main_interface_panel", "menu_panel/TopAnchor/Btn3");
            TestSupport.Press("main_interface_panel", "menu_panel/MLAnchor/Btn0");
            TestSupport.Press("main_interface_panel", "quest_tracking_panel/Anchor/Window/Btn0");
            Assert.True(TestSupport.StepUntil(() => (top.localPosition == topShown) == back && (bottom.localPosition == bottomShown) == back
                && quests.activeSelf == back && !top.GetComponent<TweenPosition>().enabled && !bottom.GetComponent<TweenPosition>().enabled));
        }
    }

    // The VIP level the server sends shows on the head button and on the VIP page of the top-up
    // window it opens; an update of level and experience shows on both.
    [Fact]
    public void HeadVipButtonOpensTheTopUpWindow()
    {
        TestSupport.EnterWorld();
        Assert.True(TestSupport.StepUntil(() => GameUIManager.instance.IsPanelVisible("main_interface_panel")));
        UISprite vip = TestSupport.Find("main_interface_panel", "head_panel/HAnchor/Window/b_vip/Img").GetComponent<UISprite>();
        try
        {
            ServerDatabase.Send(("CHARACTER_INFO:VIP_LEVEL", 1));
            Assert.Equal("vip1", vip.spriteName);
            TestSupport.Press("main_interface_panel", "head_panel/HAnchor/Window/b_vip");
            Transform vipTab;
            UILabel level = ItemsWorld.VipPage(out vipTab).transform.Find("Anchor/Window/vip/lv1/pb/vip_level").GetComponent<UILabel>();
            Assert.Equal("VIP1", level.text);
            ServerDatabase.Send(("CHARACTER_INFO:VIP_LEVEL", 2), ("CHARACTER_INFO:VIP_EXP", 150));
            Assert.Equal("vip2", vip.spriteName);
            Assert.Equal("VIP2", level.text);
        }
        finally
        {
            ServerDatabase.Send(("CHARACTER_INFO:VIP_LEVEL", 0), ("CHARACTER_INFO:VIP_EXP", 0));
        }
        GameUIManager.instance.CloseWindowToRollback("top_up_panel");
        TestSupport.Steps(5);
        // Unloaded, as the game's unload timer does, so the next opening asks the mall info again.
        GameUIManager.instance.RemoveWindow("top_up_panel");
    }
}
