using System;
using System.Collections.Generic;
using System.Text;
using BellaZo;
using Common;
using LorvoNor;
using T3GameClient;
using Xunit;
using ZenraLix;
using ZentaRix;

// Rules of the first commit: which NPC kinds of a creature
// sheet become simple NPCs, which quest goal makes a scene NPC a quest target, the dungeon start
// request a running notice sends, and the mini client's sizes from the files held back.
[Collection("Engine, own setup")]
public class NpcQuestDungeonRules_Tests
{
    const uint FirstSheetId = 0x100;

    // One creature sheet per NPC kind (id FirstSheetId + i, name "<kind>.creature"): its record
    // holds no sub-record but the entity type; then the id and name index of them all.
    static void LoadCreatureSheets(string[] kinds)
    {
        int type = (int)EntitySheet.ESheetType.eST_Creature;
        int zero = 0;
        MemStream sheets = new MemStream(false);
        int[] offsets = new int[kinds.Length];
        for (int i = 0; i < kinds.Length; i++)
        {
            offsets[i] = sheets.Length();
            uint id = FirstSheetId + (uint)i;
            string name = kinds[i] + ".creature";
            sheets.Serial(ref type);
            sheets.Serial(ref id);
            sheets.Serial(ref name);
            for (int d = 0; d < 7; d++)
                sheets.Serial(ref zero);
            uint len = (uint)kinds[i].Length;
            sheets.Serial(ref len);
            foreach (char c in kinds[i])
            {
                ushort u = c;
                sheets.Serial(ref u);
            }
            for (int d = 0; d < 2; d++)
                sheets.Serial(ref zero);
        }
        SheetByteContainer.GetInstance().LoadSheetBytes(TestSupport.Bytes(sheets));

        // Names are listed in byte order, as the index requires.
        List<int> byName = new List<int>();
        for (int i = 0; i < kinds.Length; i++)
            byName.Add(i);
        byName.Sort((a, b) => string.CompareOrdinal(kinds[a] + ".creature", kinds[b] + ".creature"));

        MemStream index = new MemStream(false);
        int count = kinds.Length;
        index.Serial(ref count);
        for (int i = 0; i < kinds.Length; i++)
        {
            uint id = FirstSheetId + (uint)i;
            index.Serial(ref id);
            index.Serial(ref type);
            index.Serial(ref offsets[i]);
        }
        index.Serial(ref count);
        foreach (int i in byName)
        {
            byte[] nameBytes = Encoding.UTF8.GetBytes(kinds[i] + ".creature");
            uint id = FirstSheetId + (uint)i;
            index.SerialArray(ref nameBytes);
            index.Serial(ref type);
            index.Serial(ref offsets[i]);
            index.Serial(ref id);
        }
        SheetIndexManager.GetInstance().Clear();
        Assert.True(SheetIndexManager.GetInstance().LoadSheetIndex(TestSupport.Bytes(index)));
    }

    // The server adds an entity of each kind in slots 10, 11, ...; body sees the entity manager.
    static void WithCreatures(string[] kinds, Action<EntityManager, bool[]> body)
    {
        UnityEngine.GameObject grid = null;
        try
        {
            HardWareQuality.InitQalityInfo();
            grid = new UnityEngine.GameObject("PathGridWithObsAndHeight");
            grid.AddComponent<ObstacleGridComponent>();
            LoadCreatureSheets(kinds);
            EntityManager entities = Singleton<EntityManager>.GetInstance();
            bool[] added = new bool[kinds.Length];
            for (int i = 0; i < kinds.Length; i++)
            {
                TNewEntityInfo info = new TNewEntityInfo();
                info.reset();
                added[i] = entities.AddEntity((byte)(10 + i), FirstSheetId + (uint)i, info);
            }
            body(entities, added);
        }
        finally
        {
            Singleton<EntityManager>.GetInstance().RemoveAllEntity();
            SheetIndexManager.GetInstance().Clear();
            UnityEngine.Object.DestroyImmediate(grid);
        }
    }

    [Fact]
    public void MinesHidesItemsDoorsCollectionsAndTeleportsBecomeSimpleNpcsOtherKindsDoNot()
    {
        string[] kinds = { "eSNT_Mine", "eSNT_Hide", "eSNT_Collection", "eSNT_Item", "eSNT_Teleport", "eSNT_Door",
                           "NPC", "Monster", "EnterDgTp", "ClimbTower" };
        WithCreatures(kinds, (entities, added) =>
        {
            for (int i = 0; i < 6; i++)
            {
                Assert.NotNull(entities.GetEntity(10 + i));
                Assert.Equal(EntityType.SimpleNpc, entities.GetEntity(10 + i).GetEntityType());
            }
            Assert.Equal(EntityType.NPC, entities.GetEntity(16).GetEntityType());
            Assert.Equal(EntityType.NPC, entities.GetEntity(17).GetEntityType());
            // The dungeon teleports and the tower are simple kinds of SimpleEntity, but the list
            // of what becomes one leaves them out: they are refused.
            Assert.False(added[8]);
            Assert.False(added[9]);
        });
    }

    static PBQuest TalkTo(string entity, int eventType)
    {
        PBQuest quest = new PBQuest();
        quest.quest_id = 7;
        quest.quest_type = 0;
        quest.event_type = eventType;
        quest.quest_state = (uint)enQuestState.enAccepted;
        quest.goal = new PBGoal();
        quest.goal.dyn_str = new PBDynStr();
        foreach (string p in new[] { "1", "100", "200", entity, "7" })
        {
            PBParam param = new PBParam();
            param.param_str = p;
            quest.goal.dyn_str.str_params.Add(param);
        }
        return quest;
    }

    [Fact]
    public void NpcIsTheTargetOfAQuestToTalkToItNotOfABattlefieldQuest()
    {
        WithCreatures(new[] { "NPC" }, (entities, added) =>
        {
            NPCEntity npc = entities.GetEntity(10) as NPCEntity;
            Assert.NotNull(npc);
            // QuestMgrEx and the event types are internal to the game.
            Type questsType = typeof(xyjClient).Assembly.GetType("QuestMgrEx");
            Type eventType = typeof(xyjClient).Assembly.GetType("Common.EQuestEventType");
            object quests = typeof(Singleton<>).MakeGenericType(questsType).GetProperty("Instance").GetValue(null);
            System.Reflection.FieldInfo list = questsType.GetField("mCurAllQuestList");
            Func<bool> isCanPick = () => (bool)questsType.GetMethod("IsCanPick").Invoke(quests, new object[] { npc });
            object saved = list.GetValue(quests);
            try
            {
                // The goal names the NPC's creature by its name key ("creature_name" reads as
                // "creature").
                list.SetValue(quests, new List<PBQuest> { TalkTo("NPC.creature_name", (int)Enum.Parse(eventType, "EFindNpc")) });
                Assert.True(isCanPick());

                list.SetValue(quests, new List<PBQuest> { TalkTo("NPC.creature_name", (int)Enum.Parse(eventType, "BattleField")) });
                Assert.False(isCanPick());
            }
            finally
            {
                list.SetValue(quests, saved);
            }
        });
    }

    [Fact]
    public void RunningDungeonNoticeAsksTheServerToStartTheDungeon()
    {
        // DUNGN:RUN: reset flag, running, time left, pvp, start time.
        BitMemStream w = new BitMemStream(false);
        uint reset = 0;
        bool running = true;
        uint left = 600;
        bool pvp = false;
        uint start = 0;
        w.Serial(ref reset);
        w.Serial(ref running);
        w.Serial(ref left);
        w.Serial(ref pvp);
        w.Serial(ref start);
        w.Invert();
        // MsgDungeon is internal to the game: its handler is called as the message loop calls it.
        typeof(xyjClient).Assembly.GetType("LorvoNor.MsgDungeon").GetMethod("ImpulseDungeonRunning").Invoke(null, new object[] { w });

        uint id, seq;
        LastSent.Read<PBMsgDungeonStartRequest>(out id, out seq);
        Assert.Equal((uint)EDalrotecMessageId.MSG_DungeonStart_Request, id);
        Assert.True(Singleton<DungeonManager>.GetInstance().DungeonPlaying());
    }

    static DataInfo File(string path, uint size, string md5)
    {
        DataInfo info = new DataInfo();
        info.mDataPath = path;
        info.mSize = size;
        info.mDataMD5 = md5;
        return info;
    }

    [Fact]
    public void MiniClientSizesAreThoseOfTheFilesHeldBackForLater()
    {
        MiniClientUpdater updater = MiniClientUpdater.instance;
        typeof(MiniClientUpdater).GetField("mLaterPaths", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(updater, new List<string> { "scene/" });
        List<DataInfo> down = new List<DataInfo> { File("ui/a.ab", 10, "a"), File("scene/b.ab", 300, "b"), File("scene/c.ab", 100, "c") };
        updater.CheckUpdateRes(ref down);

        // Only the files to fetch now stay in the download; the two held back are the sizes.
        Assert.Single(down);
        MiniClientControl mini = MiniClientControl.GetInstance();
        Assert.Equal(400UL, mini.totalSize);
        Assert.Equal(400UL, mini.needDownSize);
        Assert.Equal(0f, mini.downProgress);

        // Once the local list has one of them with the server's MD5, only the other is missing.
        DataListInfo saved = UpdateControllerEx.instance.mLocalDataListInfo;
        try
        {
            DataListInfo local = new DataListInfo();
            local.AddDataInfo(default(DataListType), "scene/b.ab", "b", 300);
            UpdateControllerEx.instance.mLocalDataListInfo = local;
            updater.ParseDownLoadAndRemoveData();
            Assert.Equal(400UL, mini.totalSize);
            Assert.Equal(100UL, mini.needDownSize);
            Assert.Equal(0.75f, mini.downProgress);
        }
        finally
        {
            UpdateControllerEx.instance.mLocalDataListInfo = saved;
        }
    }
}
