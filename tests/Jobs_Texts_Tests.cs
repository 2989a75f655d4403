using Xunit;
using ZentaRix;

// The texts that windows draw, from the main game state (TestSupport.EnterWorld): a help button's
// help (client_help_config), the server's message texts on the message board and its screen prompt
// (client_config's channels); a bag item's name (its sheet) in its tip is checked by the bag test
// (Jobs_Items_Tests), the team window's values in their phrases (static_string) by the team window
// test (Jobs_TeamChat_Tests) and the announcements the login server serves by the settings test
// (Jobs_Character_Tests).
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

    // A screen prompt whose text holds braces (its channel has no colour key) shows as written.
    [Fact]
    public void PromptTextWithBracesShowsAsWritten()
    {
        TestSupport.EnterWorld();
        try
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_DynamicNotice_Response, new PBDynStr { str_name = "&SCRPROMPT&The {East} gate opens" });
            GameUIPanelBase prompt = TestSupport.Open("target_tip_panel", "CTargetTipPanel");
            Assert.Equal("The {East} gate opens", Text(prompt, "Anchor/Window/l1"));
        }
        finally
        {
            TestSupport.Close("target_tip_panel");
        }
    }
}
