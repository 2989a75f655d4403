/*
 * Central game-client singleton. Its constructor runs Initialize, which builds the NetManager,
 * creates core singletons and routes network changes and client events back into this class.
 * InitMsg then loads the message definitions and registers each message handler set with that
 * NetManager. Each frame, UpdateGameClient drives the network, and its change callback feeds
 * UpdateChanges, which creates, removes or updates entities. The class also parses "host:port" to
 * connect, fills the character summary list and random-name pool during login, tracks the current
 * map through SetReferencePosition, converts coordinates between server and client units, and
 * builds web URLs for client events.
 */
using System;
using UnityEngine;
using ZenraLix;
using LorvoNor;
using Common;
using System.Collections.Generic;

namespace T3GameClient
{

    public class GameClient : Singleton<GameClient>
    {
        /// <summary>
        /// Static alias that returns the same shared instance as GetInstance.
        /// </summary>
        public static GameClient Singleton()
        {
            return GetInstance();
        }

        /// <summary>
        /// Created lazily by SerialGamble on the first gamble stream, so it is null until then;
        /// later streams are read into this same manager.
        /// </summary>
        public GambleManager gambleManger;

        /// <summary>
        /// Created in Initialize, which the constructor runs; the connection, update, messaging and
        /// reference-position members all assume it exists.
        /// </summary>
        private NetManager _NetMgr;

        /// <summary>
        /// Client-space position written by SetReferencePosition through ServerPosToClientPos with
        /// the current MapID; mRefPoseOrg keeps the org argument unchanged.
        /// </summary>
        public float mRefPoseX;
        public float mRefPoseY;
        public float mRefPoseZ;
        public float mRefPoseOrg;
        
        /// <summary>
        /// Pet counterpart written by SetPetReferencePosition, converted with the map ID passed to
        /// that call rather than MapID.
        /// </summary>
        public float mPetRefPosX;
        public float mPetRefPosY;
        public float mPetRefPosZ;
        public float mPetRefOrg;

        /// <summary>
        /// Copied from Global.g_index when the instance is created; OnMapInfoLoaded uses it to pick
        /// the SimpleWorld instance that receives block and height data.
        /// </summary>
        int mIndex = Global.g_index;

        /// <summary>
        /// The coordinate conversions read its low byte as the x tile offset and its high byte as
        /// the z tile offset, 1024 units each; it stays 0 until SetReferencePosition changes it.
        /// </summary>
        private ushort mMapID = 0;
        /// <summary>
        /// Only stored and read through LastMapID; SetReferencePosition keeps its own local copy of
        /// the previous map and does not write this field.
        /// </summary>
        private ushort mLastMapID = 0;
        public bool mIsLogin = false;
        public bool mIsNewPlayer = false;
        public int mRolesex = 0;
        public int LineId = -1;

        private ulong mUserRoleID = 0;
        /// <summary>
        /// Filled by SerialLoginCharSummarysEX and searched by role ID against mUserRoleID; Clear
        /// and SerialNoCharSummarys both empty it.
        /// </summary>
        private List<CharSummary> CharSummarys = new List<CharSummary>();

        public List<string> ManRoles = new List<string>();
        public int curManNameIndex = -1;

        public List<string> LadyRoles = new List<string>();
        public int curLadyNameIndex = -1;

        /// <summary>
        /// Pool consumed by getRandomName, which removes each name it hands out; curRandomName
        /// indexes into it and is reset to 0 whenever a newly loaded source has at least one entry.
        /// </summary>
        public List<string> randomNames = new List<string>();
        public int curRandomName = -1;

        /// <summary>
        /// Runs Initialize, so creating the singleton also builds the NetManager and registers the
        /// client event handlers.
        /// </summary>
        public GameClient()
        {
            Initialize();
        }

        /// <summary>
        /// Shared start mark for TmStart and TmEnd. TmEnd overwrites it with the elapsed time, so
        /// each TmEnd needs its own preceding TmStart; otherwise the next reading subtracts from an
        /// elapsed time instead of a start time.
        /// </summary>
        static public float sfTimeStart = 0;
      
        public NetManager GetNetManager()
        {
            return _NetMgr;
        }

        #region mapid

        public ushort MapID
        {
            get
            {
                return mMapID;
            }
            set
            {
                mMapID = value;
            }

        }
        public ushort LastMapID
        {
            get
            {
                return mLastMapID;
            }
            set
            {
                mLastMapID = value;
            }
        }
        #endregion

        /// <summary>
        /// True while the NetManager reports an open connection.
        /// </summary>
        public bool ServiceConnected
        {
            get { return _NetMgr.IsConnected(); }
        }

        #region 角色信息
        public ulong UserRoleId
        {
            set { mUserRoleID = value; }
            get { return mUserRoleID; }
        }

        /// <summary>
        /// Linear search for the summary whose RoleID equals UserRoleId; returns the first match,
        /// or null when nothing matches or the list is empty.
        /// </summary>
        public CharSummary GetSelectChar()
        {
            for (int i = 0; i < CharSummarys.Count; ++i)
            {
                if (CharSummarys[i].RoleID == mUserRoleID)
                {
                    return CharSummarys[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetSelectChar, but returns the list position of the first match, or -1.
        /// </summary>
        public int GetAutoSelectIndex()
        {
            for (int i = 0; i < CharSummarys.Count; ++i)
            {
                if (CharSummarys[i].RoleID == mUserRoleID)
                {
                    return i;
                }
            }
            return -1;
        }

        public int GetSummaryCount()
        {
            return CharSummarys.Count;
        }
        /// <summary>
        /// Bounds-checked access: a negative or too-large index yields null instead of throwing.
        /// </summary>
        public CharSummary GetCharSummary(int index)
        {
            if (CharSummarys == null)
            {
                return null;
            }
            if (index < 0 || index >= CharSummarys.Count)
            {
                return null;
            }
            return CharSummarys[index];
        }

        public void SerialNoCharSummarys()
        {
            CharSummarys.Clear();
        }
        #endregion

        /// <summary>
        /// Wraps the map ID in brackets, so map 12 becomes "[12]", and hides the prompt when that
        /// token is found in the setting; with no setting configured, the prompt is always allowed.
        /// </summary>
        public bool isCanShowKillPlayerPrompt()
        {
            if (xyjClient.Setting.CannotShowKillPlayerPromptMapId == null)
            {
                return true;
            }
            string mapId = string.Format("[{0}]", MapID.ToString());
            if (xyjClient.Setting.CannotShowKillPlayerPromptMapId.Contains(mapId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the current MapID appears in BattleMap; a null BattleMap allows the
        /// info on every map.
        /// </summary>
        public bool isCanShowSelectTargetInfo()
        {
            if (xyjClient.Setting.BattleMap == null)
            {
                return true;
            }
            for (int i = 0; i < xyjClient.Setting.BattleMap.Count; ++i)
            {
                if (xyjClient.Setting.BattleMap[i] == MapID)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only empties the summaries; the map, role ID and name pools are kept.
        /// </summary>
        public void Clear()
        {
            CharSummarys.Clear();
        }

        #region 反序列化

        /// <summary>
        /// Rebuilds CharSummarys from the server's login list. An empty or null list ends early: a
        /// temporary login asks GameStateManager for random names, and otherwise
        /// CreatePlayerManager is told there is no character. Each non-null entry becomes a
        /// CharSummary plus a MyServerInfo that is passed to ServiceManager.DealHaveCharSer. A
        /// summary whose RoleID equals uNewPlayerRole is flagged as new and reported through
        /// SDKCreateRole. ResponseCharSummary is sent only when uNewPlayerRole is 0.
        /// </summary>
        public void SerialLoginCharSummarysEX(List<LoginCharSummary> charSummaryList, uint uNewPlayerRole = 0)
        {
            if (CharSummarys == null)
            {
                return;
            }
            GameStateType curState = Singleton<GameStateManager>.GetInstance().GetCurrentStateType();

            // Cleared before the empty check, so an empty reply also drops previously held
            // summaries.
            CharSummarys.Clear();

            int count = charSummaryList == null ? 0 : charSummaryList.Count;

            if (count == 0)
            {
                if (Singleton<MenuManager>.GetInstance().m_IsTempLogin)
                {
                    GameStateManager.GetInstance().GetRandomRoleName(0, 10);
                }
                else
                {
                    Singleton<CreatePlayerManager>.GetInstance().ResponseNoChar();
                }
                return;
            }

            List<MyServerInfo> roleInfoTagInfre = new List<MyServerInfo>();
            for (int i = 0; i < count; ++i)
            {
                LoginCharSummary lord = charSummaryList[i];

                if (lord == null)
                {
                    // Null entries are skipped, so CharSummarys can end up shorter than the server
                    // list, and its indexes then stop lining up with it.
                    continue;
                }

                CharSummary chSum = new CharSummary();
                chSum.CharacterSlot = (byte)lord.char_Slot;

                chSum.CharID = lord.char_id;
                chSum.RoleID = lord.role_id;
                chSum.DeleteCountDown = lord.delete_time;
                chSum.HasEditSession = (lord.edit_session == 0) ? false : true;
                chSum.InRingSession = (lord.in_ring_session == 0) ? false : true;
                chSum.IsNewPlayer = false;
                chSum.Level = lord.level;
                chSum.Location = lord.location;
                chSum.LoginState = (TLoginState)lord.state;
                chSum.MainLand = lord.newbieland;
                chSum.Name = lord.name;
                chSum.People = (int)lord.people;
                chSum.PosX = lord.pos_x;
                chSum.PosY = lord.pos_y;
                chSum.RoleID = lord.role_id;
                chSum.SheetID = lord.sheet_id;
                chSum.Title = (int)lord.title;
                chSum.VisualPropA.VProperty64 = lord.visual_prop_a;
                chSum.VisualPropB.VProperty64 = lord.visual_prop_b;
                chSum.VisualPropC.VProperty64 = lord.visual_prop_c;
                // Must follow the VisualPropB assignment, because the camp type is read from those
                // freshly set 64 bits.
                chSum.mCampType = (ESSCampType)chSum.VisualPropB.SSCampType;

                CharSummarys.Add(chSum);

                if (chSum.RoleID == uNewPlayerRole)
                {
                    chSum.IsNewPlayer = true;
                    PlatformManger.instance.SDKCreateRole(chSum);
                }

                // Copies the active gateway ID and the character's sex, level, name and role ID
                // into a MyServerInfo.
                var item = new MyServerInfo();
                item.gw = Singleton<ServiceManager>.Instance.ActiveGatewayID;
                item.rg = chSum.VisualPropC.Sex;
                item.rl = (int)chSum.Level;
                item.rn = chSum.Name;
                item.ro = (int)chSum.RoleID;
                roleInfoTagInfre.Add(item);
            }

            // Called once with the full list after the loop, even when every entry was null and
            // the list is empty.
            Singleton<ServiceManager>.Instance.DealHaveCharSer(roleInfoTagInfre);

            //Response
            if (uNewPlayerRole == 0)
            {
                Singleton<CreatePlayerManager>.GetInstance().ResponseCharSummary();
            }

        }

        /// <summary>
        /// Returns false only for a null stream; otherwise OtherCharManager reads its data from the
        /// stream.
        /// </summary>
        public bool SerialOtherChar(ref BitMemStream stream)
        {
            if (stream == null)
            {
                UnityEngine.Debug.LogWarning("OtherChar stream is null!!");
                return false;
            }
            OtherCharManager.GetInstance().Serial(ref stream);
            return true;
        }

        public bool SerialGamble(ref BitMemStream stream)
        {
            if (stream == null)
            {
                UnityEngine.Debug.LogWarning("Gamble stream is null!!");
                return false;
            }

            if (gambleManger == null)
            {
                gambleManger = new GambleManager();
            }

            gambleManger.Serial(ref stream);
            return true;
        }
        #endregion

        #region 常用Debug

        static public void TmStart()
        {
            sfTimeStart = UnityEngine.Time.realtimeSinceStartup;
        }
        /// <summary>
        /// Example: TmStart at 10.0 s and TmEnd at 10.25 s store 0.25 and log "TIME[0.250000]"
        /// followed by sInfo when 0.25 is at least fThreshold; the default threshold of 0 logs
        /// every non-negative reading.
        /// </summary>
        static public void TmEnd(string sInfo, float fThreshold = 0)
        {
            sfTimeStart = UnityEngine.Time.realtimeSinceStartup - sfTimeStart;

            if (sfTimeStart >= fThreshold)
            {
                ClientCommon.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>=======" + " TIME[" + sfTimeStart.ToString("f6") + "]" + sInfo);
            }

        }
        #endregion

        /// <summary>
        /// Chebyshev distance on the ground plane: the larger of the x and z gaps, ignoring y.
        /// Example: (0,5,0) and (3,0,-4) give max(3,4) = 4.
        /// </summary>
        public static float GetDistanceProx(Vector3 v1, Vector3 v2)
        {
            return Math.Max(Math.Abs(v1.x - v2.x), Math.Abs(v1.z - v2.z));
        }

        /// <summary>
        /// Order matters: _NetMgr must exist before its CbUpdateChanges callback is set. The
        /// registrations at the end route GEOPENURL, GECOMMENT, GEGotoBbs, GENPCServiceNotOpen and
        /// GEWebEvent to OpenUrl, OnComment, OpenBBS, ServiceNotOpen and OpenWebEvent.
        /// </summary>
        public void Initialize()
        {
            _NetMgr = new NetManager();

            Singleton<DBRoot>.CreateInstance();

            Singleton<EntityManager>.CreateInstance();
            Singleton<AvatarManager>.CreateInstance();
            Singleton<ProjectorShadowManager>.CreateInstance();

            // From here on, the NetManager hands its queued entity changes to this class through
            // UpdateChanges.
            _NetMgr.CbUpdateChanges = new ZenraLix.NetManager.UpdateChanges(UpdateChanges);

            HelperManager.GetInstance().OldInit();
            PhrasesTipManager.GetInstance().Init();

            //任务图标管理器添加用于进副本切地图时清除数据
            QuestIconManager.GetInstance();

            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOPENURL, OpenUrl);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GECOMMENT, OnComment);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGotoBbs, OpenBBS);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENPCServiceNotOpen, ServiceNotOpen);

            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEWebEvent, OpenWebEvent);
        }

        /// <summary>
        /// 初始化消息
        /// </summary>
        public void InitMsg(byte[] msgXml)
        {
            // A null definition buffer leaves the NetManager without message definitions and
            // registers no handlers.
            if (msgXml == null)
            {
                return;
            }

            //初始化消息xml
            _NetMgr.InitGenericMsg(msgXml);

            //注册消息回调函数
            RegisterMessageHandler(new MsgEntity());
            // Each handler set is registered in turn, and the boolean result is not checked, so a
            // set that fails to register does not stop the ones after it.
            RegisterMessageHandler(new MsgClient());
            RegisterMessageHandler(new MsgDatabase());
            RegisterMessageHandler(new MsgItem());
            RegisterMessageHandler(new MsgActor());
            RegisterMessageHandler(new MsgString());
            RegisterMessageHandler(new MsgMission());
            RegisterMessageHandler(new MsgPhrase());
            RegisterMessageHandler(new MsgChat());
            RegisterMessageHandler(new MsgTeam());
            RegisterMessageHandler(new MsgMagicWeapon());
            RegisterMessageHandler(new MsgDungeon());
            RegisterMessageHandler(new MsgEquipSuggestion());
            RegisterMessageHandler(new MsgTrade());
            RegisterMessageHandler(new MsgPvP());
            RegisterMessageHandler(new MsgMail());
            RegisterMessageHandler(new MsgFriend());
            RegisterMessageHandler(new MsgBotChat());
            RegisterMessageHandler(new MsgGem());
            RegisterMessageHandler(new MsgActivity());
            RegisterMessageHandler(new MsgPresent());
            RegisterMessageHandler(new MsgGroup());
            RegisterMessageHandler(new MsgBranchCast());
            RegisterMessageHandler(new MsgTitle());
            RegisterMessageHandler(new MsgWorldBoss());
            RegisterMessageHandler(new MsgXiuxian());
			RegisterMessageHandler(new MsgAntibot());
            RegisterMessageHandler(new MsgNiuerRun());
            RegisterMessageHandler(new MsgOfflineExp());
            RegisterMessageHandler(new MsgShilianRush());
            RegisterMessageHandler(new MsgCangQiong());
            RegisterMessageHandler(new MsgFashion());
            RegisterMessageHandler(new MsgShowSth());
            RegisterMessageHandler(new MsgVip());
            RegisterMessageHandler(new MsgQuest());
            RegisterMessageHandler(new MsgChangeJob());
            RegisterMessageHandler(new MsgGoldenBag());
            RegisterMessageHandler(new MsgChangeName());
            RegisterMessageHandler(new MsgGroupWar());
            RegisterMessageHandler(new MsgMount());
            RegisterMessageHandler(new MsgUIOpen());
            RegisterMessageHandler(new MsgBattle());
            RegisterMessageHandler(new MsgSkill());
            RegisterMessageHandler(new MsgProperty());
            RegisterMessageHandler(new MsgGuild());
            RegisterMessageHandler(new MsgPet());
            RegisterMessageHandler(new MsgWelfare());
            RegisterMessageHandler(new MsgNewRank());
            RegisterMessageHandler(new MsgActivity7days());
            RegisterMessageHandler(new MsgWorldLevel());
            RegisterMessageHandler(new MsgRedPack());
            RegisterMessageHandler(new MsgImpulsePanel());
        }

        /// <summary>
        /// Delegates to DBRoot, whose instance Initialize created.
        /// </summary>
        public void InitServerDatabase()
        {
            Singleton<DBRoot>.Instance.BuildClientDb();
        }

        //注册服务类
        public void RegisterRpcServiceClass<TService>(TService service)
        {
        }

        /// <summary>
        /// Advances the NetManager by deltaTime; this class does no other per-frame work.
        /// </summary>
        public void UpdateGameClient(float deltaTime)
        {
            _NetMgr.UpdateNetwork(deltaTime);
        }

        public uint GetServerTick()
        {
            return _NetMgr.GetServerTick();
        }

        /// <summary>
        /// Handles at most min(queued changes, idle event slots) entries per call; the rest stay
        /// queued for a later call. Example: 50 queued changes and 20 idle events process 20 and
        /// leave 30.
        /// </summary>
        public void UpdateChanges()
        {
            Queue<Change> lord_tab = _NetMgr.GetChanges();

            int iCount = Math.Min(lord_tab.Count, Singleton<ClientEventManager>.GetInstance().IdleEventCount());


            for (int i = 0; i < iCount; i++)
            {
                Change change = lord_tab.Dequeue();

                // Properties below PROPERTY_CREATE are visual updates, applied only in the main
                // client and otherwise dequeued and dropped. Any value that is neither below
                // CREATE nor equal to CREATE or REMOVE is also dequeued without effect.
                if (change.Property < (ushort)ECO_PROPERTY.PROPERTY_CREATE)
                {
                    if (Global.IsMainClient())
                    {
                        Singleton<EntityManager>.Instance.UpdateVisualProperty(change.GameCycle, change.ShortId, change.Property,
                                                                             change.PositionInfo.PredictedInterval, change.mStrValue);
                    }
                }
                else if (change.Property == (ushort)ECO_PROPERTY.PROPERTY_CREATE)
                {
                    //先移除之前
                    if (change.ShortId != 0)
                    {
                        // Removing first makes a create for an already present short ID replace
                        // the old entity instead of adding a second one; short ID 0 skips the
                        // removal but is still added.
                        Singleton<EntityManager>.Instance.RemoveEntity(change.ShortId);
                    }
                    //再添加当前
                    Singleton<EntityManager>.Instance.AddEntity(change.ShortId, change.SheetId, change.NewEntityInfo);
                }
                else if (change.Property == (ushort)ECO_PROPERTY.PROPERTY_REMOVE)
                {
                    if (change.ShortId != 0)
                    {
                        Singleton<EntityManager>.Instance.RemoveEntity(change.ShortId);
                    }
                }

            }
        }

        /// <summary>
        /// Expects exactly "host:port": any other number of colon-separated parts, such as a
        /// missing port or an IPv6 literal, shows Err_ConnectGameServer and returns false. A port
        /// that Convert.ToInt32 cannot parse throws, is logged and also yields false.
        /// </summary>
        public bool BeginEnterGameService(string serverAddr, bool spanning = false)
        {
            string[] segArr = serverAddr.Split(':');

            if (segArr == null || segArr.Length != 2)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_ConnectGameServer);

                return false;
            }

            // Set before connecting, and it stays set even when the connection attempt fails.
            _NetMgr.SpanningMode = spanning;

            try
            {
                return BeginEnterGameServiceEx(segArr[0], Convert.ToInt32(segArr[1]));
            }
            catch (Exception e)
            {
                DebugLog.LogException(e.Message.ToString());
            }

            return false;
        }

        private bool BeginEnterGameServiceEx(string hostname, int port)
        {
            try
            {
                System.Net.Sockets.AddressFamily af = System.Net.Sockets.AddressFamily.InterNetwork;
                string ip1 = hostname;
                // GetIPType may rewrite the host into ip1 and replace the address family, which
                // starts as InterNetwork (IPv4).
                DeviceInfo.GetIPType(hostname, port.ToString(), out ip1, out af);

                // Tries BeginConnectServer with its last argument true, then with false only if
                // the first attempt returned false. If both fail, it returns false with no
                // message; an exception shows Err_ConnectGameServer instead.
                if (!_NetMgr.BeginConnectServer(ip1, port, af, true) && !_NetMgr.BeginConnectServer(ip1, port, af, false))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_ConnectGameServer);
            }

            return false;
        }

        public void ExitGameService()
        {
        }

        #region RegisterMessageHandler

        /// <summary>
        /// Lets the handler set fill its _HandlerList, then adds each name and callback pair to the
        /// NetManager. It stops at the first pair that cannot be added and returns false; pairs
        /// added before that one stay registered.
        /// </summary>
        private bool RegisterMessageHandler(MsgSuperFather handler)
        {
            handler.RegisterMessageHandler();

            for (int i = 0; i < handler._HandlerList.Count; i++)
            {
                if (!_NetMgr.AddActionGenericDelegate(handler._HandlerList[i].Name, handler._HandlerList[i].Callback))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        public virtual void OnEnterService()
        {
        }

        public virtual void OnExitService()
        {
        }

        //坐标转换
        static public void ServerPosToClientPos(int sx, int sy, int sz, ref float cx, ref float cy, ref float cz)
        {
            // Uses the current MapID of the shared instance.
            ServerPosToClientPos(sx, sy, sz, ref cx, ref cy, ref cz, Singleton<GameClient>.GetInstance().MapID);
        }
        /// <summary>
        /// Server values are thousandths of a client unit. The map ID's low byte shifts x and its
        /// high byte shifts z by 1024 units per step; server z becomes client y, and server y is
        /// negated into client z. Example: map 0x0203 with sx 3,500,000, sy -2,148,000 and sz 5,000
        /// gives cx = 3500 - 3*1024 = 428, cz = -(-2148 + 2*1024) = 100 and cy = 5.
        /// </summary>
        static public void ServerPosToClientPos(int sx, int sy, int sz, ref float cx, ref float cy, ref float cz, ushort mapID)
        {
            cx = ((float)sx) / 1000.0f - (float)(mapID & 0x00ff) * 1024;
            cy = ((float)sz) / 1000.0f;
            cz = -(((float)sy) / 1000.0f + (float)((mapID >> 8) & 0x00ff) * 1024);
        }
        static public void ClientPosToServerPos(float cx, float cy, float cz, ref int sx, ref int sy, ref int sz)
        {
            // Uses the current MapID of the shared instance.
            ClientPosToServerPos(cx, cy, cz, ref sx, ref sy, ref sz, Singleton<GameClient>.GetInstance().MapID);
        }
        /// <summary>
        /// Inverse of ServerPosToClientPos, done after clamping cx and cz into 0..1023, so points
        /// beyond the map tile are pinned to its edge; cy is not clamped. Example: map 0x0203 with
        /// cz 100 gives sy = -((100 + 2048) * 1000) = -2,148,000, and cx 1500 is first clamped to
        /// 1023.
        /// </summary>
        static public void ClientPosToServerPos(float cx, float cy, float cz, ref int sx, ref int sy, ref int sz, ushort mapID)
        {
            if (cx < 0)
            {
                cx = 0;
            }
            if (cx > 1023)
            {
                cx = 1023;
            }
            if (cz < 0)
            {
                cz = 0;
            }
            if (cz > 1023)
            {
                cz = 1023;
            }
            sx = (int)((cx + (float)(mapID & 0x00ff) * 1024) * 1000.0f);
            sy = -(int)((cz + (float)((mapID >> 8) & 0x00ff) * 1024) * 1000.0f);
            sz = (int)(cy * 1000.0f);
        }

        /// <summary>
        /// Applies a new reference position from the server. On a map change, the main client
        /// clears quest icons, enters ELoadScene and may set the hardware level; any other client
        /// reports scene loading complete at once and loads the map's block and height packages
        /// into SimpleWorld. After that, the NetManager reference and mRefPose are updated. When
        /// the map did not change and entity 0 is a UserEntity, loading complete is reported.
        /// </summary>
        public void SetReferencePosition(int x, int y, int z, float org, ushort mapID)
        {
            mRefPoseOrg = org;

            // Captured before MapID is overwritten; the check at the end uses it to tell a
            // same-map update from a map change.
            ushort lastMapID = MapID;
            if (MapID != mapID)
            {
                MapID = mapID;

                if (Global.IsMainClient())
                {
                    QuestIconManager.GetInstance().clear();
                    //主玩家，发送地图LOAD事件
                    Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.ELoadScene);
                   
                    if (Singleton<FxOpConfigManager>.GetInstance().IsCurMapChangeHeadDynamicInfo())
                    {
                        HardWareQuality.SetHardWareLevel(EPlayerType.multiplayer);
                    }
                }
                else
                {
                    //非主玩家，直接发送OK，地图LOAD完成
                    MsgClient.LoadNewSceneComplete();
                    Singleton<SimpleWorld>.CreateInstance();

                    string pkg = string.Format("{0}{1}", PkgSetting.PkgHeightDataName, MapID);

                    string heightUrl = SceneManager.GetInstance().GetHeightURL(pkg);

                    string pkg2 = string.Format("{0}{1}", PkgSetting.PkgBlockDataName, MapID);

                    string url = SceneManager.GetInstance().GetBlockURL(pkg2);

                    // The block URL must come first and the height URL second, because
                    // OnMapInfoLoaded reads height data from AssetLoaderQueue[1].
                    List<string> list = new List<string>();
                    //块数据
                    list.Add(url);
                    //高度数据
                    list.Add(heightUrl);
                    WWWLoaderBatch batch = BatchManager.instance.CreateBatchLoader(null, list, null, AssetPRI.DownloadPRI_Common);

                    // OnMapInfoLoaded runs when the batch finishes and reads MapID as it is at
                    // that moment, not as it was when loading began.
                    batch.CmpInsertElementToBatch(OnMapInfoLoaded);
                    
                }            
            }            

            // Server x and y are divided by 1000 as in the coordinate conversion, but without the
            // map tile offset; the third value is the constant (4 * 32) - 2 = 126.
            _NetMgr.Properties.SetReferencePosition(x / 1000.0f, y / 1000.0f, (4 * 32) - 2);
            // Converted with MapID after any update above, so the new map's tile offsets apply.
            ServerPosToClientPos(x, y, z, ref mRefPoseX, ref mRefPoseY, ref mRefPoseZ, MapID);

            if (lastMapID == MapID)
            {
                // If entity 0 is missing or is not a UserEntity, a same-map update reports no
                // completion.
                UserEntity user = EntityManager.GetInstance().GetEntity(0) as UserEntity;
                if (user != null)
                {
                    MsgClient.LoadNewSceneComplete();
                }
            }            
        }

        //设置宠物reference
        public void SetPetReferencePosition(int x, int y, int z, float org, ushort mapID)
        {
            mPetRefOrg = org;
            // Converted with the mapID argument, which may differ from MapID; this method never
            // changes MapID.
            ServerPosToClientPos(x, y, z, ref mPetRefPosX, ref mPetRefPosY, ref mPetRefPosZ, mapID);

            //根据坐标更新宠物
            PetEntity pet = PetAIController.GetInstance().GetMyPetEntity();
            if (pet != null)
            {
                 // The pet is raised 0.05 on y, and its shadow is refreshed after the move.
                 pet.SetPosition(mPetRefPosX, mPetRefPosY + 0.05f, mPetRefPosZ);
                 pet.UpdateNewShadow();
            }            
        }

        void OnMapInfoLoaded(WWWLoaderBatch batch)
        {
            // At least two loaders are required because the height package is taken from
            // AssetLoaderQueue[1]. A batch with fewer loaders is ignored without loading anything.
            if (batch == null || batch.AssetLoaderQueue== null || batch.AssetLoaderQueue.Count < 2)
            {
                return;
            }
            UnityEngine.Debug.LogError("OnMapInfoLoaded ============= " + MapID);
            // Block data comes from the batch's MainLoader and height data from
            // AssetLoaderQueue[1]; inside each package, the file is named by the decimal MapID.
            Loader loader = batch.MainLoader;
            string pkg = string.Format("{0}{1}", PkgSetting.PkgBlockDataName, MapID);

            FileHolder fileHolder = loader.Load(pkg) as FileHolder;
            byte[] blockData = fileHolder.GetFileBinByName(MapID.ToString());

            loader = batch.AssetLoaderQueue[1];
            string pkg2 = string.Format("{0}{1}", PkgSetting.PkgHeightDataName, MapID);
            fileHolder = loader.Load(pkg2) as FileHolder;
            byte[] heightData = fileHolder.GetFileBinByName(MapID.ToString());
            // Both buffers go to the SimpleWorld instance selected by mIndex.
            SimpleWorld mWorld = SimpleWorld.GetInstance(mIndex);
            mWorld.LoadBlockAndHeight(blockData, heightData);
        }

        /// <summary>
        /// Passes client-side values straight to the NetManager, with no unit or map conversion.
        /// </summary>
        public void SetReferencePosition(float x, float y, float z)
        {
            _NetMgr.Properties.SetReferencePosition(x, y, z);
        }

        /// <summary>
        /// Shuts the NetManager down through CloseAndJoin.
        /// </summary>
        public void Release()
        {
            _NetMgr.CloseAndJoin();
        }

        /// <summary>
        /// Replaces the pool with the non-empty names from list and returns whether any were kept;
        /// curRandomName is reset to 0 only when list has entries. sex is converted to the client's
        /// gender value and stored in mRolesex.
        /// </summary>
        public bool SerialRandomRoleNameByList(List<string> list, int sex)
        {
            randomNames.Clear();

            for (int i = 0; i < list.Count; ++i)
            {
                string name = list[i];
                if (!string.IsNullOrEmpty(name))
                {
                    randomNames.Add(name);
                }

                curRandomName = 0;
            }

            mRolesex = GameStateManager.GetInstance().ConvertGenderToClient(sex);
            return randomNames.Count == 0 ? false : true;
        }

        /// <summary>
        /// Reads fields in stream order: a sex value that is discarded, mRolesex, the name count,
        /// then that many Unicode strings. The result depends on the count, so a stream holding
        /// only empty names still returns true with an empty pool.
        /// </summary>
        public bool SerialRandomRoleName(ref BitMemStream stream)
        {
            int nameCnt = 0;
            int sex = 0;

            randomNames.Clear();

            stream.Serial(ref sex);
            stream.Serial(ref mRolesex);
            stream.Serial(ref nameCnt);

            for (int i = 0; i < nameCnt; ++i)
            {
                string name = string.Empty;
                stream.SerialUnicodeString(ref name);
                if (!string.IsNullOrEmpty(name))
                {
                    randomNames.Add(name);
                }

                curRandomName = 0;
            }

            // mRolesex holds the raw value read from the stream until it is converted here.
            mRolesex = Singleton<GameStateManager>.GetInstance().ConvertGenderToClient(mRolesex);
            return nameCnt == 0 ? false : true;
        }

        /// <summary>
        /// Removes the first matching name from ManRoles when man is true, otherwise from
        /// LadyRoles; a name not present is ignored.
        /// </summary>
        public void eraseRoleName(bool man,string name)
        {
            if(man)
            {
                ManRoles.Remove(name);
            }
            else
            {
                LadyRoles.Remove(name);
            }     
        }

        /// <summary>
        /// Only the single randomNames pool is used; sameSex false always returns an empty string.
        /// The index advances before use, so after a reload (index 0) the first pick is entry 1.
        /// Example: pool [A,B,C] gives B and leaves [A,C] with index 1; the next call uses 2 % 2 =
        /// 0 and gives A.
        /// </summary>
        public string getRandomName(bool sameSex)
        {
            string name = string.Empty;
            if(sameSex)
            {
                if(randomNames.Count == 0)
                {
                    return string.Empty; ;
                }

                curRandomName = ++curRandomName % randomNames.Count;

                name = randomNames[curRandomName];
                randomNames.RemoveAt(curRandomName);

                //去除带屏蔽字的名字
                if(Singleton<ChatManager>.GetInstance().IsContainInvalidWord(name))
                {
                    // A name with blocked words has already been removed, and the call repeats on
                    // the smaller pool until a clean name is found or the pool is empty, which
                    // yields an empty string.
                    name = getRandomName(sameSex);
                }
                else
                {
                    return name;
                }
            }
            return name;
        }
        /// <summary>
        /// Returns the NetManager's _PingTime field as stored.
        /// </summary>
        public uint GetPingTime()
        {
            return _NetMgr._PingTime;
        }

        public ushort getCurrentMapId()
        {
            return MapID;
        }

        #region 打开浏览器相关

        /// <summary>
        /// The event argument is not read, so OpenBBS can call this with null.
        /// </summary>
        public void ServiceNotOpen(ClientEvent eve)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
        }

        /// <summary>
        /// Returns silently when there is no mADIDConfg, but shows SERVICE_NOT_OPEN when the BBS
        /// address is empty.
        /// </summary>
        public void OpenBBS(ClientEvent eve)
        {
            if (xyjClient.mADIDConfg == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(xyjClient.mADIDConfg.BBS))
            {
                ServiceNotOpen(null);
                return;
            }

            OpenUrlWithParam(xyjClient.mADIDConfg.BBS);
        }

        public void OpenFB(ClientEvent eve)
        {
            Application.OpenURL(xyjClient.mADIDConfg.FBURL);
        }

        //计算活动地址
        private string GetWebEventURL(int nEventID)
        {
            // Returns empty when Setting is null, which OpenWebEvent treats as failure. The token
            // is the MD5 of account, timestamp and EventKey joined with no separator; the account
            // is escaped in the query string but not in the hashed text.
            if (xyjClient.Setting == null)
            {
                return string.Empty;
            }

            // This single value feeds both the token and the time parameter, so they always agree.
            uint timestamp = CountDownManager.GetInstance().GetTimeNow();

            //字符串拼接
            string url = string.Format("{0}{1}{2}", LoginManager.GetInstance().UserAccount, timestamp, xyjClient.Setting.EventKey);

            //获取token
            string token = ClientCommon.MakeMD5(url);

            //活动地址 = 系统拼凑出完整的活动地址+ 通用参数+参数校验
            string eventURL = string.Format("{0}?passportName={1}&passportId={2}&gatewayId={3}&gameId={4}&activityId={5}&token={6}&verifyType={7}&time={8}",
                //活动地址
                xyjClient.Setting.WebEventURL,

                //通行证账号
                WWW.EscapeURL(LoginManager.GetInstance().UserAccount),

                //通行证ID
                LoginManager.GetInstance().UserId,

                //服务器ID
                ServiceManager.GetInstance().ActiveGatewayID,

                //游戏ID
                PlatformManger.instance.TrueGameId,

                //活动ID
                nEventID,

                //校验字符串
                token,
                "md5",
                timestamp
             );

            return eventURL;
        }

        /// <summary>
        /// Shared failure path for OpenWebEvent: shows the "event_wait" string in a confirm window
        /// with no callbacks.
        /// </summary>
        private void OnOpenEventFailed()
        {
            string sMsg = GalsaTix.StringManagerParser.instance().GetStaticStringVal("event_wait");

            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(sMsg, null, null, TConsumeFunction.None);
        }

        //活动帖子
        private void OpenWebEvent(ClientEvent eve)
        {
            // Each check below (null event, not exactly one parameter, non-numeric ID, empty URL)
            // ends in OnOpenEventFailed instead of opening anything.
            if(eve == null)
            {
                OnOpenEventFailed();
                return;
            }

            if (eve.GetParametersCout() != 1) // 当前client设定参数个数为1
            {
                OnOpenEventFailed();
                return;
            }

            string eventID = string.Empty;
            int nEventID = 0;

            //活动ID
            eve.GetParameterString(ref eventID, 0);
            
            //字符串转int
            if (!int.TryParse(eventID, out nEventID))
            {
                OnOpenEventFailed();
                return;
            }

            //获取活动URL
            string url = GetWebEventURL(nEventID);
            if(string.IsNullOrEmpty(url))
            {
                OnOpenEventFailed();
                return;
            }

            //打开URL
            Application.OpenURL(url);
        }

        //内部活动帖子
        private void OpenUrl(ClientEvent eve)
        {
            // Unlike OpenWebEvent, an invalid event here returns without any message.
            if (eve == null)
            {
                return;
            }

            if (eve.GetParametersCout() != 1) // 当前client设定参数个数为1
            {
                return;
            }

            string url = string.Empty;
            eve.GetParameterString(ref url, 0);
            // A URL that already has a query string is opened unchanged; only a URL without '?'
            // gets the gateway, account, role and game parameters added.
            if (url.Contains("?"))
            {
                Application.OpenURL(url);
            }
            else
            {
                OpenUrlWithParam(url);
            }
        }


        /// <summary>
        /// Appends gatewayid, accountid, charid and gameid, joined with '&amp;' when url already
        /// contains '?' and starting a query with '?' otherwise. Example: "page" becomes
        /// "page?gatewayid=..." and "page?x=1" becomes "page?x=1&amp;gatewayid=...". charid is 0
        /// when no summary matches UserRoleId.
        /// </summary>
        public void OpenUrlWithParam(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                UnityEngine.Debug.LogWarning("OpenUrlWithParam url is null!");
                return;
            }

            uint uRoleId = 0;
            CharSummary lord = GameClient.GetInstance().GetSelectChar();
            if (lord != null)
            {
                uRoleId = lord.RoleID;
            }

            string gameid = PlatformManger.instance.TrueGameId;
            string newUrl = string.Empty;

            int pos = url.IndexOf('?', 0);
            if (pos != -1)
            {
                newUrl = string.Format("{0}&gatewayid={1}&accountid={2}&charid={3}&gameid={4}",
                    url,
                    ServiceManager.GetInstance().ActiveGatewayID,
                    LoginManager.GetInstance().UserAccount,
                    uRoleId,
                    gameid);
            }
            else
            {
                newUrl = string.Format("{0}?gatewayid={1}&accountid={2}&charid={3}&gameid={4}",
                    url,
                    ServiceManager.GetInstance().ActiveGatewayID,
                    LoginManager.GetInstance().UserAccount,
                    uRoleId,
                    gameid);
            }

            Application.OpenURL(newUrl);

        }

        //评价
        private void OnComment(ClientEvent eve)
        {
            // An empty comment URL returns before anything is sent, so the server hears of the
            // event only when a URL was opened.
            string url = UserCommentManger.GetInstance().GetUrl(UserCommentManger.ConfigType.CommentURL);
            if (string.IsNullOrEmpty(url))
            {
                UnityEngine.Debug.LogWarning("comment url is null!");
                return;
            }

            //打开链接地址
            Application.OpenURL(url);

            //任务ID传给服务器
            MsgMission.SendClientEvent((int)eve.GetID());

            ClientCommon.Log("comment url-----------------------------------------" + url);
        }

        #endregion

    }
}
