using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZenraLix;
using ZentaRix;

// One of the game's own panels opened as the game opens a window: GameUIManager.ShowWindow has
// UIResourceManager.DownLoadWindow load the panel's prefab (named in the "uipanel" config) and
// GameUIManager gives it its script; then its NGUI button is pressed and the panel's handler sends
// its request through the game's NetManager to the peer.
// Data: tests/data/D (the resources folder: datares/resconfig/uipanel.json, gui/*.prefab).
[Collection("Engine, own setup")]
public class GuildLevelupPanel_Tests
{
    const byte SYSTEM_PROTO_CODE = 3;

    [Fact]
    public void GuildLevelupPanelOpensAndItsUpgradeButtonSendsTheRequest()
    {
        string oldResources = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
        Environment.SetEnvironmentVariable("UNITY_RESOURCES", TestSupport.DataDir("D"));
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        GameObject gui = new GameObject("GUI");
        NetManager net = Singleton<GameClient>.GetInstance().GetNetManager();
        try
        {
            // The scene's UI root (the entered world's where the game is in it), and the configs as the
            // game loads them at start.
            GameObject uiRoot = GameObject.Find("UI Root");
            if (uiRoot == null)
            {
                uiRoot = new GameObject("UI Root");
                uiRoot.transform.parent = gui.transform;
            }
            ResourceConfigManager.instance.Init();
            ResourceConfigManager.instance.LoadAllConfig(null);
            // The manager finds the scene's UI root in Init (it may exist already from an earlier start).
            GameUIManager.instance.Init();

            // Logged in: the channel config and the cookie that NetManager's login message carries.
            xyjClient.LoadADID(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "ad_id.xml")));
            Singleton<LoginManager>.GetInstance().LoginCookie = new LoginCookie(1, 2, 3);
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Assert.True(net.BeginConnectServer("127.0.0.1", port, AddressFamily.InterNetwork, true));
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                NetworkStream ns = peer.GetStream();
                ReadFrame(ns); // the login message NetManager sends on connecting

                GameUIManager.instance.ShowWindow("guild_levelup_panel");
                GameUIPanelBase panel = null;
                for (int i = 0; i < 10 && panel == null; i++)
                {
                    Engine.Step();
                    panel = GameUIManager.instance.GetWindow("guild_levelup_panel");
                }
                Assert.NotNull(panel);
                Assert.Equal("CGuildLevelupPanel", panel.GetType().Name);
                Assert.Same(uiRoot.transform, panel.transform.parent);
                Assert.True(panel.gameObject.activeInHierarchy);
                Assert.True(GameUIManager.instance.IsPanelVisible("guild_levelup_panel"));

                // NGUI's camera delivers a click as an OnClick message to the pressed object.
                UICamera.Notify(panel.transform.Find("Anchor/Window/Btn1").gameObject, "OnClick", null);

                // Pings (code 1) may come in between, as NetManager sends them on its own clock.
                byte code = 1;
                uint id = 0;
                while (code == 1)
                {
                    BitMemStream msgin = new BitMemStream(true);
                    byte[] body = ReadFrame(ns);
                    msgin.LoadBytes(body, 0, body.Length);
                    msgin.Serial(ref code);
                    if (code != 1) msgin.Serial(ref id);
                }
                Assert.Equal(SYSTEM_PROTO_CODE, code);
                Assert.Equal((uint)EDalrotecMessageId.MSG_GuildLevelup_Request, id);
            }
        }
        finally
        {
            net.DisconnectServer(0);
            listener.Stop();
            GameUIManager.instance.RemoveWindow("guild_levelup_panel");
            UnityEngine.Object.DestroyImmediate(gui);
            Environment.SetEnvironmentVariable("UNITY_RESOURCES", oldResources);
        }
    }

    // One frame as Connection sends it: a big-endian length, then the message.
    static byte[] ReadFrame(NetworkStream ns)
    {
        byte[] head = TestSupport.ReadExactly(ns, 4);
        return TestSupport.ReadExactly(ns, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0)));
    }
}
