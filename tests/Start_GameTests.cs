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
// game falls back to what it cached, then to the server list shipped in StreamingAssets.
[Collection("Engine")]
public class Start_GameTests
{
    [Fact]
    public void ClientStartsAndReachesTheUpdateState()
    {
        GameStateManager states = Singleton<GameStateManager>.GetInstance();
        Assert.NotEqual(GameStateType.EGameUpdate, states.GetCurrentStateType());

        GameObject main = new GameObject("Main");
        try
        {
            main.AddComponent<xyjClientProxy>();
            for (int i = 0; i < 10 && states.GetCurrentStateType() != GameStateType.EGameUpdate; i++)
            {
                Engine.Step();
            }

            Assert.Equal(GameStateType.EGameUpdate, states.GetCurrentStateType());
            Assert.IsType<UpdateState>(states.GetCurrentState());
            // The settings were read on the way: the server list address points at this machine.
            Assert.Equal("http://127.0.0.1/serverlist/server_list.xml", Singleton<LoginManager>.GetInstance().DomainSettings.SrvListUrl);
        }
        finally
        {
            Object.DestroyImmediate(main);
            Object.DestroyImmediate(UpdateControllerEx.instance.gameObject);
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
        Assert.Equal("127.0.0.1", server.m_LoginAddr);
        Assert.Contains("<server_list", PlayerPrefs.GetString("serverlist"));
    }
}
