using ZentaRix;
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
        // The main-quest guidance the user holds below level 46 (HelperManager.OnLevelChanged).
        bool guidance = tips.GetStateTipList().Exists(e => e.mType == Common.StateTipType.Guidance);
        tips.ChangeState(true, Common.StateTipType.NewMail, Common.StateTipStatus.Open);
        try
        {
            // CUIMainWindowPanel.ShowAll's call (CUIMainWindowPanel.cs:234), made there only in the main city,
            // the wild and BianJing; the stand-in world's map is of another play type.
            GameUIManager.instance.ShowWindow("hud_promopt", true);
            GameUIPanelBase prompt = TestSupport.Open("hud_promopt", "CUIStateTipPanel");
            Assert.True(TestSupport.Find("hud_promopt", "Anchor/Btn0").activeSelf);

            tips.ChangeState(false, Common.StateTipType.NewMail, Common.StateTipStatus.Open);
            tips.ChangeState(false, Common.StateTipType.Guidance, Common.StateTipStatus.Open);
            prompt.OnShow();
            Assert.False(TestSupport.Find("hud_promopt", "Anchor/Btn0").activeSelf);
        }
        finally
        {
            tips.ChangeState(false, Common.StateTipType.NewMail, Common.StateTipStatus.Open);
            tips.ChangeState(guidance, Common.StateTipType.Guidance, Common.StateTipStatus.Open);
            GameUIManager.instance.ShowWindow("hud_promopt", false);
            TestSupport.Steps(2);
        }
    }

    [Fact]
    public void TeamTargetPickerOpensFromTheTeamWindowWithTheMultiPlayerActivities()
    {
        TestSupport.EnterWorld();
        try
        {
            // The team window's modify button opens the picker, one row per multi-player activity.
            GameUIManager.instance.ShowWindow("team_panel", true);
            GameUIPanelBase team = TestSupport.Open("team_panel", "CUITeamPanel");
            TestSupport.Click(team.gameObject, "Anchor/Window/lv0/b_modify");
            GameUIPanelBase picker = TestSupport.Open("target_active_panel", "CTargetActivePanel");
            int rows = ActivityManager.GetInstance().m_MultiSheetNameList.Count;
            UIListView list = TestSupport.Find("target_active_panel", "Anchor/list/ListView").GetComponent<UIListView>();
            Assert.Equal(rows, list.dataCount);
            // The stand-in world's sheets hold no multi-player activity, so the list is empty; the close
            // button closes the picker.
            TestSupport.Click(picker.gameObject, "Anchor/Btn0");
            Assert.False(GameUIManager.instance.IsPanelVisible("target_active_panel"));
        }
        finally
        {
            GameUIManager.instance.CloseWindowToRollback("target_active_panel");
            GameUIManager.instance.CloseWindowToRollback("team_panel");
            TestSupport.Steps(2);
        }
    }
}
