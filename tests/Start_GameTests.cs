using System.Net;
using System.Net.Sockets;
using System.Threading;
using T3GameClient;
using UnityEngine;
using Xunit;

// The start as Host game runs it: the first scene's object "Main" gets the game's entry behaviour,
// xyjClientProxy, and the engine runs frames. Its Awake starts loading the startup settings that
// ship in StreamingAssets; once all five are in, OnInit switches the game to its first state, the
// update state, whose controller begins the update. No server is rebuilt: where none answers, the
// game falls back to what it cached, then to the server list shipped in StreamingAssets. With the
// shipped data installed and up to date, the configs load and the game goes on to the login state.
[Collection("Engine")]
public class Start_GameTests
{
    [Fact]
    public void ClientStartsAndEntersTheWorldThenWalks()
    {
        GameServer server = TestSupport.EnterWorld();

        // In the world: the user, created by the server's record, and the main screen.
        Assert.Equal(GameStateType.EMainGame, Singleton<GameStateManager>.GetInstance().GetCurrentStateType());
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        Assert.NotNull(user);
        Assert.True(TestSupport.StepUntil(() => GameUIManager.instance.IsPanelVisible("main_interface_panel")));
        // On the way the create window refused an empty name, sending nothing.
        Assert.True(TestSupport.EmptyNameRefused);

        // The stick held forward for a few frames, as EasyTouch reports it: the walk is reported.
        Vector3 from = user.GetPosition();
        for (int i = 0; i < 20; i++)
        {
            EasyJoystick.On_JoystickMove(new MovingJoystick { joystickValue = new Vector2(0, 1) });
            Engine.Step();
        }
        EasyJoystick.On_JoystickMoveEnd(new MovingJoystick());
        string report = server.WaitFor("POS_R2");
        Assert.NotEqual(from, user.GetPosition());
        Assert.Equal(8, report.Split(' ').Length - 1);

        // The device check passed, and nothing on the way logged an exception.
        lock (TestSupport.Log)
        {
            Assert.DoesNotContain(TestSupport.Log, l => l.Contains("DEVICE_OS_ISSUE"));
            Assert.DoesNotContain(TestSupport.Log, l => l.Contains("Exception"));
        }
    }

    [Fact]
    public void ServerListFallsBackToTheShippedFileWhenNoServerAnswers()
    {
        // A port on this machine that nobody listens on, and nothing cached from an earlier start.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        PlayerPrefs.DeleteKey("serverlist");

        ServiceManager services = Singleton<ServiceManager>.GetInstance();
        services.RequestServerList("http://127.0.0.1:" + port + "/serverlist/server_list.xml", 0);
        for (int i = 0; i < 500 && PlayerPrefs.GetString("serverlist") == ""; i++)
        {
            Engine.Step();
            Thread.Sleep(10);
        }

        ServerInfo server = services.GetServerInfoByID(1);
        Assert.NotNull(server);
        Assert.Equal("127.0.0.1:18080", server.m_LoginAddr);
        Assert.Contains("<server_list", PlayerPrefs.GetString("serverlist"));
    }
}
