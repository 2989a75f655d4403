/*
 * Keeps a non-blocking TCP client socket, splits incoming bytes into messages and sends outgoing
 * BitMemStream buffers. BeginConnectServer opens the socket and resets the receive state. The
 * owner then calls UpdateConnection repeatedly to drain readable data, and each complete message
 * is handed to the OnNewMessage override in a pooled BitMemStream. Each incoming message is a
 * four-byte big-endian length prefix followed by the body, and _BufferPos, _BytesRemaining and
 * _IsReadingSize track it across partial reads. Disconnected moves the state out of
 * State_Connected once, closes the socket and raises OnDisconnected, after which receiving and
 * sending both return false.
 */
using Common;
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
 
namespace ZenraLix
{
    public class SyncConnection
    {
        /// <summary>
        /// 发送缓冲区大小,微软默认8K
        /// </summary>
        private const int SYS_SEND_BUF_SIZE = 40000;

        /// <summary>
        /// 发送接收队列大小
        /// </summary>
        private const int RECV_QUEUE_CACHE_SIZE = 4;

        /// <summary>
        /// 初始化接收包缓存
        /// </summary>
        private const int BUF_SIZE = 10240;
        /// <summary>
        /// Timeout in milliseconds for socket receive and send. SendSockMsg multiplies it by 1000
        /// because Poll takes microseconds, which gives a three-second wait.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 3000;

        /// <summary>
        /// Holds either the four prefix bytes or the current message body, always written from
        /// index 0. It is replaced by a larger array when a message exceeds it and never shrinks.
        /// </summary>
        private byte[] _RecvBuffer = new byte[BUF_SIZE];
        /// <summary>
        /// Pool of receive streams, taken by GetRecvMsg and refilled by ReturnRecvMsg.
        /// </summary>
        private readonly SafeQueue _TmpRecvQueue = null;    

        /// <summary>
        /// One send stream shared by every GetSendMsg caller.
        /// </summary>
        private BitMemStream _SendTmpStream = null;

        /// <summary>
        /// Running byte counts; each send or receive adds its length plus a fixed 40.
        /// </summary>
        protected int _TotalSendLength = 0;
        protected int _TotalRecvLength = 0;

        protected System.Net.Sockets.Socket _Socket = null;     
        
        /// <summary>
        /// Only State_Connected lets UpdateConnection and SendSockMsg work. Disconnected compares
        /// against State_Disonnected by enum order.
        /// </summary>
        private NetState _NetState = NetState.State_Unknown;

        //校验Socket网络状态是否断开 , 标记是否通知过网络断开
        private bool m_InformDisconnection = false;

        /// <summary>
        /// Bytes still needed to finish the current prefix or body.
        /// </summary>
        private int _BytesRemaining = 0;
        /// <summary>
        /// Write offset into _RecvBuffer for the part being read.
        /// </summary>
        private int _BufferPos = 0;
        /// <summary>
        /// True while reading the length prefix, false while reading the body.
        /// </summary>
        private bool _IsReadingSize = true;      

        public SyncConnection()
        {
            _TmpRecvQueue = new SafeQueue(RECV_QUEUE_CACHE_SIZE);
        }

        public bool IsConnected()
        {
            // Returns the socket's own connected flag, and false once CloseAndJoin has dropped the
            // socket.
            return _Socket != null ? _Socket.Connected : false;
        }        

        public void InitConnection()
        {
            // Resets framing to expect a fresh four-byte prefix, so a new connection never
            // continues a half-read message from an earlier one.
            _BytesRemaining = sizeof(int);
            _BufferPos = 0;
            _IsReadingSize = true;

            _NetState = NetState.State_Connected;
        }

        public int GetTotalRecvLength()
        {
            return _TotalRecvLength;
        }

        public int GetTotalSendLength()
        {
            return _TotalSendLength;
        }

        protected virtual void OnConnectedServer()
        { 
            
        }

        protected virtual void OnConnectedServerFailed()
        { 
            
        }

        protected virtual void OnDisconnected(NetState state)
        { 
           
        }

        protected virtual int OnNewMessage(ref BitMemStream msg)
        { 
            return 0;
        }       
    
        protected bool UpdateConnection()
        {
            // Returns false when not connected or after any disconnect, and true otherwise,
            // including when no data is waiting.
            if (_Socket == null || _NetState != NetState.State_Connected)
            {
                return false;
            }

            // c# 4.0也不支持SIGPIPE
            if (_Socket.Poll(0, SelectMode.SelectError))
            {
                Disconnected(NetState.State_Disonnected);
                return false;
            }

            int nCount = 0;
            try
            {
                // 尽可能多接收socket数据,批量拷贝到接收队列
                while (_Socket != null && _Socket.Poll(0, SelectMode.SelectRead))
                {
                    // Asks only for the bytes missing from the current part, so one read never
                    // crosses into the next prefix or body. For example, if 2 of the 4 prefix
                    // bytes arrive, _BufferPos becomes 2 and _BytesRemaining becomes 2.
                    int recvLen = _Socket.Receive(_RecvBuffer, _BufferPos, _BytesRemaining, SocketFlags.None);                    

                    if (recvLen > 0)
                    {
                        _BufferPos += recvLen;
                        _BytesRemaining -= recvLen;

                        if (_BytesRemaining == 0)
                        {
                            if (_IsReadingSize)
                            {                                 
                                // Together with NetworkToHostOrder this reads the prefix as
                                // big-endian. Bytes 00 00 00 0A give a 10-byte body, to be read
                                // next from offset 0.
                                _BytesRemaining = BitConverter.ToInt32(_RecvBuffer, 0);
                                _BytesRemaining = IPAddress.NetworkToHostOrder(_BytesRemaining);
                                _BufferPos = 0;                               

                                _IsReadingSize = false;   

                                // Grows the buffer for large messages, and later messages reuse
                                // the larger array.
                                if (_BytesRemaining > _RecvBuffer.Length)
                                {
                                    _RecvBuffer = new byte[_BytesRemaining];
                                }                          
                            }
                            else
                            {
                                // The body is copied into a pooled stream, and the stream goes
                                // back to the pool right after OnNewMessage, so the handler must
                                // not keep it.
                                BitMemStream recState = GetRecvMsg();
                                recState.LoadBytes(_RecvBuffer, 0, _BufferPos);
                                
                                OnNewMessage(ref recState);
                              
                                ReturnRecvMsg(recState);
                                
                                nCount++;
                                
                                // After a body, the state goes back to reading a four-byte prefix
                                // at offset 0.
                                _IsReadingSize = true;
                                _BytesRemaining = sizeof(int);
                                _BufferPos = 0;
                            }
                        }

                        _TotalRecvLength += (recvLen + 40);
                    }
                    else
                    {
                        // A readable socket that returns zero bytes means the peer closed the
                        // connection.
                        Debug.LogWarning("recv 0 bytes from peer ");
                        Disconnected(NetState.State_DisconRecvErr1);
                        return false;
                    }

                    // Caps how many messages are handled per call; any remaining data waits for
                    // the next call.
                    if (nCount > xyjClient.Setting.RecvMsgCountNew)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogException(ex.Message);
         
                Disconnected(NetState.State_DisconRecvErr2);
                return false;
            }

            return true;
        }

        public bool BeginConnectServer(string hostname, int port, bool quiet = false)
        {
            // Closes any previous socket first, then connects synchronously and only afterwards
            // switches to non-blocking mode. With quiet set, failures return false without calling
            // OnConnectedServerFailed.
            CloseAndJoin();

            try
            {
                _Socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork,System.Net.Sockets.SocketType.Stream,System.Net.Sockets.ProtocolType.Tcp);

                if (_Socket != null)
                {
                    _Socket.Connect(hostname, port);
                    _Socket.Blocking = false;                    
                    _Socket.ReceiveTimeout = DEFAULT_TIMEOUT;
                    _Socket.SendTimeout = DEFAULT_TIMEOUT;

                    InitConnection();         
                    OnConnectedServer();
                    return true;
                }
                else
                {
                    Debug.LogError("Create soket error");
                    _NetState = NetState.State_ConnectFailed;

                    if (quiet)
                    {
                        return false;
                    }
                    OnConnectedServerFailed();
                    return false;
                }

            }
            catch (Exception e)
            {
                Debug.LogWarning("connectBack=====================" + e.ToString());
                _NetState = NetState.State_ConnectFailed;
                // Drops the half-made socket, so a failed attempt leaves _Socket null.
                CloseAndJoin();

                if (quiet)
                {
                    return false;
                }

                OnConnectedServerFailed();
                return false;
            }
        }

        public void Disconnected(NetState state)
        {
            // Any state at or past State_Disonnected stops here. The close and the OnDisconnected
            // callback therefore happen only once, until InitConnection sets State_Connected
            // again.
            if (_NetState >= NetState.State_Disonnected)
            {
                return;
            }

            try
            {
                _NetState = state;
                CloseAndJoin();
                OnDisconnected(_NetState);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Disconnect Exception: " + e.ToString());
            }
        }

        public virtual void DisconnectServer(int reason)
        {
            // Closes without calling OnDisconnected. The state change also makes later sends and
            // updates return false.
            _NetState = NetState.State_ClientClose;
            CloseAndJoin();
        }

        public void CloseAndJoin()
        {
            try
            {
                if (_Socket != null)
                {
                    // Shutdown and Close run only while the socket reports connected, but the
                    // reference is cleared either way.
                    if (_Socket.Connected)
                    {
                        _Socket.Shutdown(SocketShutdown.Both);
                        _Socket.Close();
                    }

                    _Socket = null;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("CloseAndJoin Exception: " + e.ToString());
            }
        }

        public bool SendSockMsg(BitMemStream msg)
        {
            if (_Socket == null || _NetState != NetState.State_Connected || !_Socket.Connected)
            {
                return false;
            }

            try
            {
                msg.FixMsg();
                
                byte[] sendbuf = msg.Buffer();
                // Sends Length() plus four bytes from the start of Buffer(), so the buffer
                // prepared by FixMsg is expected to hold that many bytes.
                int sendlen = (int)msg.Length() + 4;
                int nsendlen = 0;
                int tmplen = 0;
                do
                {
                    try
                    {
                        // Loops until every byte is written, because a non-blocking Send may
                        // accept only part of the buffer.
                        tmplen = _Socket.Send(sendbuf, nsendlen, sendlen - nsendlen, SocketFlags.None);
                    }
                    catch (SocketException se)
                    {
                        // On WouldBlock it waits up to DEFAULT_TIMEOUT for the socket to become
                        // writable and retries. Any other error, or a wait that times out, is
                        // rethrown and handled as a send disconnect.
                        if (se.SocketErrorCode != SocketError.WouldBlock || !_Socket.Poll(DEFAULT_TIMEOUT * 1000, SelectMode.SelectWrite))
                        {
                            throw;
                        }
                        tmplen = 0;
                    }
                    nsendlen += tmplen;
                }
                while (nsendlen < sendlen);

                _TotalSendLength += (sendlen + 40);
            }
            catch (Exception e)
            {
                Debug.LogError("send ERROR " + e.ToString());
                Disconnected(NetState.State_DisconSendErr1);
                return false;
            }

            return true;
        }

        public BitMemStream GetSendMsg()
        {
            // Always returns the same stream, reset and set to writing, so a caller must finish
            // with it before the next call.
            if (_SendTmpStream == null)
            {
                _SendTmpStream = new BitMemStream(false);                
            }
            else
            {
                _SendTmpStream.Reset();

                if (_SendTmpStream.IsReading)
                {
                    _SendTmpStream.Invert();
                }
            }
           
            return _SendTmpStream;
        }

        public BitMemStream GetRecvMsg()
        {
            BitMemStream recv = null;

            // Reuses a pooled stream when one is available, resetting it and switching it to
            // reading; otherwise it makes a new reading stream.
            if (_TmpRecvQueue.Pop(ref recv))
            {
                recv.Reset();
                if (!recv.IsReading)
                {
                    recv.Invert();
                }
            }
            else
            {
                recv = new BitMemStream(true);
            }

            return recv;
        }

        public void ReturnRecvMsg(BitMemStream msg)
        {
            // Hands the stream back to the pool, and the caller should not use it afterwards.
            _TmpRecvQueue.Push(msg);
            msg = null;
        }        

    }
}
