using System.Linq;
using UnityEngine;
using Xunit;
using ZentaRix;

// A window left by its own close button, and a confirmation declined, as a player does in the world.
[Collection("Engine")]
public class Jobs_LeaveAndDecline_Tests
{
    // The mail window opened from the main screen closes by its close button.
    [Fact]
    public void MailLeftByItsCloseButton()
    {
        TestSupport.EnterWorld();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/mail");
        GameUIPanelBase mail = TestSupport.Open("mail_panel", "CMailPanel");
        TestSupport.Click(mail.gameObject, "trAnchor/Btn0");
        Assert.True(TestSupport.StepUntil(() => !TestSupport.Visible("mail_panel"), 20));
    }

    // Eve is a friend; her removal, asked from her menu, is declined by the confirmation's cancel
    // button, then by its close button: the window goes and nothing is asked of the server.
    [Fact]
    public void AFriendsRemovalDeclinedAsksNothing()
    {
        GameServer server = TestSupport.EnterWorld();
        GameUIPanelBase menu = SocialWorld.MainMenu();
        PBMsgFriendAddTFriendsNotice friend = new PBMsgFriendAddTFriendsNotice();
        friend.friend_infos.Add(new PBCharTFriend { friend_type = EFriendType.EFriendType_Normal, char_base = new PBCharFriendBase { char_id = 9191, char_name = "Eve", char_level = 20 } });
        TestSupport.Deliver(EDalrotecMessageId.MSG_AddTFriends_Notice, friend);
        TestSupport.Click(menu.gameObject, "CAnchor/Window/Chat/friends");
        GameUIPanelBase friends = TestSupport.Open("friends_panel", "CFriendPanel");
        TestSupport.Click(friends.gameObject, "Anchor/Friends/Tab0");
        Transform contacts = friends.transform.Find("Anchor/Friends/contacts/List0/ListView");
        foreach (string button in new[] { "Anchor/Window/b3", "Anchor/Window/b1" })
        {
            TestSupport.Click(contacts.Cast<Transform>().First(r => r.gameObject.activeSelf && r.Find("l0").GetComponent<UILabel>().text == "Eve").gameObject, "it1/b1");
            GameUIPanelBase playerMenu = TestSupport.Open("function_menu_panel", "UIPlayerMenu");
            TestSupport.Click(playerMenu.transform.Find("Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1/it3").gameObject, ".");
            TestSupport.Click(TestSupport.Open("affirm_panel", "CAffirmPanel").gameObject, button);
            Assert.True(TestSupport.StepUntil(() => !TestSupport.Visible("affirm_panel"), 20));
        }
        TestSupport.Steps(30);
        Assert.DoesNotContain(server.Received, l => l == "MSG_RemoveFriendRequest 1=9191");
        TestSupport.Close("friends_panel");
    }
}
