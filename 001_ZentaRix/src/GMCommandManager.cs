/*
 * Turns GM console text into actions. ExecuteCommand splits the text at its first space into a
 * name and a parameter. It then looks the name up case-insensitively in the loaded
 * xyjClient.Commands table, loading that table on first use. An entry whose SendTo is "LOCAL" has
 * its SendName passed to ExecuteLocalCommand, which matches it against the static Commands table
 * and calls that handler; any other entry is sent to the server through command2Server.
 * SearchCommand lists usage lines from the same loaded table, and the handlers act on client
 * settings, the camera, the UI and the extra bot clients addressed through Global's client
 * indexes.
 */
using System;
using UnityEngine;
using T3GameClient;
using Common;

class GMCommandManager
{
    /// <summary>
    /// Selects which branch ShowNpcSheetName runs: false means the next call writes sheet ids into
    /// head info, true means the next call restores normal head info.
    /// </summary>
    static bool sNpcNameFlag = false;

    /// <summary>
    /// Handlers reached through ExecuteLocalCommand. A name here must equal the SendName of a LOCAL
    /// entry in the loaded table, compared case-sensitively. Each handler receives the raw
    /// parameter text, which may be empty.
    /// </summary>
    static Command[] Commands =
    {
        new Command("showSheetName",new CommandFunc(ShowNpcSheetName)),
        new Command("log",          new CommandFunc(SetLogState)),
        new Command("showmethecube",new CommandFunc(DrawObsAsCube)),
        new Command("camera",       new CommandFunc(ChangeCameraParam)),
        new Command("notice",       new CommandFunc(SendNotice)),
        new Command("setcm",        new CommandFunc(SetCameraCullingMask)),
        new Command("addch",        new CommandFunc(AddBot)),
        new Command("setmainch",    new CommandFunc(Heroics)),
        new Command("ed",           new CommandFunc(VisitMyFriend)),
        new Command("shwin",        new CommandFunc(ShowWindow)),
        new Command("ufo",          new CommandFunc(DontLimitFrameRate)),
        new Command("msg",          new CommandFunc(ShowMsgInfo)),
        new Command("spp",          new CommandFunc(SetPetPosition)),
    };

    /// <summary>
    /// Alternates on each call and ignores args. The first call puts each NPC, monster and pet's
    /// sheet id into its head info. The next call runs OnUpdateHeadInfo for NPCs and monsters only.
    /// </summary>
    static void ShowNpcSheetName(string args)
    {
        if(sNpcNameFlag == false)
        {
            // The byte counter covers slots 0 to 254. The < 255 test ends the loop before the
            // counter could wrap, so slot 255 is never visited.
            for(byte npcIndex = 0;npcIndex < 255;++npcIndex)
            {
                EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(npcIndex);
                if (System.Object.ReferenceEquals(entity, null)) continue;
                else
                {
                    if (entity.IsNPC() || entity.IsMonster())
                    {
                        NPCEntity tempNPC = entity as NPCEntity;
                        if (System.Object.ReferenceEquals(tempNPC, null)) continue;
                        // Stamps the current client tick, then replaces the head text with the
                        // numeric sheet id.
                        tempNPC.SetRefurbishTick(Common.ClientTime.GetInstance().TickTime);
                        tempNPC.SetHeadInfo(entity.getSheetID().GetSheetID());
                    }
                    else if (entity.IsPet())
                    {
                        PetEntity tempPet = entity as PetEntity;
                        if (System.Object.ReferenceEquals(tempPet, null)) continue;
                        tempPet.SetRefurbishTick(Common.ClientTime.GetInstance().TickTime);
                        tempPet.SetHeadInfo(entity.getSheetID().GetSheetID());
                    }
                }
            }

            sNpcNameFlag = true;
        }
        else
        {
            for (byte npcIndex = 0; npcIndex < 255; ++npcIndex)
            {
                EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(npcIndex);
                if (!System.Object.ReferenceEquals(entity, null))
                {
                    if (entity.IsNPC() || entity.IsMonster())
                    {
                        NPCEntity tempNPC = entity as NPCEntity;
                        if (System.Object.ReferenceEquals(tempNPC, null)) continue;
                        // Only NPCs and monsters are refreshed here, so pets keep the sheet id
                        // written by the first branch.
                        tempNPC.OnUpdateHeadInfo();
                    }
                }
            }

            sNpcNameFlag = false;
        }
    }

    static void SetLogState(string args)
    {
        // Only the exact lowercase words "on" and "off" change DebugFlg. Any other text is logged
        // and leaves the flag as it was.
        if (args == "on")
            xyjClient.Setting.DebugFlg = true;
        else if (args == "off")
            xyjClient.Setting.DebugFlg = false;
        else
        {
            ClientCommon.Log("only on or off is allowed");
        }
        // Runs in all three cases, so head displays are redrawn with whatever DebugFlg now holds.
        Singleton<EntityManager>.GetInstance().UpdateAllEntityHeadInfo();
    }

    static void DrawObsAsCube(string args)
    {
        MarkObs.DrawMapCube();
    }

    static void ChangeCameraParam(string args)
    {
        SmoothCameraAdvanced.Instance.changeCameraData(args);
    }

    static void SendNotice(string args)
    {
        Singleton<ChatManager>.GetInstance().SendChannelChat(TChatChannel.clientChannelCount, args, false);
    }

    /// <summary>
    /// Expects "layerName true" or "layerName false"; fewer than two tokens does nothing.
    /// </summary>
    static void SetCameraCullingMask(string args)
    {
        string[] argsarr = args.Split(' ');
        if (argsarr.Length < 2)
            return;
        int layer=LayerMask.NameToLayer(argsarr[0]);
        if (argsarr[1] == "true")
        {
            // Example: layer 5 gives 1 << 5 = 32. The true branch ORs 32 in so that layer is
            // drawn; the false branch ANDs with ~32, clearing only that bit.
            int l = 1 << layer;
            Camera.main.cullingMask |= l;
        }
        else if (argsarr[1] == "false")
        {
            int l = ~(1 << layer);
            Camera.main.cullingMask &= l;
        }
        else
            ClientCommon.Log("sorry, but we don't have such a param " + argsarr[1]);
    }

    /// <summary>
    /// Parses the bot count and rejects anything below 1. It also rejects a count that would take
    /// the client total above one. For each new slot it points g_index at that slot, so that
    /// InitDbAndMsg and the login state act on that client.
    /// </summary>
    static void AddBot(string args)
    {
        int botCount = 0;
        
        try
        {
            // A non-numeric argument is logged and leaves botCount at 0, which the next check rejects.
            botCount = Convert.ToInt32(args);
        }
        catch(Exception e)
        {
            Common.DebugLog.LogException(e.Message.ToString());
        }

        if (botCount < 1)
        {
            ClientCommon.Log("Are you kiding me,sir? Why would you let me add no bot by pressing such a command?");
            return;
        }

        if (Global.g_clientCount + botCount > 1)
        {
            ClientCommon.Log("Wow, i can't provide so many bots.Please forgive me, sir. %>_<%");
            return;
        }

        int oldClientCount = Global.g_clientCount;
        Global.g_clientCount += botCount;

        // Example: with g_clientCount 0 and args "1", the total becomes 1 and the loop runs once
        // with g_index 0.
        for (int i = oldClientCount; i < Global.g_clientCount; ++i)
        {
            Global.g_index = i;
            ScriptsLoader.InitDbAndMsg();
            Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELogin);
        }

        // Points singleton lookups back at the main client once the new slots are set up.
        Global.g_index = Global.g_mainIndex;
    }

    /// <summary>
    /// Makes another client the main one. g_index is set to the old main first, so EngineRemoveAll
    /// tears down the old main's engine objects. Then the main index moves, and custom data, engine
    /// objects and visuals are rebuilt for the new one before the scene is reloaded.
    /// </summary>
    static void Heroics(string args)
    {
        int clientIndex = 0;

        try
        {
            // A non-numeric argument leaves 0, which passes the range check whenever at least one
            // client exists.
            clientIndex = Convert.ToInt32(args);
        }
        catch (Exception e)
        {
            Common.DebugLog.LogException(e.Message.ToString());
        }

        if (clientIndex < 0 || clientIndex >= Global.g_clientCount)
        {
            ClientCommon.Log("Hey,man.I can't possessed a bot that is not excisiting.");
            return;
        }

        Global.g_index = Global.g_mainIndex;
        Singleton<EntityManager>.GetInstance().EngineRemoveAll();
        Global.g_mainIndex = clientIndex;
        Global.g_index = Global.g_mainIndex;
        Singleton<CustomManager>.GetInstance().Init();
        Singleton<EntityManager>.GetInstance().EngineBuildAll();
        Singleton<EntityManager>.GetInstance().ReSetVisualProperty();
        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELoadScene);
    }

    /// <summary>
    /// Parses and range-checks the client index the same way as Heroics, so non-numeric text
    /// selects client 0.
    /// </summary>
    static void VisitMyFriend(string args)
    {
        int clientIndex = 0;

        try
        {
            clientIndex = Convert.ToInt32(args);
        }
        catch (Exception e)
        {
            Common.DebugLog.LogException(e.Message.ToString());
        }

        if (clientIndex < 0 || clientIndex >= Global.g_clientCount)
        {
            ClientCommon.Log("Hum, what's the hell you want me visit?");
            return;
        }

        // The client at clientIndex must have a user entity. Its dataset id is sent as the argument of
        // enterDungeon to EGS.
        if (Singleton<EntityManager>.GetInstance(clientIndex).GetUserEntity() == null)
        {
            ClientCommon.Log("Some strange things happend, i can't find my freind's bot");
            return;
        }

        uint sceneID = Singleton<EntityManager>.GetInstance(clientIndex).GetUserEntity().GetDatasetId();
        // The leading true fills the same position that ExecuteCommand fills with the entry's
        // AddEntity flag.
        LorvoNor.MsgDebug.command2Server(true, "EGS", "enterDungeon", sceneID.ToString());
    }

    /// <summary>
    /// Logs the instance object name of each non-null NPC in the main client's entity list; args is
    /// ignored.
    /// </summary>
    static void DontLimitFrameRate(string args)
    {
        EntityCL[] entities = Singleton<EntityManager>.GetInstance().entityList;
        for (int i = 0; i < entities.Length; ++i)
        {
            if (entities[i] != null && entities[i].IsNPC())
            {
                ClientCommon.Log("i am npc-----" + entities[i].GetInstance().InstanceObject.name + "+++++++++++++++++++++++++++++++++++++++++++++");
            }
        }
    }

    /// <summary>
    /// Expects "windowName [on]". A missing second token, or any token other than "on" in any case,
    /// hides the window. The name "all" in any case shows or hides the whole UI through ShowUI.
    /// </summary>
    static void ShowWindow(string args)
    {
        if (string.IsNullOrEmpty(args))
        {
            return;
        }

        string[] strList = args.Split(' ');
        string windowName = string.Empty;
        bool bShow = false;

        if (strList == null || strList.Length == 0)
        {
            return;
        }

        windowName = strList[0];

        if (strList.Length > 1)
        {
            if (strList[1].ToLower() == "on")
            {
                bShow = true;
            }
            else
            {
                bShow = false;
            }
        }
        else
        {
            bShow = false;
        }

        if (windowName.ToLower() == "all")
        {
            GameUIManager.instance.ShowUI(bShow);
        }
        else
        {
            GameUIManager.instance.ShowWindow(windowName, bShow, null, null);
        }
    }

    static void ShowMsgInfo(string args)
    {
    }

    /// <summary>
    /// Expects at least four tokens. The first token is skipped and tokens two to four become the
    /// pet position. Example: "p 1 2.5 3" stores (1, 2.5, 3). The settings are assigned only after
    /// all three parses succeed, so one bad number leaves all three unchanged.
    /// </summary>
    static void SetPetPosition(string args)
    {
        if (string.IsNullOrEmpty(args))
        {
            return;
        }

        string[] strList = args.Split(' ');
        if (strList == null || strList.Length < 4)
        {
            return;
        }

        try
        {
            float x = Convert.ToSingle(strList[1]);
            float y = Convert.ToSingle(strList[2]);
            float z = Convert.ToSingle(strList[3]);

            xyjClient.Setting.MinePetPosX = x;
            xyjClient.Setting.MinePetPosY = y;
            xyjClient.Setting.MinePetPosZ = z;
        }
        catch (Exception error)
        {
            Common.DebugLog.LogException(error.Message);
        }
    }

    /// <summary>
    /// Signature shared by every local handler.
    /// </summary>
    delegate void CommandFunc(string args);
    private struct Command
    {
        public string CommandName;
        public CommandFunc Func;

        public Command(string commandName, CommandFunc func)
        {
            CommandName = commandName;
            Func = func;
        }
    }

    /// <summary>
    /// Linear search where the first exact match wins; an unknown name is logged.
    /// </summary>
    static void ExecuteLocalCommand(string command,string args)
    {
        for (byte i = 0; i != Commands.Length; ++i )
        {
            if (Commands[i].CommandName == command)
            {
                Commands[i].Func(args);
                return ;
            }
        }
        ClientCommon.Log("can't find the command " + command);
    }

    /// <summary>
    /// Appends one usage line per match to cmdString, each followed by a newline. With no space in
    /// content, every command is listed. Otherwise the text after the first space is matched
    /// case-sensitively as a substring of command names. Example: "help cam" lists every name
    /// containing "cam".
    /// </summary>
    public static void SearchCommand(ref string cmdString, string content)
    {
        bool searchAll = false;
        string content2 = null;

        {
            //所有命令
            int Index = content.IndexOf(" ");
            if (Index == -1)
            {
                searchAll = true;
            }
            else
            {
                searchAll = false;
                content2 = content.Substring(Index + 1, content.Length - Index - 1);
            }
        }

        // The table is loaded lazily here and in ExecuteCommand, whichever runs first.
        if (System.Object.ReferenceEquals(xyjClient.Commands.Commands, null))
        {
            ScriptsLoader.LoadGMCommands(ScriptsLoader.getGameURL(PkgSetting.PkgConfigDataName, PkgSetting.PkgConfigDataName));
        }

        for (byte i = 0; i < xyjClient.Commands.Commands.Count; ++i)
        {
            if (searchAll)
            {
                cmdString = cmdString + xyjClient.Commands.Commands[i].ClientUseage;
                cmdString = cmdString + '\n';
            }
            else if (xyjClient.Commands.Commands[i].CommandName.Contains(content2))
            {
                cmdString = cmdString + xyjClient.Commands.Commands[i].ClientUseage;
                cmdString = cmdString + '\n';
            }
        }
    }


    /// <summary>
    /// Example: "camera 10 20" gives the name "camera" and the parameter "10 20". A command with no
    /// space gets an empty parameter.
    /// </summary>
    public static void ExecuteCommand(string command)
    {
        string commandName = string.Empty;
        string commandParam = string.Empty;
        string sendName = string.Empty;
        string sendTo = string.Empty;
        bool addEntity = false;

        int Index = command.IndexOf(" ");
        if (Index == -1)
        {
            commandName = command;
            commandParam = string.Empty;
        }
        else
        {
            commandName = command.Substring(0, Index);
            commandParam = command.Substring(Index + 1, command.Length - Index - 1);
        }

        if (System.Object.ReferenceEquals(xyjClient.Commands.Commands, null))
        {
            ScriptsLoader.LoadGMCommands(ScriptsLoader.getGameURL(PkgSetting.PkgConfigDataName, PkgSetting.PkgConfigDataName));
        }

        for (byte i = 0; i < xyjClient.Commands.Commands.Count; ++i )
        {
            // Matches regardless of case, and the first matching entry wins.
            if ( xyjClient.Commands.Commands[i].CommandName.ToLower() == commandName.ToLower() )
            {
                sendName = xyjClient.Commands.Commands[i].SendName;
                sendTo = xyjClient.Commands.Commands[i].SendTo;
                addEntity = xyjClient.Commands.Commands[i].AddEntity;

                // For LOCAL entries, SendName is the key into the local Commands table. Otherwise
                // SendTo names the server target and AddEntity is passed along with it.
                if (sendTo == "LOCAL")
                {
                    ExecuteLocalCommand(sendName, commandParam);
                    return;
                }
                LorvoNor.MsgDebug.command2Server(addEntity, sendTo, sendName, commandParam);
                return;
            }
        }
        // Joins the name to the message with no space between them.
        ClientCommon.Log("we don't support such a command" + commandName);
    }

}
