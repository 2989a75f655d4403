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

    [Fact]
    public void GuildBattleEndShowsTheSummaryOfBothCamps()
    {
        TestSupport.EnterWorld();
        ZentaRix.PBMsgIUBtlEndNotice end = new ZentaRix.PBMsgIUBtlEndNotice();
        end.campA_info = new ZentaRix.PBBtlEndCampInfo();
        end.campA_info.iu_id = Singleton<GuildManager>.GetInstance().m_MyGuildID;
        end.campA_info.btl_score = 30;
        end.campA_info.member_infos.Add(new ZentaRix.PBBtlEndMember { member_name = "Hero" });
        end.campB_info = new ZentaRix.PBBtlEndCampInfo();
        end.campB_info.iu_id = end.campA_info.iu_id + 1;
        end.campB_info.btl_score = 20;
        end.campB_info.member_infos.Add(new ZentaRix.PBBtlEndMember { member_name = "Ann" });
        end.campB_info.member_infos.Add(new ZentaRix.PBBtlEndMember { member_name = "Bob" });
        // The notice hides the open windows; they are shown again afterwards.
        System.Collections.Generic.List<string> shown = GameUIManager.instance.mShowActionWindow.FindAll(n => GameUIManager.instance.IsPanelVisible(n));
        try
        {
            // The end notice stores the result, hides the open panels and opens the summary (GEUIOPEN).
            TestSupport.Deliver(ZentaRix.EDalrotecMessageId.MSG_SPImBat_EndInfo_Notice, end);
            GameUIPanelBase summary = TestSupport.Open("bangpai_summary_panel", "CXianFuSummaryPanel");
            Assert.Equal("30", TestSupport.Find("bangpai_summary_panel", "Anchor/l0").GetComponent<UILabel>().text);
            Assert.Equal("20", TestSupport.Find("bangpai_summary_panel", "Anchor/l1").GetComponent<UILabel>().text);
            // One row per member pair, as long as the larger camp.
            UIListView list = TestSupport.Find("bangpai_summary_panel", "Anchor/list/ListView").GetComponent<UIListView>();
            Assert.Equal(2, list.dataCount);
            TestSupport.Click(summary.gameObject, "Anchor/Btn0");
            Assert.False(GameUIManager.instance.IsPanelVisible("bangpai_summary_panel"));
        }
        finally
        {
            Singleton<IMBattleManager>.GetInstance().SetIMBattleResultData(null);
            GameUIManager.instance.CloseWindowToRollback("bangpai_summary_panel");
            foreach (string name in shown) GameUIManager.instance.ShowWindow(name, true);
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
