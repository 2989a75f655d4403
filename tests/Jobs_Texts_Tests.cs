using System.IO;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The texts that windows draw, from the main game state (TestSupport.EnterWorld): a help button's
// help (client_help_config), the server's message texts on the message board and its screen prompt
// (client_config's channels), the team window's values in their phrases (static_string) and the
// announcements the login server serves; a bag item's name (its sheet) in its tip is checked by the
// bag test (Jobs_Items_Tests).
[Collection("Engine")]
public class Jobs_Texts_Tests
{
    static string Text(GameUIPanelBase panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The player window's property page: its help button opens the help of "justice_help".
    [Fact]
    public void HelpButtonOpensItsHelpText()
    {
        TestSupport.EnterWorld();
        try
        {
            GameUIPanelBase property = Jobs_Character_Tests.PlayerPage("rAnchor/Tab1", "property_property_panel", "CPropertyPropertyPanel");
            TestSupport.Click(property.gameObject, "cAnchor/Window/information/b_help");
            GameUIPanelBase help = TestSupport.Open("help_panel", "CHelpPanel");
            Assert.Equal("Righteousness", Text(help, "Anchor/Window/Label1"));
            Assert.StartsWith("Righteousness is earned", help.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>().text);
            TestSupport.Click(help.gameObject, "Anchor/Window/b_close");
            Assert.False(TestSupport.Visible("help_panel"));
        }
        finally
        {
            TestSupport.Close("help_panel");
            TestSupport.Close("property_background_panel");
        }
    }

    // The server's notice naming a known text (Sign_Success_Ex, its channel SCRSYS) shows it with its
    // value on the message board; a notice whose text names SCRPROMPT opens the screen prompt.
    [Fact]
    public void KnownCodesTextShowsAndAScreenPromptOpens()
    {
        TestSupport.EnterWorld();
        try
        {
            ActivityWorld.Shown();
            PBDynStr known = new PBDynStr { str_name = "Sign_Success_Ex" };
            known.str_params.Add(new PBParam { param_str = "Arena" });
            TestSupport.Deliver(EDalrotecMessageId.MSG_DynamicNotice_Response, known);
            Assert.Contains("Signed up for Arena", ActivityWorld.Shown());

            TestSupport.Deliver(EDalrotecMessageId.MSG_DynamicNotice_Response, new PBDynStr { str_name = "&SCRPROMPT&The gate opens" });
            GameUIPanelBase prompt = TestSupport.Open("target_tip_panel", "CTargetTipPanel");
            Assert.Equal("The gate opens", Text(prompt, "Anchor/Window/l1"));
        }
        finally
        {
            TestSupport.Close("target_tip_panel");
        }
    }

    // A member's slot in the team window shows her level and power as the server gives them.
    [Fact]
    public void TeamWindowShowsAMembersLevelAndPower()
    {
        SocialWorld.Enter();
        GameUIPanelBase tracking = SocialWorld.MainMenu("quest_tracking_panel");
        Jobs_Social_Tests.InTeam();
        TestSupport.Deliver(EDalrotecMessageId.MSG_TeamBaseDataUpdate_Notice, new PBMsgTeamBaseDataUpdateNotice { role_id = 2, base_data = new PBMsgTeamBaseData
            { present = true, full_id = 7001, name = System.Text.Encoding.UTF8.GetBytes("Ann"), level = 30, battle_score = 1234 } });
        GameUIPanelBase team = Jobs_TeamChat_Tests.TeamWindow(tracking);
        Assert.Equal("Lv.30", Text(team, "Anchor/Window/list/t0/l_lv"));
        Assert.Equal("Power: 1234", Text(team, "Anchor/Window/list/t0/l_pwr"));
        TestSupport.Close("team_panel");
        Jobs_Social_Tests.OutOfTheTeam(tracking);
    }

    // The update control names the login server as its news address (as the shipped one names
    // 127.0.0.1:18080); the settings' announcement button opens the announcements, asked of that
    // address, and shows the text the server serves.
    [Fact]
    public void AnnouncementWindowShowsTheServedText()
    {
        GameServer server = TestSupport.EnterWorld();
        ServiceManager service = Singleton<ServiceManager>.GetInstance();
        string cached = PlayerPrefs.GetString("updatecontrol");
        string announced = Singleton<AnnouncementManager>.GetInstance().mAnnouncement;
        string shipped = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "serverlist", "update_control.xml"));
        Assert.True(service.LoadUpdateControl(shipped.Replace("news_addr=\"127.0.0.1:18080\"", "news_addr=\"" + server.LoginAddress + "\"")));
        try
        {
            TestSupport.Click(Jobs_Character_Tests.Settings().gameObject, "Anchor/Window/p1/btn3");
            GameUIPanelBase notices = TestSupport.Open("service_bulletins_panel", "CAnnouncementPanel");
            Assert.StartsWith("ANNOUNCE", server.WaitFor("ANNOUNCE"));
            ExUIRichLabel text = notices.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>();
            Assert.True(TestSupport.StepUntil(() => text.text == "The servers are open. Have a good game!"));
            Assert.Equal("Welcome", Text(notices, "Anchor/Window/title"));
        }
        finally
        {
            service.LoadUpdateControl(cached);
            Singleton<AnnouncementManager>.GetInstance().mAnnouncement = announced;
            TestSupport.Close("service_bulletins_panel");
            TestSupport.Close("option_panel");
        }
    }
}
