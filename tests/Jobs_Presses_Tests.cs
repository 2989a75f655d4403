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

    // The level board's second player (Bob, 4242): his row's head opens his menu.
    [Fact]
    public void RankRowHeadOpensThePlayersMenu()
    {
        SocialWorld.Enter();
        TestSupport.Menu(103);
        GameUIPanelBase rank = TestSupport.Open("rank_panel", "UIRankPanelDev");
        TestSupport.Request(EDalrotecMessageId.MSG_RankInfo_Request);
        PBMsgCharRankResponse board = new PBMsgCharRankResponse { rank_scope = 0, rank_ty = (int)ERankType.ERank_PlayerLevel };
        board.rank_chars.Add(new PBMsgRankCharNode { char_id = 4141, char_name = "Ann", char_level = 30 });
        board.rank_chars.Add(new PBMsgRankCharNode { char_id = 4242, char_name = "Bob", char_level = 20 });
        TestSupport.Deliver(EDalrotecMessageId.MSG_CharRank_Response, board);
        UIListItem bob = rank.transform.Find("Anchor/Window/listview2/ListView").GetComponentsInChildren<UIListItem>().Single(r => r.index == 1);
        TestSupport.Click(bob.gameObject, "head/ss");
        TestSupport.Open("function_menu_panel", "UIPlayerMenu");
        Assert.Equal(4242UL, Singleton<PlayerMenuManager>.GetInstance().PlayerId);
        TestSupport.Close("function_menu_panel");
        TestSupport.Close("rank_panel");
    }
}
