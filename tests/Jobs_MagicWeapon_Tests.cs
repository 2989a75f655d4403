using System;
using System.Collections.Generic;
using Common;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The player's magic weapons (法宝) from the main screen (menu 32): the server's database update
// brings them (MAGIC_WEAPON entries: id, sheet, attributes), the window lists them, the one chosen
// asks its advance preview with its id, and the server's answer shows on the upgrade page; its
// advance is sent with its id, one at its top level is refused; fed an experience item on its
// level page, its new level shows.
[Collection("Engine")]
public class Jobs_MagicWeapon_Tests
{
    static string Label(GameUIPanelBase panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // Menu 32's window on its weapons tab, the upgrade window beside it, and the server's two weapons
    // (sheet 2100, the first in battle) sent while it is open; the body gets the upgrade window and the
    // list; the weapons and the choice cleared and the window closed after.
    static void TwoWeapons(Action<GameUIPanelBase, ExUIListViewTest> body)
    {
        TestSupport.EnterWorld();
        TestSupport.Menu(32);
        GameUIPanelBase panel = TestSupport.Open("fabao_panel", "CFabao");
        try
        {
            TestSupport.Click(panel.gameObject, "Anchor/BgWindow/Tab2");
            GameUIPanelBase upgrade = TestSupport.Open("fabao_upgrade_panel", "CFabaoGrade");
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 7001), ("MAGIC_WEAPON:0:SHEET", 2100), ("MAGIC_WEAPON:1:ID", 7002),
                ("MAGIC_WEAPON:1:SHEET", 2100), ("MAGIC_WEAPON:1:ATTRIBUTE0:VALUE", 30), ("MAGIC_WEAPON:ACTIVE_ID", 7001));
            body(upgrade, panel.transform.Find("Anchor/Attribute/List/sv/ExUIGrid/ExUIDragPanelContents/lv1").GetComponent<ExUIListViewTest>());
        }
        finally
        {
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 0), ("MAGIC_WEAPON:0:SHEET", 0), ("MAGIC_WEAPON:0:LEVEL", 0), ("MAGIC_WEAPON:1:ID", 0),
                ("MAGIC_WEAPON:1:SHEET", 0), ("MAGIC_WEAPON:1:ATTRIBUTE0:VALUE", 0), ("MAGIC_WEAPON:ACTIVE_ID", 0));
            Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon = null;
            TestSupport.Click(panel.gameObject, "Anchor/BgWindow/Btn0");
        }
    }

    // The two weapons arriving are listed at once; the second chosen asks its advance preview once,
    // with its id, and the server's answer shows beside its constitution.
    [Fact]
    public void TwoWeaponsArriveAreListedAndTheChosenOnesAdvancePreviewShows()
    {
        TwoWeapons((upgrade, list) =>
        {
            Assert.Equal(2, list.GetCount());
            int asked = ActivityWorld.Count(TestSupport.EnterWorld(), "MSG_MagicWeaponTryAdvance_Request");
            TestSupport.Click(list.GetElmBySlot(1).GetMObj(), ".");
            Assert.Equal("MSG_MagicWeaponTryAdvance_Request 1=7002", TestSupport.Request(EDalrotecMessageId.MSG_MagicWeaponTryAdvance_Request));
            TestSupport.Steps(20);
            Assert.Equal(asked + 1, ActivityWorld.Count(TestSupport.EnterWorld(), "MSG_MagicWeaponTryAdvance_Request"));
            PBMagicWeaponTryAdvanceResponse preview = new PBMagicWeaponTryAdvanceResponse();
            preview.ret_code = 1;
            preview.property.AddRange(new[] { 45, 20, 18, 16, 14 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_MagicWeaponTryAdvance_Response, preview);
            Assert.Equal("30", Label(upgrade, "Anchor/UpGrade/P1/A0/v0"));
            Assert.Equal("45", Label(upgrade, "Anchor/UpGrade/P1/A0/v1"));
            Assert.Equal("14", Label(upgrade, "Anchor/UpGrade/P1/A4/v1"));
        });
    }

    // The chosen weapon's advance on the grade page asks its price (the consume table's advance row),
    // not the config-error window; confirmed, it goes out (op 3) with the weapon's id, and the server's
    // yes and update (constitution 45) show. One at its sheet's top level (10) is refused unsent.
    [Fact]
    public void TheChosenWeaponsAdvanceIsSentWithItsIdAndRefusedAtTheTopLevel()
    {
        // The grade page draws its bar from the current pet: the server's pet list, its first pet chosen.
        PetsWorld.Open(PetsWorld.Pet(90, PetsWorld.Cat, "Tom", 2));
        PetsWorld.Leave();
        TwoWeapons((upgrade, list) =>
        {
            TestSupport.Click(list.GetElmBySlot(1).GetMObj(), ".");
            TestSupport.Click(upgrade.gameObject, "Anchor/UpGrade/Tab1");
            foreach (string cell in new[] { "it0", "it1", "it2" })
                Assert.NotNull(upgrade.transform.Find("Anchor/UpGrade/P1/" + cell).GetComponent<UIGameItemEx2>());
            TestSupport.Click(upgrade.gameObject, "Anchor/UpGrade/P1/Btn0");
            GameUIPanelBase affirm = TestSupport.Open("affirm_panel", "CAffirmPanel");
            Assert.DoesNotContain("VITEM_CONF_ERROR", affirm.transform.Find("Anchor/Window/rl1").GetComponent<ExUIRichLabel>().text);
            TestSupport.Click(affirm.gameObject, "Anchor/Window/b2");
            Assert.Equal("MSG_MagicWeaponOp_Request 1=3 2=7002", TestSupport.Request(EDalrotecMessageId.MSG_MagicWeaponOp_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_MagicWeaponOp_Response, new PBMagicWeaponOpResponse { ret_code = 1, op_type = 3 });
            ServerDatabase.Send(("MAGIC_WEAPON:1:ATTRIBUTE0:VALUE", 45));
            TestSupport.Click(list.GetElmBySlot(1).GetMObj(), ".");
            Assert.Equal("45", Label(upgrade, "Anchor/UpGrade/P1/A0/v0"));

            ServerDatabase.Send(("MAGIC_WEAPON:0:LEVEL", 10));
            TestSupport.Click(list.GetElmBySlot(0).GetMObj(), ".");
            int sent = ActivityWorld.Count(TestSupport.EnterWorld(), "MSG_MagicWeaponOp_Request");
            TestSupport.Click(upgrade.gameObject, "Anchor/UpGrade/P1/Btn0");
            TestSupport.Steps(20);
            Assert.False(GameUIManager.instance.IsPanelVisible("affirm_panel"));
            Assert.Equal(sent, ActivityWorld.Count(TestSupport.EnterWorld(), "MSG_MagicWeaponOp_Request"));
        });
    }

    // A weapon levelled on its level page: the experience item pet_config names that the bag
    // holds is chosen (the level, bar and count it reaches previewed by magic_weapon.xp_table) and
    // fed (the swallow request with the weapon's id and the item), and the server's update and
    // answer show the weapon's new level; no step throws.
    [Fact]
    public void AWeaponFedAnExperienceItemShowsItsNewLevel()
    {
        TestSupport.EnterWorld();
        // The grade page draws its bar from the current pet: the server's pet list, its first pet chosen.
        PetsWorld.Open(PetsWorld.Pet(90, PetsWorld.Cat, "Tom", 2));
        PetsWorld.Leave();
        int logged = TestSupport.Log.Count;
        byte levelBefore = Singleton<EntityManager>.GetInstance().GetUserEntity().GetLevelValue();
        ItemsWorld.Bag(2, 0, 2102);
        TestSupport.Menu(32);
        GameUIPanelBase panel = TestSupport.Open("fabao_panel", "CFabao");
        TestSupport.Click(panel.gameObject, "Anchor/BgWindow/Tab2");
        GameUIPanelBase upgrade = TestSupport.Open("fabao_upgrade_panel", "CFabaoGrade");
        ExUIListViewTest list = panel.transform.Find("Anchor/Attribute/List/sv/ExUIGrid/ExUIDragPanelContents/lv1").GetComponent<ExUIListViewTest>();
        try
        {
            // The weapon (level 3) chosen (its preview asked) by a user of level 9: the level page shows its level.
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 7001), ("MAGIC_WEAPON:0:SHEET", 2100), ("MAGIC_WEAPON:0:LEVEL", 3), ("CHARACTER_INFO:LEVEL", 9));
            TestSupport.Click(list.GetElmBySlot(0).GetMObj(), ".");
            TestSupport.Request(EDalrotecMessageId.MSG_MagicWeaponTryAdvance_Request);
            Assert.Equal("Lv.3", Label(upgrade, "Anchor/UpGrade/P0/l6"));

            // The second experience item (sheet 2102, one in the bag) chosen and fed: one of it
            // goes out with the weapon's id (the count ZigZag, shown doubled).
            TestSupport.Click(upgrade.gameObject, "Anchor/UpGrade/P0/it1");
            Assert.Equal("1", Label(upgrade, "Anchor/UpGrade/P0/num"));
            // All held (its 500 experience): level 3's 300 and 200 of level 4's 400.
            TestSupport.Click(upgrade.gameObject, "Anchor/UpGrade/P0/bMax");
            Assert.Equal("Lv.4", Label(upgrade, "Anchor/UpGrade/P0/l6"));
            Assert.Equal("200/400", Label(upgrade, "Anchor/UpGrade/P0/Bar0/Label"));
            Assert.Equal(0.5f, upgrade.transform.Find("Anchor/UpGrade/P0/Bar0").GetComponent<UISlider>().value);
            TestSupport.Click(upgrade.gameObject, "Anchor/UpGrade/P0/Btn0");
            Assert.Equal("MSG_MagicWeaponSwallow_Request 1=7001 2={3={1=2102 2=2}}", TestSupport.Request(EDalrotecMessageId.MSG_MagicWeaponSwallow_Request));

            // The server levels it (its update) and takes the item, then answers: level 4 shows.
            ServerDatabase.Send(("MAGIC_WEAPON:0:LEVEL", 4));
            ItemsWorld.Bag(2, 0);
            TestSupport.Deliver(EDalrotecMessageId.MSG_MagicWeaponSwallow_Response, new PBMagicWeaponSwallowRealResponse { ret_code = 1 });
            Assert.Equal("Lv.4", Label(upgrade, "Anchor/UpGrade/P0/l6"));
            lock (TestSupport.Log)
                Assert.DoesNotContain(TestSupport.Log.GetRange(logged, TestSupport.Log.Count - logged), l => l.Contains("Exception"));
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 0), ("MAGIC_WEAPON:0:SHEET", 0), ("MAGIC_WEAPON:0:LEVEL", 0), ("CHARACTER_INFO:LEVEL", levelBefore));
            Singleton<MagicWeaponManager>.GetInstance().m_CurWeapon = null;
            TestSupport.Click(panel.gameObject, "Anchor/BgWindow/Btn0");
        }
    }

    // Which weapons each choose screen offers, by the host and vice ids: every weapon (the host
    // worn), to send into battle those neither host nor vice, as a formation deputy all but the
    // host; the host put to rest, the lists follow at once.
    [Fact]
    public void HostAndViceIdsDecideWhatEachChooseListOffers()
    {
        TestSupport.EnterWorld();
        MagicWeaponManager manager = Singleton<MagicWeaponManager>.GetInstance();
        try
        {
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 1001), ("MAGIC_WEAPON:0:LEVEL", 12), ("MAGIC_WEAPON:0:LEARNEDSKILL1:SHEET", 4321),
                ("MAGIC_WEAPON:1:ID", 1002), ("MAGIC_WEAPON:2:ID", 1003), ("MAGIC_WEAPON:ACTIVE_ID", 1001), ("MAGIC_WEAPON:VICE_ID", 1003));
            MagicWeapon host = manager.GetActiveMagicWeapon();
            Assert.Equal(1001ul, host.GetId());
            Assert.Equal(12, host.GetLevel());
            Assert.Equal(4321u, host.GetGiftSkill(1));
            Assert.Equal(0u, host.GetGiftSkill(0));
            Assert.Equal(1003ul, manager.GetViceMagicWeapon().GetId());
            Assert.True(manager.IsEquiped(1003));
            Assert.False(manager.IsEquiped(1002));

            List<SelectUnit> all = manager.GetSelectMagicWeaponList();
            Assert.Equal(new ulong[] { 1001, 1002, 1003 }, all.ConvertAll(u => u.mPetId).ToArray());
            Assert.Equal(EMagicOpType.e_Adorn, all[0].mOpType);
            Assert.Equal(EMagicOpType.e_Unload, all[2].mOpType);
            Assert.Equal(new ulong[] { 1002 }, manager.GetSelectActiveMagicWeaponList().ConvertAll(u => u.mPetId).ToArray());
            Assert.Equal(new ulong[] { 1002, 1003 }, manager.GetSelectDeputyMagicWeaponList().ConvertAll(u => u.mPetId).ToArray());

            ServerDatabase.Send(("MAGIC_WEAPON:ACTIVE_ID", 0));
            Assert.Null(manager.GetActiveMagicWeapon());
            Assert.Equal(new ulong[] { 1001, 1002 }, manager.GetSelectActiveMagicWeaponList().ConvertAll(u => u.mPetId).ToArray());
        }
        finally
        {
            ServerDatabase.Send(("MAGIC_WEAPON:0:ID", 0), ("MAGIC_WEAPON:0:LEVEL", 0), ("MAGIC_WEAPON:0:LEARNEDSKILL1:SHEET", 0),
                ("MAGIC_WEAPON:1:ID", 0), ("MAGIC_WEAPON:2:ID", 0), ("MAGIC_WEAPON:VICE_ID", 0));
        }
    }
}
