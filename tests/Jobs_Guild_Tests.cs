using System;
using System.Linq;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The guild's own jobs as its leader reaches them (TestSupport.EnterWorld): the guild window from the
// main menu's guild button, its details, building and management pages, the property window's guild
// skill button and the server's tavern notice; each request seen at the stand-in server, its answer
// sent back through NetManager and drawn in the window.
[Collection("Engine")]
public class Jobs_Guild_Tests
{
    const string Rows = "Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1";

    // The user (7) as the leader of Wolves (9), open to join, with Ann (41) and Bo (42), its skill
    // tower at that level, its boss closed; the body runs with the guild told, taken back after.
    internal static void Leader(int tower, Action<PBGuildSummary> body)
    {
        SocialWorld.Enter();
        PBGuildSummary guild = new PBGuildSummary { guild_id = 9, guild_name = "Wolves", limit_type = PBEGuildJointLimitType.eGJLT_Open, detail = new PBGuildDetail(), guild_building = new PBGuildBuilding(), guild_boss = new PBGuildBoss() };
        guild.detail.members.Add(new PBGuildMember { char_id = 7, char_name = "Hero", post = PBEGuildMemberPost.eGMP_Leader });
        guild.detail.members.Add(new PBGuildMember { char_id = 41, char_name = "Ann", post = PBEGuildMemberPost.eGMP_Normal, combat_power = 200 });
        guild.detail.members.Add(new PBGuildMember { char_id = 42, char_name = "Bo", post = PBEGuildMemberPost.eGMP_Normal, combat_power = 100 });
        guild.guild_building.buildings.Add(new PBBuilding { type = PBEGuildingBuildingType.eGuildBuilding_SkillTower, level = tower });
        guild.guild_boss.info.Add(new PBGuildBossInfo { dungeon_sheet = "guildboss.dungeon", boss_status = PBEGuildBossStatus.eGuildBoss_Close });
        TestSupport.Deliver(EDalrotecMessageId.MSG_GuildId_Inform, new PBGuildIdInform { guild_id = 9, my_char_id = 7, guild_info = guild });
        try
        {
            body(guild);
        }
        finally
        {
            TestSupport.Close("guild_background_panel");
            ActivityWorld.Guild(0);
        }
    }

    // The guild window from the main menu's guild button, on its details page.
    internal static GameUIPanelBase Details()
    {
        TestSupport.Click(SocialWorld.MainMenu().gameObject, "MLAnchor/Window/group/guild");
        TestSupport.Open("guild_background_panel", "CGuildBackgroundlPanel");
        return TestSupport.Open("guild_detail_panel", "CGuildDetailPanel");
    }

    // The guild window's management page (Tab5) and its row (it1 the first of clan_control.xml),
    // which opens that window.
    static GameUIPanelBase Management(string row, string panel, string script)
    {
        Details();
        TestSupport.Click(GameUIManager.instance.GetWindow("guild_background_panel").gameObject, "rAnchor/Tab5");
        GameUIPanelBase control = TestSupport.Open("guild_control_panel", "CGuildControlPanel");
        TestSupport.Click(control.gameObject, Rows + "/" + row);
        return TestSupport.Open(panel, script);
    }

    static void Modified(PBGuildSummary guild)
    {
        SocialWorld.Answer(EDalrotecMessageId.MSG_GuildModify_Response, new PBGuildModifyResponse { guild_info = guild });
    }

    // The guild's research as the server answers it: skill 1001 at that level.
    static void Researched(int level)
    {
        PBSkillStudyInfoResponse researched = new PBSkillStudyInfoResponse { ret_code = 1 };
        researched.skill_tower_level.Add(new PBSkillStudy { secial_id = 1001, level = level });
        SocialWorld.Answer(EDalrotecMessageId.MSG_SkillStudyInfo_Response, researched);
    }

    // A button (at that path under root) pressed and the confirmation it asks for (affirm_panel) accepted.
    internal static void Confirmed(Transform root, string button)
    {
        TestSupport.Click(root.gameObject, button);
        TestSupport.Click(TestSupport.Open("affirm_panel", "CAffirmPanel").gameObject, "Anchor/Window/b2");
    }

    static string Text(GameUIPanelBase panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The details page's other-guilds button asks for the guild list and opens it; the server's
    // guilds are listed.
    [Fact]
    public void OtherGuildsListedFromTheDetailsPage()
    {
        Leader(1, guild =>
        {
            TestSupport.Click(Details().gameObject, "Anchor/Window/Btn7");
            Assert.Equal("MSG_GuildSearch_Request", TestSupport.Request(EDalrotecMessageId.MSG_GuildSearch_Request));
            GameUIPanelBase others = TestSupport.Open("guild_other_panel", "CGuildOtherPanel");
            try
            {
                PBGuildSearchResponse all = new PBGuildSearchResponse { request = new PBGuildSearchRequest() };
                all.guild_list.Add(new PBGuildSummary { guild_id = 31, guild_name = "Ravens" });
                all.guild_list.Add(new PBGuildSummary { guild_id = 32, guild_name = "Owls" });
                SocialWorld.Answer(EDalrotecMessageId.MSG_GuildSearch_Response, all);
                Assert.Equal(new[] { "Ravens", "Owls" }, Jobs_Social_Tests.Shown(others.transform.Find("Anchor/Window/listview/ListView"), "l_name"));
            }
            finally
            {
                TestSupport.Close("guild_other_panel");
            }
        });
    }

    // The leader's join-requirement button opens the join settings; the battle-score condition
    // ticked with its score is sent, and the server's answer shows the score on the details page.
    [Fact]
    public void JoinRequirementSetFromTheDetailsPage()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase details = Details();
            TestSupport.Click(details.gameObject, "Anchor/Window/Btn6");
            GameUIPanelBase setting = TestSupport.Open("guild_setting_panel", "CGuildSettingPanel");
            try
            {
                TestSupport.Click(setting.gameObject, "Anchor/Window/lv1/ro2");
                setting.transform.Find("Anchor/Window/lv1/ro2/InputMoney").GetComponent<UIInput>().value = "3000";
                TestSupport.Click(setting.gameObject, "Anchor/Window/lv1/b1");
                // The guild's battle score (field 18) and its one condition, eGDJ_BattleScore (3).
                Assert.Equal("MSG_GuildModify_Request 1={18=3000 32=3}", TestSupport.Request(EDalrotecMessageId.MSG_GuildModify_Request));
                Assert.False(GameUIManager.instance.IsPanelVisible("guild_setting_panel"));
                guild.limit_combat_power = 3000;
                Modified(guild);
                Assert.Equal("3000", Text(details, "Anchor/Window/group0/Label24"));
            }
            finally
            {
                TestSupport.Close("guild_setting_panel");
            }
        });
    }

    // The leader's motto opens the input window on the motto the guild config proposes for a guild
    // without one; the motto typed is sent, and the server's answer shows it on the details page.
    [Fact]
    public void MottoChangedFromTheDetailsPage()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase details = Details();
            TestSupport.Click(details.gameObject, "Anchor/Window/bg1");
            GameUIPanelBase input = TestSupport.Open("input_panel", "CCommonInputPanel");
            try
            {
                UIInput motto = input.transform.Find("Anchor/Window/Input").GetComponent<UIInput>();
                Assert.Equal("HuntTogether", motto.value);
                motto.value = "Packs first";
                TestSupport.Click(input.gameObject, "Anchor/Window/b2");
                Assert.Equal("MSG_GuildModify_Request 1={4=\"Packs first\"}", TestSupport.Request(EDalrotecMessageId.MSG_GuildModify_Request));
                Assert.False(GameUIManager.instance.IsPanelVisible("input_panel"));
                guild.manifesto = "Packs first";
                Modified(guild);
                Assert.Equal("Packs first", Text(details, "Anchor/Window/Label1"));
            }
            finally
            {
                TestSupport.Close("input_panel");
            }
        });
    }

    // In a guild whose skill tower is built, the property window's guild skill button asks for the
    // user's guild skills and opens them; the skill the server lists is learned and its answer shows
    // the new level beside the guild's researched one.
    [Fact]
    public void GuildSkillLearnedFromThePropertySkillPage()
    {
        Leader(1, guild =>
        {
            Researched(2);
            TestSupport.Menu(0);
            try
            {
                TestSupport.Press("property_background_panel", "rAnchor/Tab2");
                Assert.True(TestSupport.StepUntil(() => TestSupport.Visible("property_skill_panel")));
                TestSupport.Press("property_skill_panel", "Anchor/Window0/Btn0");
                Assert.Equal("MSG_GuildSkillInfo_Request", TestSupport.Request(EDalrotecMessageId.MSG_GuildSkillInfo_Request));
                GameUIPanelBase study = TestSupport.Open("guild_skill_study_panel", "CGuildSkillStudyPanel");
                PBGuildSkillInfoResponse learned = new PBGuildSkillInfoResponse { properties = new PBProperties() };
                learned.skills_info.Add(new PBSkillInfo { skill_secial_id = 1001, level = 1 });
                SocialWorld.Answer(EDalrotecMessageId.MSG_GuildSkillInfo_Response, learned);
                Transform row = study.transform.Find("Anchor/Window/list/ListView/0");
                // Learned at level 1 of the guild's researched 2; learning the next costs 50.
                Assert.Equal("Strike(1/2Lvl)", row.Find("l0").GetComponent<UILabel>().text);
                Assert.Equal("50", row.Find("l2value").GetComponent<UILabel>().text);

                Confirmed(row, "btn0");
                // Skill 1001 (zigzag-coded: 2002 on the wire).
                Assert.Equal("MSG_SkillLearn_Request 1=2002", TestSupport.Request(EDalrotecMessageId.MSG_SkillLearn_Request));
                SocialWorld.Answer(EDalrotecMessageId.MSG_SkillLearn_Response, new PBSkillLearnResponse { ret_code = 1, properties = new PBProperties(), skill_info = new PBSkillInfo { skill_secial_id = 1001, level = 2 } });
                Assert.Equal("Strike(2/2Lvl)", row.Find("l0").GetComponent<UILabel>().text);
            }
            finally
            {
                TestSupport.Close("guild_skill_study_panel");
                TestSupport.Close("property_background_panel");
            }
        });
    }

    // The management page's research row asks for the guild's research and lists it; a skill is
    // researched and the server's answer shows its new level.
    [Fact]
    public void GuildSkillResearchedFromTheManagementPage()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase research = Management("it2", "guild_skill_research_panel", "CGuildSkillResearchPanel");
            Assert.Equal("MSG_SkillStudyInfo_Request", TestSupport.Request(EDalrotecMessageId.MSG_SkillStudyInfo_Request));
            Researched(1);
            Transform row = research.transform.Find("Anchor/Window/list/ListView/0");
            Assert.Equal("1Lvl", row.Find("l3").GetComponent<UILabel>().text);
            Assert.Equal("300", row.Find("l2value").GetComponent<UILabel>().text);

            Confirmed(row, "btn0");
            // Skill 1001 (zigzag-coded: 2002 on the wire).
            Assert.Equal("MSG_SkillStudy_Request 1=2002", TestSupport.Request(EDalrotecMessageId.MSG_SkillStudy_Request));
            SocialWorld.Answer(EDalrotecMessageId.MSG_SkillStudy_Response, new PBSkillStudyResponse { ret_code = 1, skill_tower_level = new PBSkillStudy { secial_id = 1001, level = 2 }, guild_money = 700 });
            Assert.Equal("2Lvl", row.Find("l3").GetComponent<UILabel>().text);
            Assert.Equal("700", Text(research, "Anchor/Window/$l2_1"));
        });
    }

    // The management page's activity row lists the guild's closed boss at its opening cost; it is
    // opened, and the server's answer shows it open.
    [Fact]
    public void GuildActivityOpenedFromTheManagementPage()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase active = Management("it3", "guild_active_open_panel", "CGuildActiveOpenPanel");
            Transform row = active.transform.Find("Anchor/Window/list/item0");
            Assert.Equal("GuildBoss", row.Find("l0").GetComponent<UILabel>().text);
            Assert.Equal("500", row.Find("l2").GetComponent<UILabel>().text);
            Assert.Equal("", row.Find("l3").GetComponent<UILabel>().text);
            UISprite state = row.Find("btn0/img").GetComponent<UISprite>();
            Assert.Equal("queding", state.spriteName);
            TestSupport.Click(row.gameObject, "btn0");
            Assert.Equal("MSG_OpenGuildBoss_Request 1=\"guildboss.dungeon\"", TestSupport.Request(EDalrotecMessageId.MSG_OpenGuildBoss_Request));
            SocialWorld.Answer(EDalrotecMessageId.MSG_OpenGuildBoss_Response, new PBOpenGuildBossResponse { ret_code = 1, boss_info = new PBGuildBossInfo { dungeon_sheet = "guildboss.dungeon", boss_status = PBEGuildBossStatus.eGuildBoss_Open } });
            Assert.Equal("kaiqi", state.spriteName);
        });
    }

    // The management page's members row lists the members the leader manages; Bo, ticked, is kicked
    // out: the client asks for the members again and the server's list shows Ann alone.
    [Fact]
    public void GuildMemberKickedFromTheManagementPage()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase members = Management("it5", "guild_members_control_panel", "CGuildMembersControlPanel");
            Transform rows = members.transform.Find(Rows);
            Assert.True(TestSupport.StepUntil(() => Jobs_Social_Tests.Shown(rows, "NameLabel").Length == 2));
            // The list reuses its freed rows in the order they were freed, so after an earlier
            // fill of the same window it2 may hold the first member: the list's slots give the
            // order shown.
            ExUIListViewTest list = rows.GetComponent<ExUIListViewTest>();
            Func<int, Transform> slot = i => list.GetElmBySlot(i).GetMObj().transform;
            Assert.Equal(new[] { "Ann", "Bo" }, new[] { slot(0), slot(1) }.Select(r => r.Find("NameLabel").GetComponent<UILabel>().text));
            TestSupport.Click(slot(1).gameObject, "cb");
            TestSupport.Click(members.gameObject, "Anchor/Window/Btn1");
            Assert.Equal("MSG_GuildKickout_Request 1=42", TestSupport.Request(EDalrotecMessageId.MSG_GuildKickout_Request));
            SocialWorld.Answer(EDalrotecMessageId.MSG_GuildKickout_Response, null);
            TestSupport.Request(EDalrotecMessageId.MSG_GuildMemberList_Request);
            PBGuildMemberListesponse left = new PBGuildMemberListesponse();
            left.guild_member.Add(guild.detail.members[0]);
            left.guild_member.Add(guild.detail.members[1]);
            SocialWorld.Answer(EDalrotecMessageId.MSG_GuildMemberList_Response, left);
            Assert.True(TestSupport.StepUntil(() => Jobs_Social_Tests.Shown(rows, "NameLabel").SequenceEqual(new[] { "Ann" })));
        });
    }

    // The management page's members row shows how long ago an offline member left: Ann, gone two
    // hours, reads "2 hours ago".
    [Fact]
    public void OfflineMemberShowsHowLongAgoHeLeft()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase members = Management("it5", "guild_members_control_panel", "CGuildMembersControlPanel");
            Transform rows = members.transform.Find(Rows);
            PBGuildMemberListesponse list = new PBGuildMemberListesponse();
            list.guild_member.Add(guild.detail.members[0]);
            list.guild_member.Add(new PBGuildMember { char_id = 41, char_name = "Ann", post = PBEGuildMemberPost.eGMP_Normal, offline_time = (uint)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 2 * 3600) });
            SocialWorld.Answer(EDalrotecMessageId.MSG_GuildMemberList_Response, list);
            Assert.True(TestSupport.StepUntil(() => Jobs_Social_Tests.Shown(rows, "NameLabel").SequenceEqual(new[] { "Ann" })));
            Assert.Equal(new[] { "2 hours ago" }, Jobs_Social_Tests.Shown(rows, "OnlinetimeLabel"));
        });
    }

    // The management page's settings row shows the guild's settings; a new name and the join type
    // turned back to restricted are sent with the rest, and the server's answer shows them.
    [Fact]
    public void GuildSettingsSentFromTheManagementPage()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase setup = Management("it6", "guild_setup_panel", "CGuildSetUpPanel");
            UIInput name = setup.transform.Find("Anchor/Window/group2/Input").GetComponent<UIInput>();
            Assert.Equal("Wolves", name.value);
            Assert.Equal("GJLT_Open", Text(setup, "Anchor/Window/group3/Label2"));
            name.value = "Grey Wolves";
            TestSupport.Click(setup.gameObject, "Anchor/Window/group3/Btn0");
            TestSupport.Click(setup.gameObject, "Anchor/Window/Btn");
            // The name (field 2), the join type eGJLT_Restriction (1), the guild's motto (none).
            Assert.Equal("MSG_GuildModify_Request 1={2=\"Grey Wolves\" 16=1 19=\"\"}", TestSupport.Request(EDalrotecMessageId.MSG_GuildModify_Request));
            guild.guild_name = "Grey Wolves";
            guild.limit_type = PBEGuildJointLimitType.eGJLT_Restriction;
            Modified(guild);
            Assert.Equal("Grey Wolves", GuildManager.GetInstance().m_MyGuildSummary.guild_name);
            Assert.Equal("GJLT_Restriction", Text(setup, "Anchor/Window/group3/Label2"));
        });
    }

    // The management page's leadership row lists the members but the leader; Bo is confirmed as the
    // new leader, and after the server's answer the details page names him and the user a member.
    [Fact]
    public void LeadershipHandedOverFromTheManagementPage()
    {
        Leader(1, guild =>
        {
            GameUIPanelBase change = Management("it7", "guild_president_change_panel", "CGuildPresidentChangePanel");
            Transform rows = change.transform.Find(Rows);
            Assert.True(TestSupport.StepUntil(() => Jobs_Social_Tests.Shown(rows, "NameLabel").Length == 2));
            Confirmed(rows.Find("it2"), "btn");
            Assert.Equal("MSG_GuildLeaderChange_Request 1=42", TestSupport.Request(EDalrotecMessageId.MSG_GuildLeaderChange_Request));
            PBGuildLeaderChangeResponse changed = new PBGuildLeaderChangeResponse
            {
                my_info = new PBGuildMember { char_id = 7, char_name = "Hero", post = PBEGuildMemberPost.eGMP_Normal },
                new_leader = new PBGuildMember { char_id = 42, char_name = "Bo", post = PBEGuildMemberPost.eGMP_Leader },
            };
            SocialWorld.Answer(EDalrotecMessageId.MSG_GuildLeaderChange_Response, changed);
            TestSupport.Click(GameUIManager.instance.GetWindow("guild_background_panel").gameObject, "rAnchor/Tab0");
            GameUIPanelBase details = TestSupport.Open("guild_detail_panel", "CGuildDetailPanel");
            Assert.Equal("Bo", Text(details, "Anchor/Window/group0/Label8"));
            Assert.Equal("GMP_Normal", Text(details, "Anchor/Window/group0/Label10"));
        });
    }

    // An ordinary member (the user, Bo the leader) finds the details page's leave button and,
    // confirmed, leaves the guild.
    [Fact]
    public void AMemberLeavesTheGuildFromTheDetailsPage()
    {
        Leader(1, guild =>
        {
            guild.detail.members[0].post = PBEGuildMemberPost.eGMP_Normal;
            guild.detail.members[2].post = PBEGuildMemberPost.eGMP_Leader;
            TestSupport.Deliver(EDalrotecMessageId.MSG_GuildId_Inform, new PBGuildIdInform { guild_id = 9, my_char_id = 7, guild_info = guild });
            GameUIPanelBase details = Details();
            Assert.Equal("GMP_Normal", Text(details, "Anchor/Window/group0/Label10"));
            Confirmed(details.transform, "Anchor/Window/Btn3");
            Assert.Equal("MSG_GuildQuit_Request", TestSupport.Request(EDalrotecMessageId.MSG_GuildQuit_Request));
        });
    }

    // The building page lists the guild config's building at the guild's level; its level-up window
    // shows the cost, the level-up is asked for, and the server's answer shows the new level there
    // and on the building page.
    [Fact]
    public void GuildBuildingUpgradedFromTheBuildingPage()
    {
        Leader(0, guild =>
        {
            Details();
            TestSupport.Click(GameUIManager.instance.GetWindow("guild_background_panel").gameObject, "rAnchor/Tab3");
            GameUIPanelBase buildings = TestSupport.Open("guild_building_panel", "CGuildBuildingPanel");
            Transform tower = buildings.transform.Find("Anchor/Window/list/ListView/0");
            Assert.Equal("SkillTower", tower.Find("Label0").GetComponent<UILabel>().text);
            Assert.Equal("0Lvl", tower.Find("Label1").GetComponent<UILabel>().text);
            TestSupport.Click(buildings.gameObject, "Anchor/Window/btn4");
            GameUIPanelBase levelup = TestSupport.Open("guild_building_levelup_panel", "CGuildBuildingLevelupPanelEx");
            TestSupport.Click(levelup.gameObject, "Anchor/Window/listview/ListView/0");
            Assert.Equal("SkillTower", Text(levelup, "Anchor/Window/Label0"));
            Assert.Equal("0", Text(levelup, "Anchor/Window/l1_1"));
            Assert.Equal("100", Text(levelup, "Anchor/Window/l1value"));
            Assert.Equal("SkillTowerLv1", Text(levelup, "Anchor/Window/details"));
            Assert.Equal("1", Text(levelup, "Anchor/Window/l2_1"));
            Assert.Equal(Common.ClientTime.GetDataTime(0).ToString("HH:mm:ss"), Text(levelup, "Anchor/Window/l0value"));
            TestSupport.Click(levelup.gameObject, "Anchor/Window/btn4");
            Assert.Equal("MSG_BuildingLvUp_Request 1=1", TestSupport.Request(EDalrotecMessageId.MSG_BuildingLvUp_Request));
            SocialWorld.Answer(EDalrotecMessageId.MSG_BuildingLvUp_Response, new PBBuildingLvUpResponse { ret_code = 1, building = new PBBuilding { type = PBEGuildingBuildingType.eGuildBuilding_SkillTower, level = 1 } });
            Assert.Equal("1", Text(levelup, "Anchor/Window/l1_1"));
            Assert.Equal("guild_building_level_top", Text(levelup, "Anchor/Window/details"));
            Assert.Equal("1Lvl", tower.Find("Label1").GetComponent<UILabel>().text);
        });
    }

    // The unbuilt tower's own button on the building page opens the level-up window on it: its name
    // and cost show before any tab is pressed, and the level-up asks for it.
    [Fact]
    public void GuildBuildingButtonOpensItsLevelUpWindow()
    {
        Leader(0, guild =>
        {
            Details();
            TestSupport.Click(GameUIManager.instance.GetWindow("guild_background_panel").gameObject, "rAnchor/Tab3");
            GameUIPanelBase buildings = TestSupport.Open("guild_building_panel", "CGuildBuildingPanel");
            TestSupport.Click(buildings.gameObject, "Anchor/Window/list/ListView/0/b1");
            GameUIPanelBase levelup = TestSupport.Open("guild_building_levelup_panel", "CGuildBuildingLevelupPanelEx");
            Assert.Equal("SkillTower", Text(levelup, "Anchor/Window/Label0"));
            Assert.Equal("100", Text(levelup, "Anchor/Window/l1value"));
            TestSupport.Click(levelup.gameObject, "Anchor/Window/btn4");
            Assert.Equal("MSG_BuildingLvUp_Request 1=1", TestSupport.Request(EDalrotecMessageId.MSG_BuildingLvUp_Request));
        });
    }

    // The server's notice of the user entering the guild tavern opens it; the second wine is chosen
    // and drunk, and the server's notice of leaving closes the tavern.
    [Fact]
    public void TavernNoticeOpensTheDrinkWindowAndAWineIsDrunk()
    {
        Leader(1, guild =>
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_EnterDrunkery_Notice, new PBEnterDrunkeryNotice());
            GameUIPanelBase tavern = TestSupport.Open("guild_drink_panel", "CGuildDrinkPanel");
            try
            {
                TestSupport.Click(tavern.gameObject, "Anchor/Window0/btn2");
                Assert.True(tavern.transform.Find("Anchor/Window0/P0").gameObject.activeSelf);
                TestSupport.Click(tavern.gameObject, "Anchor/Window0/P0/it1");
                TestSupport.Click(tavern.gameObject, "Anchor/Window0/P0/btn1");
                // The second wine's type, 2 (zigzag-coded: 4 on the wire).
                Assert.Equal("MSG_Drink_Request 1=4", TestSupport.Request(EDalrotecMessageId.MSG_Drink_Request));
                SocialWorld.Answer(EDalrotecMessageId.MSG_Drink_Response, new PBDrinkeResponse { ret_code = 1, increase_exp = 40 });
                TestSupport.Deliver(EDalrotecMessageId.MSG_LeaveDrunkery_Notice, new PBLeaveDrunkeryNotice());
                Assert.False(GameUIManager.instance.IsPanelVisible("guild_drink_panel"));
            }
            finally
            {
                TestSupport.Close("guild_drink_panel");
            }
        });
    }
}
