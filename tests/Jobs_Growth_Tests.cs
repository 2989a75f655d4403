using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZenraLix;
using ZentaRix;

// Growth and activity jobs (issue 19) as a player reaches them: the panel opens the way the game
// opens it, its button is pressed as NGUI's camera presses it, the request reaches the server
// peer, and the server's reply comes back through NetManager.OnNewMessage to the handler that
// GameClient.InitMsg registered, changing the manager and the panel.
[Collection("Engine")]
public class Jobs_Growth_Tests
{
    const byte SYSTEM_PROTO_CODE = 3;

    // The game state the jobs start from: the start run up to the login state (the shipped data
    // loaded, uipanel list included), the scene's UI root, the message handlers registered by
    // GameClient.InitMsg, and NetManager connected to a server peer on this machine.
    // (To be replaced by TestSupport.EnterWorld() once the start into the world lands.)
    sealed class World : IDisposable
    {
        readonly TcpListener listener;
        readonly TcpClient peer;
        readonly NetworkStream ns;
        readonly GameObject gui;
        readonly GameObject main;

        public World()
        {
            // The start, as Host game runs it (the first scene's "Main" and its frames), up to the login state.
            GameStateManager states = Singleton<GameStateManager>.GetInstance();
            string fileList = Application.persistentDataPath + "/DataAndroid/FileList.t3lk";
            if (File.Exists(fileList)) File.Delete(fileList);
            PlatformSysInfo.GetSysInfos();
            PlayerPrefs.SetString("updatecontrol", "<update_control enable_mini=\"false\"><version_control><available><version_info client_version=\""
                + PlatformSysInfo.GetBundleVersionToInt() + "\" data_version=\"10000000\" /></available></version_control></update_control>");
            main = new GameObject("Main");
            main.AddComponent<xyjClientProxy>();
            for (int i = 0; i < 10 && states.GetCurrentStateType() != GameStateType.EGameUpdate; i++)
            {
                Engine.Step();
            }
            for (int i = 0; i < 3000 && states.GetCurrentStateType() != GameStateType.ELogin; i++)
            {
                Engine.Step();
                Thread.Sleep(10);
            }
            Assert.Equal(GameStateType.ELogin, states.GetCurrentStateType());

            // The panel list as the start loads it, alone (a test before may have put its own in place).
            ResourceConfigManager.instance.Init();
            Loader allConfig = null;
            StreamingLoader.useLocalPath = true;
            WWWLoaderManager.instance.LoadResources(PkgSetting.PkgAllSceneAsset, loaded => allConfig = loaded);
            for (int i = 0; i < 500 && allConfig == null; i++)
            {
                Engine.Step();
                Thread.Sleep(10);
            }
            Assert.NotNull(allConfig);
            ResourceConfigManager.instance.LoadAllConfig(allConfig);
            UIResourceManager.instance.panelData = null; // read anew from the list loaded

            gui = new GameObject("GUI");
            new GameObject("UI Root").transform.parent = gui.transform;
            GameUIManager.instance.Init();

            // The message handlers, registered over an empty message header tree.
            GenericXmlMsgHeaderManager.CMessageNode.isInput = false;
            BitMemStream tree = new BitMemStream(false);
            new GenericXmlMsgHeaderManager.CMessageNode().Serialize(ref tree);
            byte[] msg = new byte[tree.Length()];
            Array.Copy(tree.Buffer(), msg, msg.Length);
            Singleton<GameClient>.GetInstance().InitMsg(msg);

            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            xyjClient.LoadADID(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "ad_id.xml")));
            Singleton<LoginManager>.GetInstance().LoginCookie = new LoginCookie(1, 2, 3);
            Assert.True(Net.BeginConnectServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, AddressFamily.InterNetwork, true));
            peer = listener.AcceptTcpClient();
            ns = peer.GetStream();
            ReadFrame(); // the login message NetManager sends on connecting
        }

        public NetManager Net { get { return Singleton<GameClient>.GetInstance().GetNetManager(); } }

        public T Open<T>(string panelName) where T : GameUIPanelBase
        {
            GameUIPanelBase panel = null;
            for (int i = 0; i < 20 && (panel == null || !panel.gameObject.activeInHierarchy); i++)
            {
                Engine.Step();
                panel = GameUIManager.instance.GetWindow(panelName);
            }
            Assert.NotNull(panel);
            Assert.True(GameUIManager.instance.IsPanelVisible(panelName));
            return Assert.IsType<T>(panel);
        }

        // NGUI's camera delivers a click as an OnClick message to the pressed object.
        public void Click(GameUIPanelBase panel, string path)
        {
            UICamera.Notify(panel.transform.Find(path).gameObject, "OnClick", null);
        }

        // The next Dalrotec request the client sent: its id, and its body read as T.
        public T Request<T>(EDalrotecMessageId expected) where T : class
        {
            BitMemStream msgin = new BitMemStream(true);
            byte code = 0;
            uint id = 0, seq = 0;
            // The pings NetManager sends on its own, and other requests the panel sends on the
            // way (up to ten), are passed over.
            for (int i = 0; i < 10; i++)
            {
                byte[] body = ReadFrame();
                msgin.LoadBytes(body, 0, body.Length);
                msgin.Serial(ref code);
                if (code != SYSTEM_PROTO_CODE)
                    continue;
                msgin.Serial(ref id);
                msgin.Serial(ref seq);
                if ((EDalrotecMessageId)id == expected)
                    return msgin.ReadPB<T>();
            }
            Assert.Fail("no " + expected);
            return null;
        }

        // The server's reply, framed as the game's connection reads it; frames run until it is handled.
        public void Reply<T>(EDalrotecMessageId id, T pb) where T : class
        {
            BitMemStream outs = new BitMemStream(false);
            byte code = SYSTEM_PROTO_CODE;
            uint uid = (uint)id;
            outs.Serial(ref code);
            outs.Serial(ref uid);
            outs.WirtePB(pb);
            // The length goes in the four bytes in front of the message, as the game frames its own.
            outs.FixMsg();
            ns.Write(outs.Buffer(), 0, 4 + (int)outs.Length());
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(10);
                Engine.Step();
            }
        }

        byte[] ReadFrame()
        {
            byte[] head = TestSupport.ReadExactly(ns, 4);
            return TestSupport.ReadExactly(ns, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0)));
        }

        public void Dispose()
        {
            Net.DisconnectServer(0);
            peer.Close();
            listener.Stop();
            GameUIManager.instance.HideAllActivePanel(false);
            UnityEngine.Object.DestroyImmediate(gui);
            UnityEngine.Object.DestroyImmediate(main);
            UnityEngine.Object.DestroyImmediate(UpdateControllerEx.instance.gameObject);
        }
    }

    static void RaiseOpenById(int id)
    {
        // As a menu button does it (MenuNodeClass.OnClickFunBtn).
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIOPENByID);
        eve.AddParameter(id.ToString());
    }

    [Fact]
    public void TowerSweepPanelAsksTheSweepStateAndShowsTheFloorsLeft()
    {
        using (World world = new World())
        {
            // The tower panel's sweep button opens the sweep panel.
            GameUIManager.instance.ShowWindow("pata_panel", true);
            CClimbTowerPanel tower = world.Open<CClimbTowerPanel>("pata_panel");
            world.Request<PBTowerInfoRequest>(EDalrotecMessageId.MSG_TowerInfo_Request);
            world.Click(tower, "Anchor/Window/Btn1");
            ShilianRushPanel sweep = world.Open<ShilianRushPanel>("patasweep_panel");
            world.Request<PBMsgTowerRushStateRequest>(EDalrotecMessageId.MSG_TowerRushState_Request);

            PBMsgTowerRushStateResponse state = new PBMsgTowerRushStateResponse();
            state.ret_code = 1;
            state.max_layer = 12;
            state.cur_layer = 5;
            state.client_layer = 0;
            state.rush_state = 0;
            world.Reply(EDalrotecMessageId.MSG_TowerRushState_Response, state);

            // Floors 6 to 12 are left to sweep.
            Assert.Equal("7", sweep.transform.Find("Anchor/Window/wave").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void GoldenBagPanelShowsTodaysOpeningsAndOpensTheBagOfItsSlot()
    {
        using (World world = new World())
        {
            // Using a golden bag item opens the panel with the item's bag slot (UIToolTipManagerEx.HandleGoldenBagUse).
            GameUIManager.instance.ShowWindow("goldbag_panel", true, new List<string> { "3" });
            CGoldenBag panel = world.Open<CGoldenBag>("goldbag_panel");
            world.Request<PBMsgGoldenBagTimesRequest>(EDalrotecMessageId.MSG_GoldenBagTimes_Request);
            PBMsgGoldenBagTimesResponse times = new PBMsgGoldenBagTimesResponse();
            times.times = 2;
            world.Reply(EDalrotecMessageId.MSG_GoldenBagTimes_Response, times);
            Assert.Equal("2", panel.transform.Find("Anchor/Window/times").GetComponent<UILabel>().text);

            world.Click(panel, "Anchor/Window/Btn1");
            PBMsgItemUseSpecialRequest use = world.Request<PBMsgItemUseSpecialRequest>(EDalrotecMessageId.MSG_ItemUse_Special_Request);
            Assert.Equal(3, use.slot);
            Assert.Equal(1, use.count);
            world.Reply(EDalrotecMessageId.MSG_GoldenBagUse_Response, new PBMsgGoldenBagUseResponse());
            Assert.Equal("3", panel.transform.Find("Anchor/Window/times").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void WorldLevelPanelAsksTheConfiguredTiersAndShowsTheWorldLevel()
    {
        using (World world = new World())
        {
            RaiseOpenById(123);
            WorldLevelPanel panel = world.Open<WorldLevelPanel>("worldlv_panel");
            PBMsgWorldLevelInfoRequest ask = world.Request<PBMsgWorldLevelInfoRequest>(EDalrotecMessageId.MSG_WorldLevelInfo_Request);
            Assert.Equal(new List<int> { 1 }, ask.wl_ids);

            PBMsgWorldLevelInfoResponse info = new PBMsgWorldLevelInfoResponse();
            info.current_id = 1;
            world.Reply(EDalrotecMessageId.MSG_WorldLevelInfo_Response, info);
            Assert.Equal(30, Singleton<WorldLevelManager>.GetInstance().FinishWorldLevel);
            Assert.Equal(Singleton<WorldLevelManager>.GetInstance().CurWorldLevel.ToString(),
                panel.transform.Find("Anchor/Window/right/num").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void DungeonMenuAsksTheDungeonListOnceAndTheEliteTabSwitchesTheGroup()
    {
        using (World world = new World())
        {
            DungeonManager dungeons = DungeonManager.GetInstance();
            dungeons.mDungeonListSuccess = false;
            RaiseOpenById(10);
            CFubenPanel panel = world.Open<CFubenPanel>("fuben_panel");
            world.Request<PBMsgDungeonListRequest>(EDalrotecMessageId.MSG_DungeonList_Request);

            // A refused answer leaves the list unloaded.
            PBMsgDungeonListResponse list = new PBMsgDungeonListResponse();
            list.ret_code = 0;
            world.Reply(EDalrotecMessageId.MSG_DungeonList_Response, list);
            Assert.False(dungeons.mDungeonListSuccess);
            list.ret_code = 1;
            world.Reply(EDalrotecMessageId.MSG_DungeonList_Response, list);
            Assert.True(dungeons.mDungeonListSuccess);

            world.Click(panel, "blAnchor/window/btn2");
            Assert.Equal(Common.TDungeonGroupType.Elite, dungeons.GetDungeonGroupType());
            world.Click(panel, "blAnchor/window/btn1");
            Assert.Equal(Common.TDungeonGroupType.Normal, dungeons.GetDungeonGroupType());
        }
    }

    [Fact]
    public void WelfareKitchenTabAsksTheKitchenStateAndTheMealButtonWaitsForIt()
    {
        using (World world = new World())
        {
            RaiseOpenById(37);
            CWelfarePanel panel = world.Open<CWelfarePanel>("welfare_panel");
            world.Click(panel, "Anchor/Window/bgwindow/rAnchor/Tab5");
            world.Request<PBMsgAddEnergyInfoRequest>(EDalrotecMessageId.MSG_AddEnergyInfo_Request);

            // Until the server says a meal can be had, the meal button refuses.
            UIButton meal = panel.transform.Find("Anchor/Window/tili/btn").GetComponent<UIButton>();
            Assert.False(meal.isEnabled);
            PBMsgAddEnergyInfoResponse info = new PBMsgAddEnergyInfoResponse();
            info.status = new PBAddEnergyStatus();
            info.status.can_get = true;
            world.Reply(EDalrotecMessageId.MSG_AddEnergyInfo_Response, info);
            Assert.True(WelfareManager.GetInstance().m_KitchenStatus.can_get);
            Assert.True(meal.isEnabled);

            world.Click(panel, "Anchor/Window/tili/btn");
            world.Request<PBMsgAddEnergyRequest>(EDalrotecMessageId.MSG_AddEnergy_Request);
        }
    }
}
