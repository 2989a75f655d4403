using T3GameClient;
using UnityEngine;
using Xunit;

// Panels of GameUIManager's map that a job opens, opened in the world (TestSupport.EnterWorld) the way
// the game opens them.
[Collection("Engine")]
public class Panels_Tests
{
    [Fact]
    public void StateTipPromptShowsItsButtonWhileAHintIsHeld()
    {
        TestSupport.EnterWorld();
        StateTipManager tips = Singleton<StateTipManager>.GetInstance();
        tips.ChangeState(true, Common.StateTipType.NewMail, Common.StateTipStatus.Open);
        try
        {
            // CUIMainWindowPanel.ShowAll's call (CUIMainWindowPanel.cs:234), made there only in the main city,
            // the wild and BianJing; the stand-in world's map is of another play type.
            GameUIManager.instance.ShowWindow("hud_promopt", true);
            GameUIPanelBase prompt = TestSupport.Open("hud_promopt", "CUIStateTipPanel");
            Assert.True(TestSupport.Find("hud_promopt", "Anchor/Btn0").activeSelf);

            tips.ChangeState(false, Common.StateTipType.NewMail, Common.StateTipStatus.Open);
            prompt.OnShow();
            Assert.False(TestSupport.Find("hud_promopt", "Anchor/Btn0").activeSelf);
        }
        finally
        {
            tips.ChangeState(false, Common.StateTipType.NewMail, Common.StateTipStatus.Open);
            GameUIManager.instance.ShowWindow("hud_promopt", false);
            TestSupport.Steps(2);
        }
    }
}
