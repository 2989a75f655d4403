using System;
using System.Linq;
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
    // Entered: the main game state, the user and the main screen, an empty name refused on the way,
    // no exception logged.
    [Fact]
    public void ClientStartsAndEntersTheWorld()
    {
        TestSupport.EnterWorld();

        // In the world: the user, created by the server's record, and the main screen.
        Assert.Equal(GameStateType.EMainGame, Singleton<GameStateManager>.GetInstance().GetCurrentStateType());
        Assert.NotNull(Singleton<EntityManager>.GetInstance().GetUserEntity());
        Assert.True(TestSupport.StepUntil(() => GameUIManager.instance.IsPanelVisible("main_interface_panel")));
        // On the way the create window refused an empty name, sending nothing.
        Assert.True(TestSupport.EmptyNameRefused);

        // The device check passed, and nothing on the way logged an exception.
        lock (TestSupport.Log)
        {
            Assert.DoesNotContain(TestSupport.Log, l => l.Contains("DEVICE_OS_ISSUE"));
            Assert.DoesNotContain(TestSupport.Log, l => l.Contains("Exception"));
        }
    }

    // The stick held one way for a second, as EasyTouch reports it each frame, then let go.
    internal static void Walk(float dir)
    {
        for (int i = 0; i < 40; i++)
        {
            EasyJoystick.On_JoystickMove(new MovingJoystick { joystickValue = new Vector2(0, dir) });
            Engine.Step();
            Thread.Sleep(25);
        }
        EasyJoystick.On_JoystickMoveEnd(new MovingJoystick());
    }

    // Held forward, the stick runs the user (its model's Animation takes the run of
    // default.animation), and the client reports its walk by itself (POS_R2: tick, where it goes,
    // heading, where it comes from, cause 0 = a move), off the place it started from. Let go, the
    // user stands (MainGame.AnimitionChanged) and reports where it stopped: cause 1 (SendCause.Stop),
    // from where it stands to where it stands.
    [Fact]
    public void StickWalksTheUserWhoReportsTheWalkAndWhereItStopped()
    {
        GameServer server = TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        Vector3 from = user.GetPosition();
        int before = server.Received.Count;
        Func<string, string[]> report = cause =>
        {
            string line = null;
            Assert.True(TestSupport.StepUntil(() => (line = server.Received.Skip(before).LastOrDefault(l => l.StartsWith("POS_R2 ") && l.EndsWith(" " + cause))) != null, 100));
            return line.Split(' ');
        };
        try
        {
            Walk(1);
            Assert.True(Vector3.Distance(from, user.GetPosition()) > 1f);
            int x = 0, y = 0, z = 0;
            GameClient.ClientPosToServerPos(from.x, from.y, from.z, ref x, ref y, ref z);
            string[] walk = report("0");
            Assert.True(walk[2] != x.ToString() || walk[4] != z.ToString());

            Assert.True(TestSupport.StepUntil(() => user.GetAnimState(Common.TAnimationType.MOVE) == Common.TAnimStateStateId.Stand, 100));
            string[] stop = report("1");
            Vector3 at = user.GetPosition();
            GameClient.ClientPosToServerPos(at.x, at.y, at.z, ref x, ref y, ref z);
            Assert.Equal(x.ToString(), stop[2]);
            Assert.Equal(stop[2], stop[6]);
        }
        finally
        {
            // Back to about where it started.
            Walk(-1);
            TestSupport.Steps(20);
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
