using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The rune job from the main game state: the mount window's rune page (menu 55, its rune tab once the
// server has opened it) showing the fitted runes, a fitted rune's tip and its level-up window
// (feijian_fuwen_level_panel), with the rune sheets 40-42 (fire.sitem level 1, fire2.sitem level 2,
// their level-up table).
[Collection("Engine")]
public class Jobs_Runes_Tests
{
    const int RuneSlot = 1;     // the mount's rune slot holding the fire rune
    const int MaterialSlot = 1; // the rune bag's slot holding a second fire rune

    static void CloseMine()
    {
        foreach (string name in new[] { "feijian_fuwen_level_panel", "rune_tips_panel", "mount_panel" })
            if (GameUIManager.instance.IsPanelVisible(name))
                GameUIManager.instance.CloseWindowToRollback(name);
        // The server's function states as the world had them (none sent).
        TestSupport.Deliver(EDalrotecMessageId.MSG_UIOpenInfo_Notice, new PBMsgUIOpenInfoNotice());
        TestSupport.Steps(3);
    }

    static PBMsgItem Rune(uint sheetId, int slot)
    {
        PBMsgItem item = new PBMsgItem();
        item.slot_info = new PBMsgInvSlot();
        item.slot_info.slot = slot;
        item.slot_info.sheet_id = sheetId;
        item.slot_info.quantity = 1;
        return item;
    }

    // The mount window on its rune page, the horse (mount slot 1) carrying a level-1 fire rune in its
    // rune slot 1, a second fire rune in the rune bag; the rune's level-up window opened from its tip.
    static GameUIPanelBase OpenLevelUp()
    {
        GameUIPanelBase mounts = OpenRunePage();
        TestSupport.Click(mounts.gameObject, "Anchor/fuwen/fuwen1/p1/it" + RuneSlot);
        GameUIPanelBase tip = TestSupport.Open("rune_tips_panel", "RuneTipsExPanel");
        // The fitted rune's first tip button: LevelUp.
        TestSupport.Click(tip.gameObject, "Anchor/button/btn0");
        return TestSupport.Open("feijian_fuwen_level_panel", "CMountRunesUpgradePanel");
    }

    // The mount window on its rune page, the horse (mount slot 1) carrying a level-1 fire rune in its
    // rune slot 1 and a level-2 one in its rune slot 0, a second fire rune in the rune bag.
    static GameUIPanelBase OpenRunePage()
    {
        ItemsWorld.Enter();
        // The server opens the rune function (Common.Window.MountRune) and fills the rune bag.
        PBMsgUIOpenInfoNotice open = new PBMsgUIOpenInfoNotice();
        int window = (int)Common.Window.MountRune;
        for (int i = 0; i <= window / 64; i++)
            open.ui_state.Add(i == window / 64 ? 1L << (window % 64) : 0L);
        TestSupport.Deliver(EDalrotecMessageId.MSG_UIOpenInfo_Notice, open);
        PBMsgInvInfoInform inv = new PBMsgInvInfoInform();
        inv.rune_grid = new PBMsgInvGrid();
        inv.rune_grid.cur_grid = 4;
        inv.rune_grid.max_grid = 4;
        inv.rune_bag.Add(Rune(40, MaterialSlot).slot_info);
        TestSupport.Deliver(EDalrotecMessageId.MSG_Inv_Response, inv);

        TestSupport.Menu(55);
        TestSupport.Request(EDalrotecMessageId.MSG_MountInfo_Request);
        PBMsgMountInfoResponse info = new PBMsgMountInfoResponse();
        PBMsgMount horse = new PBMsgMount();
        horse.sheet_id = 4;
        horse.level = 3;
        horse.rune_slot = new PBMsgRuneSlot();
        horse.rune_slot.open_slot_num = 2;
        PBMsgRuneItem fitted = new PBMsgRuneItem();
        fitted.rune_index = RuneSlot;
        fitted.item = Rune(40, 0);
        horse.rune_slot.rune_item.Add(fitted);
        horse.rune_slot.rune_item.Add(new PBMsgRuneItem { rune_index = 0, item = Rune(41, 0) });
        info.mount_list.Add(horse);
        TestSupport.Deliver(EDalrotecMessageId.MSG_MountInfo_Response, info);
        GameUIPanelBase mounts = TestSupport.Open("mount_panel", "CMountBasePanel");

        // The rune tab shows the rune page, each fitted rune in its slot; the fire rune's slot
        // opens its tip.
        TestSupport.Click(mounts.gameObject, "rAnchor/Tab1");
        Transform slots = mounts.transform.Find("Anchor/fuwen/fuwen1/p1");
        Assert.Equal(41u, slots.Find("it0").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        Assert.Equal(40u, slots.Find("it" + RuneSlot).GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
        return mounts;
    }

    [Fact]
    public void AFittedRuneIsLevelledUpWithTheRuneInTheBag()
    {
        try
        {
            GameUIPanelBase levelUp = OpenLevelUp();
            Assert.Equal("1", levelUp.transform.Find("Anchor/p1/l4").GetComponent<UILabel>().text);
            Assert.Equal(40u, levelUp.transform.Find("Anchor/p1/it").GetComponent<UIGameItemEx2>().GetSheet().sheetID.ID);
            // The bag's level-1 rune is picked as material at once.
            Assert.NotNull(levelUp.transform.Find("Anchor/p2/list/ListView/0"));

            TestSupport.Click(levelUp.gameObject, "Anchor/p2/Btn0");
            // mount_slotid 1 and bag_type enRuneEquip (21) ZigZag, rune_index 1, material: rune bag slot 1.
            string sent = TestSupport.Request(EDalrotecMessageId.MSG_RuneLevelUp_Request);
            Assert.Equal(2ul, ItemsWorld.Field(sent, 1));
            Assert.Equal(42ul, ItemsWorld.Field(sent, 2));
            Assert.Equal((ulong)RuneSlot, ItemsWorld.Field(sent, 3));
            Assert.Equal((ulong)MaterialSlot, ItemsWorld.Field(sent, 4));

            // The server makes it the level-2 fire rune.
            PBMsgRuneLevelUpResponse reply = new PBMsgRuneLevelUpResponse();
            reply.ret_code = 1;
            reply.mount_slotid = 1;
            reply.rune_slotid = RuneSlot;
            reply.rune_item = Rune(41, 0);
            TestSupport.Deliver(EDalrotecMessageId.MSG_RuneLevelUp_Response, reply);
            RuneUnit rune = MountManager.GetInstance().GetMountUnitBySlotID(1).m_RuneList.Find(r => r.m_SlotIndex == RuneSlot);
            Assert.Equal(2, rune.m_Sheet.GetRuneLevel());
            Assert.Equal("2", levelUp.transform.Find("Anchor/p1/l4").GetComponent<UILabel>().text);

            // Its close button (Anchor/btn) goes back to the mount window's rune page.
            TestSupport.Click(levelUp.gameObject, "Anchor/btn");
            Assert.False(GameUIManager.instance.IsPanelVisible("feijian_fuwen_level_panel"));
            Assert.True(TestSupport.Visible("mount_panel"));
        }
        finally
        {
            CloseMine();
        }
    }

    // The fitted rune taken off twice before the server answers (its tip's second button,
    // RuneEquipOff): the second answer names a rune slot already empty, and still brings the mount's
    // battle score the server gives.
    [Fact]
    public void ARuneTakenOffTwiceKeepsTheSecondAnswersBattleScore()
    {
        try
        {
            GameUIPanelBase mounts = OpenRunePage();
            for (int press = 0; press < 2; press++)
            {
                TestSupport.Click(mounts.gameObject, "Anchor/fuwen/fuwen1/p1/it" + RuneSlot);
                GameUIPanelBase tip = TestSupport.Open("rune_tips_panel", "RuneTipsExPanel");
                TestSupport.Click(tip.gameObject, "Anchor/button/btn1");
                // mount_slotid 1, rune_index 1.
                string sent = TestSupport.Request(EDalrotecMessageId.MSG_RuneUnMountRequest);
                Assert.Equal(1ul, ItemsWorld.Field(sent, 1));
                Assert.Equal((ulong)RuneSlot, ItemsWorld.Field(sent, 2));
            }

            MountUnit horse = MountManager.GetInstance().GetMountUnitBySlotID(1);
            foreach (int score in new[] { 300, 280 })
            {
                PBMsgRuneUnMountResponse reply = new PBMsgRuneUnMountResponse();
                reply.mount_slotid = 1;
                reply.rune_slotid = RuneSlot;
                reply.battle_score = score;
                TestSupport.Deliver(EDalrotecMessageId.MSG_RuneUnMountResponse, reply);
            }
            Assert.Null(horse.m_RuneList.Find(r => r.m_SlotIndex == RuneSlot));
            Assert.NotNull(horse.m_RuneList.Find(r => r.m_SlotIndex == 0));
            Assert.Equal(280, horse.m_MountBattleScore);
        }
        finally
        {
            CloseMine();
        }
    }

    [Fact]
    public void ALevelUpWithNoMaterialPickedIsRefused()
    {
        try
        {
            GameUIPanelBase levelUp = OpenLevelUp();
            // The one material unpicked: nothing goes to the server.
            TestSupport.Click(levelUp.gameObject, "Anchor/p2/list/ListView/0");
            TestSupport.Click(levelUp.gameObject, "Anchor/p2/Btn0");
            Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_RuneLevelUp_Request));
            Assert.True(GameUIManager.instance.IsPanelVisible("feijian_fuwen_level_panel"));
        }
        finally
        {
            CloseMine();
        }
    }
}
