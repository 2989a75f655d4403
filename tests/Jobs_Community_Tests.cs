using System;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// Guild donation, the photo an achievement is shared with, a photo taken, an achievement claimed
// and the community link, as a player reaches them from the main screen's buttons: the request seen
// at the stand-in server, its reply sent back through NetManager and seen in the manager and the window.
[Collection("Engine")]
public class Jobs_Community_Tests
{
    static void Money(int yuanbao, int copper)
    {
        TestSupport.Deliver(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, new PBMsgUpdateCharMoneyNotice { unbound_yuanbao = yuanbao, unbound_money = copper });
    }

    // Menu 113 in a guild shows the user's premium currency and copper: copper under the 5000
    // minimum is refused unsent; premium currency is confirmed and donated, and the server's
    // answers show the guild's new funds and the user's premium left.
    [Fact]
    public void GuildDonationRefusesTooLittleCopperAndDonatesPremium()
    {
        GameServer server = TestSupport.EnterWorld();
        ActivityWorld.Guild(9);
        Money(50, 12000);
        try
        {
            TestSupport.Menu(113);
            GameUIPanelBase panel = TestSupport.Open("guild_donation_panel", "CGuildDonationPanel");
            UIInput amount = panel.transform.Find("Anchor/Window/InputMoney").GetComponent<UIInput>();
            UILabel premium = panel.transform.Find("Anchor/Window/P5/l1").GetComponent<UILabel>();
            Assert.Equal("50", premium.text);
            Assert.Equal("12000", panel.transform.Find("Anchor/Window/P6/l1").GetComponent<UILabel>().text);
            ActivityWorld.Shown();
            amount.value = "4000";
            TestSupport.Click(panel.gameObject, "Anchor/Window/Btn3");
            Assert.Contains("GuildDonateLimitTongqian", ActivityWorld.Shown());

            TestSupport.Click(panel.gameObject, "Anchor/Window/P1");
            amount.value = "20";
            TestSupport.Click(panel.gameObject, "Anchor/Window/Btn3");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            // 20 of it; its type, eGuildDonate_Blue, is the message's default and left out.
            Assert.Equal("MSG_GuildDonate_Request 4=20", TestSupport.Request(EDalrotecMessageId.MSG_GuildDonate_Request));
            PBGuildDonateResponse donated = new PBGuildDonateResponse { guild_money = 120, my_info = new PBGuildMember() };
            Assert.True(server.SendProto(EDalrotecMessageId.MSG_GuildDonate_Response, 1, donated));
            Assert.True(TestSupport.StepUntil(() => panel.transform.Find("Anchor/Window/P4/l1").GetComponent<UILabel>().text == "120"));
            Money(30, 12000);
            Assert.Equal("30", premium.text);
        }
        finally
        {
            TestSupport.Close("guild_donation_panel");
            Money(0, 0);
            ActivityWorld.Guild(0);
        }
    }

    // Two achievements as the server lists them, each with its goal (the progress its row shows):
    // the photo one done, rewarding two potions, its title linking to the photo window (menu 114)
    // with the quest's id, and the climb one in progress.
    static PBQuestChangeResponse Achievements()
    {
        PBQuestChangeResponse achievements = new PBQuestChangeResponse { ret_code = 1, op_type = 0 };
        achievements.quest_list.Add(new PBQuest { quest_id = 301, quest_type = (uint)Common.enQuestType.MISSION_TYPE_ACHIEVE, quest_state = 3,
            quest_title = "Photo <E=" + (int)Common.GameEventID.GEUIOPENByID + ",114,301>", goal = new PBGoal() });
        achievements.quest_list[0].rewards.Add(new PBReward { sheet_id = 2, quantity = 2 });
        achievements.quest_list.Add(new PBQuest { quest_id = 302, quest_type = (uint)Common.enQuestType.MISSION_TYPE_ACHIEVE, quest_state = 2, quest_title = "Climb", goal = new PBGoal() });
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestOther_Response, achievements);
        return achievements;
    }

    // The welfare window's achievement page, listing both.
    static Transform AchievementPage()
    {
        TestSupport.Menu(37);
        GameUIPanelBase welfare = TestSupport.Open("welfare_panel", "CWelfarePanel");
        TestSupport.Click(welfare.gameObject, "Anchor/Window/bgwindow/rAnchor/Tab2");
        Transform list = welfare.transform.Find("Anchor/Window/chengjiu/ListView");
        Assert.True(TestSupport.StepUntil(() => list.GetComponentsInChildren<UIListItem>().Length == 2));
        TestSupport.Steps(2);
        return list;
    }

    // A row of that page by its title.
    static GameObject Row(Transform list, string title)
    {
        return Array.Find(list.GetComponentsInChildren<UIListItem>(), r => r.transform.Find("name").GetComponent<UILabel>().text.StartsWith(title)).gameObject;
    }

    static void LeaveAchievements(PBQuestChangeResponse achievements)
    {
        achievements.op_type = (uint)Common.enQuestOpType.enRemove;
        TestSupport.Deliver(EDalrotecMessageId.MSG_QuestOther_Response, achievements);
        TestSupport.Close("photograph_panel");
        TestSupport.Close("welfare_panel");
    }

    // Menu 114 opens the photo window, and claims only an achievement it is given: from the main
    // screen nothing is claimed; from the welfare window's achievement, whose title links to it
    // with the quest's id, the award is asked for.
    [Fact]
    public void AchievementSharedFromItsTitleOpensThePhotoAndClaimsIt()
    {
        GameServer server = TestSupport.EnterWorld();
        PBQuestChangeResponse achievements = Achievements();
        try
        {
            int claimed = ActivityWorld.Count(server, "MSG_QuestCanAward_Request");
            TestSupport.Menu(114);
            TestSupport.Open("photograph_panel", "PhotographPanel");
            TestSupport.Steps(20);
            Assert.Equal(claimed, ActivityWorld.Count(server, "MSG_QuestCanAward_Request"));
            TestSupport.Close("photograph_panel");

            TestSupport.Click(Row(AchievementPage(), "Photo"), "name/Nodes");
            TestSupport.Open("photograph_panel", "PhotographPanel");
            Assert.Equal("MSG_QuestCanAward_Request 1=301", TestSupport.Request(EDalrotecMessageId.MSG_QuestCanAward_Request));
        }
        finally
        {
            LeaveAchievements(achievements);
        }
    }

    // The done achievement's row shows its reward (two potions), the one in progress none; the
    // done one removed by the server while the page shows, the row left for the other shows no reward.
    [Fact]
    public void AchievementRowShowsOnlyItsOwnReward()
    {
        TestSupport.EnterWorld();
        PBQuestChangeResponse achievements = Achievements();
        try
        {
            Transform list = AchievementPage();
            Assert.True(Row(list, "Photo").transform.Find("it0").gameObject.activeSelf);
            Assert.False(Row(list, "Climb").transform.Find("it0").gameObject.activeSelf);

            PBQuestChangeResponse done = new PBQuestChangeResponse { ret_code = 1, op_type = (uint)Common.enQuestOpType.enRemove };
            done.quest_list.Add(achievements.quest_list[0]);
            TestSupport.Deliver(EDalrotecMessageId.MSG_QuestOther_Response, done);
            Assert.True(TestSupport.StepUntil(() => list.GetComponentsInChildren<UIListItem>().Length == 1));
            Assert.False(Row(list, "Climb").transform.Find("it0").gameObject.activeSelf);
        }
        finally
        {
            LeaveAchievements(achievements);
        }
    }

    // The photo window (menu 114) shows the user's name. Held down, its left arrow turns the user's
    // model for the picture; let go, it stops. The photo taken is saved as a JPEG picture for
    // sharing. Photo mode hides the main screen; closed, it comes back.
    [Fact]
    public void PhotoWindowTurnsTheModelAndSavesThePictureTaken()
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(114);
        GameUIPanelBase photo = TestSupport.Open("photograph_panel", "PhotographPanel");
        Assert.Equal(TestSupport.CharacterName, photo.transform.Find("Anchor_b/Window/labelRoleName").GetComponent<UILabel>().text);
        TestSupport.Steps(20);
        Transform model = Singleton<EntityManager>.GetInstance().GetUserEntity().GetPosInstance().GetTransform();
        Quaternion facing = model.rotation;
        GameObject left = photo.transform.Find("Anchor_b/Window/btnL").gameObject;
        UICamera.Notify(left, "OnPress", true);
        TestSupport.Steps(10);
        UICamera.Notify(left, "OnPress", false);
        Quaternion turned = model.rotation;
        Assert.NotEqual(facing, turned);
        TestSupport.Steps(5);
        Assert.Equal(turned, model.rotation);
        string picture = Application.persistentDataPath + "/wxshare.jpg";
        System.IO.File.Delete(picture);
        TestSupport.Click(photo.gameObject, "Anchor_br/Window/btnPhoto");
        Assert.Equal("FF-D8", BitConverter.ToString(System.IO.File.ReadAllBytes(picture), 0, 2));
        Assert.False(GameUIManager.instance.IsPanelVisible("battle_interface_panel"));
        TestSupport.Click(photo.gameObject, "Anchor_tr/Window/btnClose");
        Assert.True(TestSupport.StepUntil(() => GameUIManager.instance.IsPanelVisible("battle_interface_panel")));
    }

    // Of the two achievements listed, the one in progress can't be claimed from its row, the done
    // one (its row showing its reward) is, and the server's removal drops it.
    [Fact]
    public void AchievementDoneIsClaimedFromItsRowAndTheOneInProgressIsNot()
    {
        GameServer server = TestSupport.EnterWorld();
        PBQuestChangeResponse achievements = Achievements();
        try
        {
            Transform list = AchievementPage();
            Assert.Equal("2", Row(list, "Photo").transform.Find("it0/l2").GetComponent<UILabel>().text);
            Assert.False(Row(list, "Climb").transform.Find("it0").gameObject.activeSelf);
            int committed = ActivityWorld.Count(server, "MSG_QuestOther_Commit");
            TestSupport.Click(Row(list, "Climb"), "Btn0");
            TestSupport.Steps(10);
            Assert.Equal(committed, ActivityWorld.Count(server, "MSG_QuestOther_Commit"));
            TestSupport.Click(Row(list, "Photo"), "Btn0");
            Assert.Equal("MSG_QuestOther_Commit 1=301", TestSupport.Request(EDalrotecMessageId.MSG_QuestOther_Commit));

            PBQuestChangeResponse removed = new PBQuestChangeResponse { ret_code = 1, op_type = (uint)Common.enQuestOpType.enRemove };
            removed.quest_list.Add(achievements.quest_list[0]);
            TestSupport.Deliver(EDalrotecMessageId.MSG_QuestOther_Response, removed);
            Assert.True(TestSupport.StepUntil(() => list.GetComponentsInChildren<UIListItem>().Length == 1));
        }
        finally
        {
            LeaveAchievements(achievements);
        }
    }

    // Menu 126 opens the community's address from the client config, on this machine.
    [Fact]
    public void CommunityButtonOpensTheConfiguredAddress()
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(126);
        Assert.Equal("http://127.0.0.1:18080/community", Application.LastOpenedURL);
    }
}
