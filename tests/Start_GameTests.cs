using System.Net;
using System.Net.Sockets;
using System.Threading;
using T3GameClient;
using UnityEngine;
using Xunit;

// The start as Host game runs it, with the stand-in server in this process: the first scene's
// objects, xyjClientProxy on "Main", then the update, the login window's action, character
// creation, the scene load and the main game (TestSupport.EnterWorld); there the user walks. Where
// no server-list server answers, the game falls back to what it cached, then to the shipped list.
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

        // The stick held forward for a second, as EasyTouch reports it each frame: the user runs
        // (its model's Animation takes the run of default.animation), and the client reports its
        // walk by itself (POS_R2: tick, where it goes, heading, where it comes from, cause 0 = a
        // move), off the place it started from, which the server prints; let go, it stands.
        Vector3 from = user.GetPosition();
        for (int i = 0; i < 40; i++)
        {
            EasyJoystick.On_JoystickMove(new MovingJoystick { joystickValue = new Vector2(0, 1) });
            Engine.Step();
            Thread.Sleep(25);
        }
        EasyJoystick.On_JoystickMoveEnd(new MovingJoystick());
        Assert.True(Vector3.Distance(from, user.GetPosition()) > 1f);
        string[] report = server.WaitFor("POS_R2").Split(' ');
        Assert.Equal("0", report[report.Length - 1]);
        int x = 0, y = 0, z = 0;
        GameClient.ClientPosToServerPos(from.x, from.y, from.z, ref x, ref y, ref z);
        Assert.True(report[2] != x.ToString() || report[4] != z.ToString());
        Assert.True(TestSupport.StepUntil(() => user.GetAnimState(Common.TAnimationType.MOVE) == Common.TAnimStateStateId.Stand, 100));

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
