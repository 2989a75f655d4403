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
    public void ClientStartsAndReachesTheUpdateStateThenLogin()
    {
        GameStateManager states = Singleton<GameStateManager>.GetInstance();
        Assert.NotEqual(GameStateType.EGameUpdate, states.GetCurrentStateType());
        // A first start on this machine (no installed file list), and an update control, as the game
        // caches it, that lists this client's version with the shipped data's version: nothing to update.
        string fileList = Application.persistentDataPath + "/DataAndroid/FileList.t3lk";
        if (System.IO.File.Exists(fileList)) System.IO.File.Delete(fileList);
        PlatformSysInfo.GetSysInfos();
        PlayerPrefs.SetString("updatecontrol", "<update_control enable_mini=\"false\"><version_control><available><version_info client_version=\""
            + PlatformSysInfo.GetBundleVersionToInt() + "\" data_version=\"10000000\" /></available></version_control></update_control>");

        GameObject main = FirstScene.Load();
        try
        {
            for (int i = 0; i < 10 && states.GetCurrentStateType() != GameStateType.EGameUpdate; i++)
            {
                Engine.Step();
            }

            Assert.Equal(GameStateType.EGameUpdate, states.GetCurrentStateType());
            Assert.IsType<UpdateState>(states.GetCurrentState());
            // The settings were read on the way: the server list address points at this machine.
            Assert.Equal("http://127.0.0.1/serverlist/server_list.xml", Singleton<LoginManager>.GetInstance().DomainSettings.SrvListUrl);

            // The shipped data is installed from StreamingAssets, found up to date, its configs loaded: login.
            for (int i = 0; i < 500 && states.GetCurrentStateType() != GameStateType.ELogin; i++)
            {
                Engine.Step();
                Thread.Sleep(10);
            }
            Assert.Equal(GameStateType.ELogin, states.GetCurrentStateType());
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
