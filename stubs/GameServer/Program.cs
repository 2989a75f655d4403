// Stand-in for the game's login and game servers, as a program: GameServer on the ports the shipped settings name, printing what it is sent.
using System;
using System.IO;
using System.Threading;
using System.Xml;

public static class Program
{
    // The login server at the address the shipped server list gives its server (serverlist/server_list.xml,
    // "host:port"), the game server on the port after it; the message names from the shipped config bundle.
    public static int Main(string[] args)
    {
        string assets = UnityEngine.Application.streamingAssetsPath;
        XmlDocument list = new XmlDocument();
        list.Load(Path.Combine(assets, "serverlist", "server_list.xml"));
        XmlElement server = (XmlElement)list.SelectSingleNode("//server");
        string login = server != null && server.GetAttribute("login").Length > 0 ? server.GetAttribute("login") : list.DocumentElement.GetAttribute("login");
        int port = login.Contains(":") ? int.Parse(login.Substring(login.IndexOf(':') + 1)) : 80;
        byte[] msg = File.ReadAllBytes(Path.Combine(assets, "DataAndroid", "game", "config.ab", "msg.bytes"));

        GameServer stand = new GameServer(msg, port, port + 1);
        stand.Print = Console.WriteLine;
        Console.WriteLine("login server http://" + stand.LoginAddress + "/login/, game server 127.0.0.1:" + stand.GamePort);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
