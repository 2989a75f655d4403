/*
 * Runs the client protocol over a base socket connection. Each outgoing message is a fresh stream
 * that starts with one code byte and then its payload, and incoming messages are sent by that same
 * byte to ping, protobuf, action, visual-property or quit handling. UpdateNetwork is called with
 * the frame delta: it advances the connection, sends a timestamped ping when the configured
 * interval has passed, and, while checking is on, disconnects when nothing recognised has arrived
 * in time. Login goes out on connect, and a disconnect resets the timers and decoded state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using Common;
using System;
using ZentaRix;
using UnityEngine;
using GalsaTix;
using T3GameClient;
using ZenraLix;
using TargetType = Common.TTargetType;

namespace ZenraLix {
public class NetManager : ThreadReviceConnection
{
    public const byte		SYSTEM_LOGIN_CODE			    = 0;
    public const byte		SYSTEM_PING_CODE			    = 1;
    public const byte		SYSTEM_SPANNING_LOGIN_CODE 	    = 2;
    public const byte		SYSTEM_PROTO_CODE			    = 3;
    public const byte		SYSTEM_PROTOCOL_UPDATE_CODE	    = 4;
    // 服务端退出游戏通知
    public const byte       SYSTEM_QUITGAME_CODE            = 5;
    public const byte		SYSTEM_ACTION_CODE			    = 6;
    public const byte		SYSTEM_VPTREE_CODE			    = 7;
    
    public UpdateChanges CbUpdateChanges;
	public delegate void UpdateChanges();

    public const float MSG_SEND_DELTA_TIME = 0.1f;		// second

    private readonly GenericXmlMsgHeaderManager _GenericMsgHearderMgr;

    /// <summary>
    /// The last measured round trip in client ticks, taken from the timestamp carried in the ping
    /// reply.
    /// </summary>
    public uint _PingTime = 0;             // ping 值
    public uint _LastPong = 0;             // 上次Pong时间  
    private const uint PING_CYCLE_TIME = 5000;            // ping cycle time
	private ActionTargetSlot _TmpActionTargetSlot = new ActionTargetSlot();
    /// <summary>
    /// Extra allowance added to the receive timeout. SetAdditionalPing sets it, and UpdateNetwork
    /// clears it once the gap since the last ping send exceeds PING_CYCLE_TIME.
    /// </summary>
    private uint _AdditionalPingTime = 0;       // 上香途中的额外等待时间，如传送场景
    private bool _CheckNetConnection = false;   // 是否检查网络连接的tag

	private int _CurrentSendNumber = 0;
	private uint _CurrentServerTick = 0;

    private DecodeProperties _Properties = new DecodeProperties();
    
    public uint _UpdateTicks = 0;
    public uint _LastSendPingTime = 0;
    public uint _LastRecvPkgTime = 0;

    private readonly SafeQueue_ActionGeneric _TmpActionQueue;
    private bool _SpanningMode = false;                         // Spanning Server 的消息已整合进 MasterServer, 此处废弃

    public NetManager() 
    {
	    Singleton<GenericXmlMsgHeaderManager>.CreateInstance();
	    _GenericMsgHearderMgr = Singleton<GenericXmlMsgHeaderManager>.Instance;
        _TmpActionQueue = new SafeQueue_ActionGeneric(5);
	    // Starting the timers at the current tick keeps the timeout check from measuring from tick
	    // zero.
	    _LastPong = GetTickTime();
	    _LastRecvPkgTime = GetTickTime();
    }

    public bool SpanningMode { get { return _SpanningMode; } set { _SpanningMode = value; } }
    public DecodeProperties Properties { get { return _Properties; } }

    public Queue<Change> GetChanges()
    {
        return _Properties._Changes;
    }

	public uint GetServerTick()
    {
        return _CurrentServerTick;
    }

    public void InitGenericMsg(byte[] fileMsgInfo)
    {
        // call this function before init network
        ActionSint64.RegisterNumericProperties4Triton3();
        
        _GenericMsgHearderMgr.init(fileMsgInfo);
    }
    
    public bool AddActionGenericDelegate(System.String name, MsgHeaderDelegate callback)
    {
        return _GenericMsgHearderMgr.SetMessageDelegate(name, callback);
    }
    
    public bool UpdateNetwork(float deltaTime)
    {
        if (!UpdateConnection())       // 先更新网络连接
        {
            return false;
        }

        uint ticktime = GetTickTime();
        
        // This gap is measured before any ping is sent this frame, so both the ping decision and
        // the allowance reset below use the gap since the previous send. Example: last send at
        // 1000 and now 6200 gives 5200, which is above the default 5000, so a ping goes out.
        uint deltaStamp = ticktime - _LastSendPingTime;
        int pingInterval = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.PingInterval : 5000;
        if (deltaStamp > pingInterval && IsConnected())
        {
            SendPingMessage();
            _LastSendPingTime = GetTickTime();
        }
        
        if (_CheckNetConnection)
        {
            // 一段时间没收到服务器消息，网络断连
            int netTimeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.NetTimeout : 10000;
            // With the default 10000 and an allowance of 3000, a last receive at 2000 times out
            // once the tick passes 15000.
            if (GetTickTime() - _LastRecvPkgTime > _AdditionalPingTime + netTimeout)
            {
                Disconnected(NetState.State_DisconTimeout);
            }
            else if (deltaStamp > PING_CYCLE_TIME)
            {
                _AdditionalPingTime = 0;
            }
        }

        return true;
    }

	public bool SendProtoMessage(GameplayMessage gameMsg, bool tag)
	{
		// The stream holds the proto code byte followed by the gameplay message's own
		// serialization. The result is always true.
		BitMemStream outmsg = GetSendMsg();

		byte code = SYSTEM_PROTO_CODE;
		outmsg.Serial(ref code);

		gameMsg.SerialTo(ref outmsg);
        SendSockMsg(outmsg);
        return true;
    }
    
	public bool SendActionGeneric(BitMemStream outmsg)
	{
		// Borrows a pooled action, wraps the caller's stream in it, sends it and returns it to the
		// pool, so later sends reuse the object.
		ActionGeneric ag = GetActionGeneric();
		ag.Set (outmsg);
		SendAction(ag);
		
		ReturnActionGeneric (ag);
		return true;
	}
	public void SendAction(Action action)
	{
		BitMemStream msg = GetSendMsg();
		byte code = SYSTEM_ACTION_CODE;
		msg.Serial(ref code);
		ActionFactory.Pack(action, ref msg);
		SendSockMsg(msg);
		
	}
	public void PushTargetSlot(byte slot, TargetType targetType)
	{
		// One shared slot action is overwritten and sent on each call instead of allocating a new
		// one.
		_TmpActionTargetSlot.Slot = slot;
		_TmpActionTargetSlot.TargetType = (uint)targetType;
		SendAction(_TmpActionTargetSlot);
	}
    public void PushTargetsPos(ref EntityPos targetPos)
	{
        ActionTargetPos at = new ActionTargetPos();
        at.setValue(ref targetPos);
        SendAction(at);
	}

    public void SendLoginMessage(LoginCookie lc)
    {
        // The request carries the account, the current language, the active gateway, the cookie's
        // token fields and the app version. It is framed as code 0 followed by the protobuf body.
        PBEnterGameRequest request = new PBEnterGameRequest();
        request.account = Singleton<LoginManager>.GetInstance().UserAccount;
        request.language = StringManagerParser.CurrentLangStr;
        request.gateway_id = (uint)Singleton<ServiceManager>.GetInstance().ActiveGatewayID;
        // 玩家token
        PBLoginToken loginToken = new PBLoginToken();
        loginToken.user_addr = lc.m_UserAddr;
        loginToken.user_key = lc.m_UserKey;
        loginToken.game_id = Convert.ToUInt32(PlatformManger.instance.TrueGameId);
        loginToken.user_id = lc.UserID;
        request.login_token = loginToken;
        // 玩家设备信息
        PBClientDeviceInfo deviceInfo = new PBClientDeviceInfo();
        deviceInfo.app_version = (uint)xyjClient.mResVersion.AppVersionInt;
        request.device_info = deviceInfo;

        BitMemStream msg = GetSendMsg();
        byte code = SYSTEM_LOGIN_CODE;
        msg.Serial(ref code);
        msg.WirtePB<PBEnterGameRequest>(request);
        SendSockMsg(msg);
        msg = null;
    }

   	public void SendPingMessage()
	{
        BitMemStream msg = GetSendMsg();
        
        byte code = SYSTEM_PING_CODE; 
        msg.Serial(ref code);
        // The ping case in OnNewMessage reads a timestamp back from the reply and subtracts it
        // from the arrival tick.
        uint timestamp = GetTickTime();
		msg.Serial(ref timestamp);
		SendSockMsg(msg);

		_CurrentSendNumber++;
	}
	
	public int DecodeVPTree(ref BitMemStream msgin)
	{
		// Tick time
	    msgin.Serial(ref _CurrentServerTick);
	    // The server tick is passed to the property decoder and to ClientTime before properties
	    // are decoded. CbUpdateChanges must be assigned before the first VP-tree message arrives;
	    // a null delegate throws, and OnNewMessage's catch only logs it.
	    _Properties._CurrentServerTick = _CurrentServerTick;

	    Common.ClientTime.GetInstance().UpdateCurClientTick(_CurrentServerTick);

		_Properties.DecodeVisualProperties(ref msgin);
		 
		// Notify we got changes
		CbUpdateChanges();

		return 0;
	}

    public int DecodeQuitNotice(ref BitMemStream msgin)
    {
        string reason = null;
        int reasonConfigID = 0;
        // A nonzero config id is used in decimal form as the string key, so 1203 becomes "1203". A
        // reason string follows in the stream only when the id is zero.
        msgin.Serial(ref reasonConfigID);
        if (reasonConfigID !=0)
        {
            reason = reasonConfigID.ToString();
        }
        else
        {
            msgin.Serial(ref reason);
        }

        // 强行退出游戏
        string str = Singleton<StrMgrEx>.GetInstance().GetStr(reason);
        // Both buttons of the confirm window return to login. The connection is closed with the
        // same reason id right after the window is shown.
        T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(str, ReturnToLogin, ReturnToLogin, TConsumeFunction.None);
        DisconnectServer(reasonConfigID);
        return 0;
    }

    // 返回登陆
    private void ReturnToLogin()
    {
        ReturnLoginManagerEx.GetInstance().RequestReturn2Login();
    }

   	/// <summary>
   	/// Only recognised codes update _LastRecvPkgTime, so an unknown code returns -1 without
   	/// counting as traffic. Exceptions in the proto, VP-tree and quit handlers are caught and
   	/// logged, so those messages still count. Action decoding has no catch.
   	/// </summary>
   	protected override int OnNewMessage(ref BitMemStream msgin)
	{
		byte code = 0;
		msgin.Serial(ref code);

		switch (code)
		{
            case SYSTEM_PING_CODE:
            {
                uint timestamp = 0;
                msgin.Serial(ref timestamp);
                _LastPong = GetTickTime();
                // The unsigned difference is read as signed, so an echoed timestamp at or after
                // the arrival tick keeps the previous ping. Example: sent at 10000 and received at
                // 10080 gives 80.
                int temp = (int)(_LastPong - timestamp);
                if (temp > 0)
                {
                    _PingTime = (uint)temp;
                }
                uint time = 0;
                msgin.Serial(ref time);
                // After the echoed timestamp, the reply carries the server's current time, which
                // is stored for client-wide use.
                ClientCommon.SetServerCurTime(time);
                break;
            }
            case SYSTEM_PROTO_CODE:
			{
				try
				{
					 Singleton<DalrotecMessageManager>.GetInstance().ExecuteDalrotecMessage(msgin);
				}
				catch (Exception ex)
				{
					DebugLog.LogException(ex);
				}
			}
				break;
		    case SYSTEM_ACTION_CODE:
				DecodeActions(ref msgin);
				break;
            case SYSTEM_VPTREE_CODE: 
                try
                {
                    DecodeVPTree(ref msgin);
                }
                catch (Exception ex)
                {
                    DebugLog.LogException(ex.Message);
                }
				break;
            case SYSTEM_QUITGAME_CODE:
                try
                {
                    DecodeQuitNotice(ref msgin);
                }
                catch (Exception ex)
                {
                    DebugLog.LogException(ex.Message);
                }
                break;
		    default:
			{
				Debug.LogError ("unknown type "+code);

				return -1;
			}
		}

        _LastRecvPkgTime = GetTickTime();

        return 0;
    }

	public void DecodeActions (ref BitMemStream inbox)
	{
		// Only generic actions are forwarded to the header manager. A failed unpack or any other
		// action code is dropped without logging.
		Action action = ActionFactory.Unpack (ref inbox);
		if (action == null)
		{
			return;	
		}
        if (action.Code != ActionGeneric.ACTION_GENERIC_CODE)
        {
            return;
        }
		ActionGeneric ag = (ActionGeneric)action;
	    BitMemStream tm = ag.Get();
        _GenericMsgHearderMgr.Execute(ref tm);
	}

    public uint GetTickTime()
    {
        return ClientTime.GetInstance().TickTime;
    }

    protected override void OnDisconnected(NetState state)
    {
        try
        {
            // Reset runs first so the timers and decoded properties start fresh. The disconnect
            // event is raised only when the client did not close the connection itself, and
            // checking is turned off in every case.
            Reset();
            if (state != NetState.State_ClientClose)
            {
                Debug.LogWarning("FS Close Connection === " + state);
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFSDisconnect);
            }

            SetCheckConnection(false);
        }
        catch (Exception e)
        {
            Debug.LogWarning("OnDisconnected: " + e.ToString());
        }
    }

    public override void DisconnectServer(int reason)
    {
        try
        {
            base.DisconnectServer(reason);
            // Turning checking off here stops UpdateNetwork from later reporting a timeout for a
            // connection this method closed.
            SetCheckConnection(false);
        }
        catch(Exception e)
        {
            Debug.LogWarning("DisconnectServer: " + e.ToString());
        }
    }

    public void Reset()
    {
        // Timers are set to now rather than zero, so the next connection neither pings at once nor
        // starts with the timeout already elapsed.
        _PingTime = 0;
        _LastPong = GetTickTime();
        _LastRecvPkgTime = GetTickTime();
        _UpdateTicks = 0;
        _LastSendPingTime = GetTickTime();

        _Properties.Clear();
        Common.ClientTime.GetInstance().Clear();
    }

    private ActionGeneric GetActionGeneric()
    {
        ActionGeneric ag = null;
        if (_TmpActionQueue.Pop(ref ag))
        {
            ag.Reset();
        }
        else
        {
            ag = new ActionGeneric();
        }
        return ag;
    }

    private void ReturnActionGeneric(ActionGeneric ag)
    {
        _TmpActionQueue.Push(ag);
        ag = null;
    }

    protected override void OnConnectedServer()
    {
        ClientCommon.Log("OnConnectedServer ========" + Singleton<LoginManager>.GetInstance().LoginCookie.UserID);
        SendLoginMessage(Singleton<LoginManager>.GetInstance().LoginCookie);
        // The receive timer restarts on connect, so the timeout counts from the connection rather
        // than from before it.
        _LastRecvPkgTime = GetTickTime();
    }

    protected override void OnConnectedServerFailed()
    {
        GameStateType currentStateType = T3GameClient.Singleton<GameStateManager>.GetInstance().GetCurrentStateType();
        // A failed connect while loading a scene or in the main game, during an in-scene re-login,
        // is reported as a loading timeout. Every other failure raises the connect-failed login
        // event.
        if (currentStateType == GameStateType.ELoadScene || currentStateType == GameStateType.EMainGame)
        {
            if (ReturnLoginManagerEx.GetInstance().IsReLoginInScence)
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GELoadingTimeOut);
                return;
            }
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.emEvent_Login_ConnectFsFailed);
    }

    public void SetAdditionalPing(uint ping)
    {
        _AdditionalPingTime = ping;
        // Restarting the receive timer makes the new allowance count from this call.
        _LastRecvPkgTime = GetTickTime();
    }

    public void SetCheckConnection(bool check)
    {
        _CheckNetConnection = check;
    }
}
}
