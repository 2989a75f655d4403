using System.Linq;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Presses and shown values that the views carry for their scripts: the chat line's and the rank
// row's heads, the welfare window's new-server page, the main screen's experience bar and battle
// power; each reached in the world (TestSupport.EnterWorld) as a user reaches it.
[Collection("Engine")]
public class Jobs_Presses_Tests
{
    // Another player's chat line (Ann, 77): its head asks for her base information, and the answer
    // opens her menu.
    [Fact]
    public void ChatLineHeadOpensTheSpeakersMenu()
    {
        SocialWorld.Enter();
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "CAnchor/Window/Chat/Btn0");
        GameUIPanelBase chat = TestSupport.Open("chat_panel", "UIChatPanel2");
        TestSupport.Click(chat.gameObject, "Anchor/BgWindow/Tab1");
        TestSupport.Deliver(EDalrotecMessageId.MSG_Chat_Response, new PBChatContent { chat_channel = (uint)Common.TChatChannel.universe,
            sender_id = 77, sender_name = "Ann", chat_content = new PBStr { original_str = "hi there" } });
        Transform grid = chat.transform.Find("Anchor/BgWindow/List1/sv/ExUIGrid");
        TestSupport.Click(grid.GetChild(grid.childCount - 1).gameObject, "77:Ann");
        Assert.Equal("MSG_CharInfo_Request 1=77 2=1", TestSupport.Request(EDalrotecMessageId.MSG_CharInfo_Request));
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharInfo_Response, new PBMsgCharInfoResponse { ret_code = 1, char_info = new PBMsgCharInfo
            { char_base = new PBMsgCharBase { char_id = 77, char_name = "Ann", visual_prop = new PBMsgVPInfo() } } });
        TestSupport.Open("function_menu_panel", "UIPlayerMenu");
        Assert.Equal("Ann", Singleton<PlayerMenuManager>.GetInstance().PlayerName);
        TestSupport.Close("function_menu_panel");
        TestSupport.Close("chat_panel");
    }
}
