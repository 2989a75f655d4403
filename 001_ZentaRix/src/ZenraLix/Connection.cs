/*
 * Runs a TCP client connection that frames each message with a 4-byte network-order length prefix.
 * BeginConnectServer blocks for up to DEFAULT_TIMEOUT milliseconds while it connects. After that,
 * a chain of asynchronous receives begins, and each callback re-arms the next one. Completed
 * message bodies are pushed into _RecvQueue, and UpdateConnection drains that queue into
 * OnNewMessage, recycling each stream through a pool. A receive-side failure only sets a flag
 * under a lock, and the next UpdateConnection performs the actual disconnect. Sends are
 * synchronous and loop until the whole buffer is written.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace ZenraLix
{
    public class Connection
    {
        /// <summary>
        /// Applied to the socket's SendBufferSize after a successful connect.
        /// </summary>
        private const int SYS_SEND_BUF_SIZE = 40000;
        private const int QUEUE_SIZE = 400;
        private const int RECV_QUEUE_CACHE_SIZE = 100;
        /// <summary>
        /// Starting size of the receive buffer; _ReceiveCallback grows it when a body does not fit,
        /// and it never shrinks again.
        /// </summary>
        private const int BUF_SIZE = 10 * 1024;

        /// <summary>
        /// Complete incoming messages, pushed by the receive callback and popped by GetOneMessage.
        /// </summary>
        private readonly SafeQueue _RecvQueue;
        /// <summary>
        /// Pool of consumed message streams; GetRecvMsg reuses them before allocating new ones.
        /// </summary>
        private readonly SafeQueue _TmpRecvQueue;

        private byte[] _RecvBuffer = new byte[BUF_SIZE];
        /// <summary>
        /// A single stream shared by every GetSendMsg call, so only one outgoing message can be
        /// built at a time.
        /// </summary>
        private BitMemStream _SendTmpStream;
        /// <summary>
        /// Both counters add 40 per send or receive call on top of the payload byte count.
        /// </summary>
        protected int _TotalSendLength;
        protected int _TotalRecvLength;
        /// <summary>
        /// Milliseconds; used for the connect wait, the socket send and receive timeouts, and the
        /// wait for a pending receive in CloseAndJoin.
        /// </summary>
        const int DEFAULT_TIMEOUT = 3000;

        public Connection()
        {
            _RecvQueue = new SafeQueue(QUEUE_SIZE);
            _TmpRecvQueue = new SafeQueue(RECV_QUEUE_CACHE_SIZE);
        }

        // socket
        protected Socket _Socket;
        /// <summary>
        /// The most recent pending receive, which CloseAndJoin waits on before closing the socket.
        /// </summary>
        private IAsyncResult _AsynRecv;
        private NetState _NetState;

        private readonly AutoResetEvent queueEvent = new AutoResetEvent(false);
        private readonly ManualResetEvent closeEvent = new ManualResetEvent(false);

        /// <summary>
        /// Set by InformDisconnected and consumed by UpdateConnection; both read and write it under
        /// lock(this).
        /// </summary>
        private bool m_InformDisconnection = false;
        private NetState m_InformState;

        /// <summary>
        /// Receive framing state: bytes still needed for the current part, starting at 4 for the
        /// length prefix.
        /// </summary>
        private int _BytesRemaining = 4;
        private int _BufferPos = 0;
        /// <summary>
        /// CloseAndJoin sets this and BeginConnectServer clears it. While it is set, sends return
        /// true without sending, Recv stops re-arming, and receive errors are not reported.
        /// </summary>
        public bool NeedClose = false;
        private bool _IsReadingSize = true;

        public bool IsConnected()
        {
            return _Socket == null ? false : _Socket.Connected;
        }

        /// <summary>
        /// Must run before Recv, because SendSockMsg and _ReceiveCallback both require
        /// State_Connected. It also makes the next read start with a fresh 4-byte prefix.
        /// </summary>
        public void InitConnection()
        {
            _BytesRemaining = 4;
            _BufferPos = 0;
            _IsReadingSize = true;
            closeEvent.Reset();
            queueEvent.Reset();
            _TotalSendLength = 0;
            _TotalRecvLength = 0;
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
        { }

        protected virtual void OnConnectedServerFailed()
        { }

        protected virtual void OnDisconnected(NetState state)
        { }

        protected virtual int OnNewMessage(ref BitMemStream msgin)
        {
            return 0;
        }

        /// <summary>
        /// OnNewMessage must not keep msgin, because the stream goes straight back into the pool
        /// for reuse. Returns false only on the call that handles a pending disconnection.
        /// </summary>
        protected bool UpdateConnection()
        {
            BitMemStream msgin;
            while (GetOneMessage(out msgin))
            {
                OnNewMessage(ref msgin);
                ReturnRecvMsg(msgin);
            }

            if (m_InformDisconnection)
            {
                lock (this)
                {
                    m_InformDisconnection = false;
                    Disconnected(m_InformState);
                    m_InformState = NetState.NS_Null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses IPv4.
        /// </summary>
        public bool BeginConnectServer(string hostname, int port, bool quiet = false)
        {
            return BeginConnectServer(hostname, port, AddressFamily.InterNetwork, quiet);
        }

        /// <summary>
        /// Blocks the caller for up to DEFAULT_TIMEOUT. On failure it sets State_ConnectFailed,
        /// closes the socket and calls OnConnectedServerFailed unless quiet is set.
        /// </summary>
        public bool BeginConnectServer(string hostname, int port, AddressFamily af, bool quiet = false)
        {
            try
            {
                _NetState = NetState.State_Initialized;
                _Socket = new Socket(af, SocketType.Stream, ProtocolType.Tcp);

                if (_Socket != null)
                {
                    Debug.Log("connect confirm by jdoe" + DateTime.Now.ToLongTimeString());
                    IAsyncResult result = _Socket.BeginConnect(hostname, port, new AsyncCallback(ConnectCallback), _Socket);

                    NeedClose = false;

                    // A false result means the connect did not finish within the timeout.
                    bool success = result.AsyncWaitHandle.WaitOne(DEFAULT_TIMEOUT, false);
                    Debug.Log("connect confirm by jdoe" + DateTime.Now.ToLongTimeString());

                    if (success)
                    {
                        // EndConnect throws if the connect completed with an error, such as a
                        // refusal, which sends control to the catch block.
                        _Socket.EndConnect(result);
                    }
                    result.AsyncWaitHandle.Close();
                    result = null;
                    _Socket.Blocking = true;

                    if(success)
                    {
                        Debug.Log("connect success by jdoe");
                        // Sets State_Connected before the receive chain starts; otherwise the
                        // first callback would bail out.
                        InitConnection();
                        if (_Socket != null)
                        {
                            _Socket.Blocking = true;
                            _Socket.ReceiveTimeout = DEFAULT_TIMEOUT;
                            _Socket.SendTimeout = DEFAULT_TIMEOUT;
                            _Socket.SendBufferSize = SYS_SEND_BUF_SIZE;
                        }

                        OnConnectedServer();
                        // Starts the receive chain.
                        Recv();
                        return true;
                    }
                    else
                    {
                        Debug.Log("connect failed by jdoe");
                        _NetState = NetState.State_ConnectFailed;
                        CloseAndJoin();
                        
                        if (quiet)
                        {
                            return false;
                        }
                        OnConnectedServerFailed();
                        return false;
                    }
                }

                Debug.LogError("Create soket error");
                return false;
            }
            catch (Exception e)
            {
                Debug.LogWarning("connectBack=====================" + e.ToString());
                _NetState = NetState.State_ConnectFailed;
                CloseAndJoin();
                if (quiet)
                {
                    return false;
                }

                OnConnectedServerFailed();
                return false;
            }
        }


        public void ConnectCallback(IAsyncResult ar)
        {
            Debug.Log("ConnectCallback by jdoe");
        }


        /// <summary>
        /// Acts only while the current state is at or below State_ClientClose in enum order. It
        /// records the new state, closes the socket, recycles queued messages and then notifies
        /// OnDisconnected.
        /// </summary>
        public void Disconnected(NetState state)
        {
            if (_NetState > NetState.State_ClientClose)
            {
                return;
            }

            try
            {
                _NetState = state;
                CloseAndJoin();
                ResetCacheQueue();
                OnDisconnected(_NetState);
            }
            catch (Exception ex)
            {
                Debug.LogWarning("Disconnect Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Client-initiated close; unlike Disconnected, it does not call OnDisconnected.
        /// </summary>
        public virtual void DisconnectServer(int reason)
        {
            _NetState = NetState.State_ClientClose;
            CloseAndJoin();
            ResetCacheQueue();
        }

        /// <summary>
        /// Moves undelivered messages into the pool, which discards them.
        /// </summary>
        protected void ResetCacheQueue()
        {
            BitMemStream tempMsg = null;
            while (_RecvQueue.Pop(ref tempMsg))
            {
                _TmpRecvQueue.Push(tempMsg);
            }

        }

        /// <summary>
        /// NeedClose is set first so that a receive completing because of the shutdown is not
        /// reported as a disconnection. Exceptions are logged and swallowed.
        /// </summary>
        public void CloseAndJoin()
        {
            try
            {
                if (_Socket != null)
                {
                    NeedClose = true;
                    if (_Socket.Connected)
                    {
                        _Socket.Shutdown(SocketShutdown.Both);
                    }

                    if (_AsynRecv != null)
                    {
                        _AsynRecv.AsyncWaitHandle.WaitOne(DEFAULT_TIMEOUT);
                        _AsynRecv.AsyncWaitHandle.Close();
                        _AsynRecv = null;
                    }

                    _Socket.Close();
                    _Socket = null;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("CloseAndJoin Exception: " + e.ToString());
            }
        }


        /// <summary>
        /// Returns true without sending while NeedClose is set, and false when not connected. Sends
        /// Length() plus 4 bytes of the buffer after FixMsg.
        /// </summary>
        public bool SendSockMsg(BitMemStream msg)
        {
            if (NeedClose)
            {
                return true;
            }

            if (_Socket == null || _NetState != NetState.State_Connected || !_Socket.Connected)
            {
                return false;
            }

            try
            {
                msg.FixMsg();
                byte[] data = msg.Buffer();
                int bytes = (int)msg.Length() + 4;
                // This local hides the receive field of the same name, so sending never disturbs
                // the receive framing.
                int _BufferPos = 0;
                int sendlen = 0;
                do
                {
                    // Send may write fewer bytes than requested. For example, with 100 bytes, if
                    // the first call writes 60, the next call sends the remaining 40 from offset
                    // 60.
                    sendlen = _Socket.Send(data, _BufferPos, bytes - _BufferPos, SocketFlags.None);
                    _BufferPos += sendlen;
                } while (_BufferPos < bytes);

                _TotalSendLength += (bytes + 40);
            }
            catch (Exception e)
            {
                Debug.LogError("send ERROR " + e.ToString());
                // A send failure tears the connection down immediately on the calling thread.
                Disconnected(NetState.State_DisconSendErr1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hand the message back with ReturnRecvMsg once it has been handled.
        /// </summary>
        public bool GetOneMessage(out BitMemStream msg)
        {
            msg = null;
            return _RecvQueue.Pop(ref msg);
        }


        /// <summary>
        /// Requests at most _BytesRemaining bytes, capped by the free space in the buffer, so a
        /// single read never crosses into the next frame. For example, with 1 prefix byte already
        /// read, it asks for 3.
        /// </summary>
        private bool Recv()
        {
            if (NeedClose)
            {
                return true;
            }

            try
            {
                _AsynRecv = this._Socket.BeginReceive(
                    _RecvBuffer,
                    _BufferPos,
                    Math.Min(_BytesRemaining, _RecvBuffer.Length - _BufferPos),
                    SocketFlags.None,
                    new AsyncCallback(Receive_Callback),
                    this
                );
            }
            catch (System.InvalidOperationException)
            {
                UnityEngine.Debug.LogError("Invalid operation recv .....");
                return false;
            }
            catch (System.IO.IOException ex)
            {
                UnityEngine.Debug.LogError("Invalid operation " + ex.Message.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the shared stream and puts it into writing mode.
        /// </summary>
        public BitMemStream GetSendMsg()
        {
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

        /// <summary>
        /// Returns a pooled stream reset into reading mode, or a new one if the pool is empty.
        /// </summary>
        public BitMemStream GetRecvMsg()
        {
            BitMemStream tempMsg = null;

            if (_TmpRecvQueue.Pop(ref tempMsg))
            {
                tempMsg.Reset();

                if (!tempMsg.IsReading)
                {
                    tempMsg.Invert();
                }
            }
            else
            {
                tempMsg = new BitMemStream(true);
            }

            return tempMsg;
        }


        public void ReturnRecvMsg(BitMemStream msg)
        {
            _TmpRecvQueue.Push(msg);
            // Only clears the parameter; the caller's reference is unaffected.
            msg = null;
        }

        /// <summary>
        /// Static entry point that recovers the instance passed as AsyncState to BeginReceive.
        /// </summary>
        private static void Receive_Callback(IAsyncResult ar)
        {
            try
            {
                if (ar == null)
                {
                    return;
                }

                Connection handler = ar.AsyncState as Connection;
                if (handler == null)
                {
                    return;
                }

                handler._ReceiveCallback(ar);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("Receive_Callback ERROR " + e.ToString());
            }
        }

        private void _ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // Returning here does not call Recv, so the receive chain ends.
                if ((_NetState != NetState.State_Connected) || (_Socket == null) || (!_Socket.Connected))
                {
                    UnityEngine.Debug.LogWarning("_ReceiveCallback ERROR _NetState == " + _NetState);
                    return;
                }

                int bytesRead = _Socket.EndReceive(ar);
                if (bytesRead > 0)
                {
                    _BufferPos += bytesRead;
                    _BytesRemaining -= bytesRead;
                    if (_BytesRemaining == 0)
                    {
                        if (_IsReadingSize)
                        {
                            // Decodes the prefix from the first 4 bytes in network byte order; the
                            // bytes 00 00 01 00 give a body length of 256. The body is then read
                            // from offset 0.
                            _BytesRemaining = BitConverter.ToInt32(_RecvBuffer, 0);
                            _BytesRemaining = IPAddress.NetworkToHostOrder(_BytesRemaining);
                            _BufferPos = 0;
                            _IsReadingSize = false;

                            // A negative length flags a disconnect and stops the receive chain.
                            if (_BytesRemaining < 0)
                            {
                                if (!NeedClose)
                                {
                                    UnityEngine.Debug.LogWarning("recv invalid message length " + _BytesRemaining);
                                    InformDisconnected(NetState.State_DisconRecvErr2);
                                }

                                return;
                            }
                        }
                        else
                        {
                            // The body is complete, so it is copied into a pooled stream and
                            // queued, and the framing resets to expect a new prefix.
                            BitMemStream tempMsg = GetRecvMsg();
                            tempMsg.LoadBytes(_RecvBuffer, 0, _BufferPos);
                            _RecvQueue.Push(tempMsg);
                            _IsReadingSize = true;

                            _BytesRemaining = 4;
                            _BufferPos = 0;
                        }
                    }
                    else if (_BufferPos == _RecvBuffer.Length)
                    {
                        // The buffer is full but the body is not. For a 30000-byte body with a
                        // 10240-byte buffer, the first growth gives min(20480, 30000) = 20480 and
                        // the second gives 30000. The long arithmetic keeps the doubling from
                        // overflowing int.
                        int newSize = (int)Math.Min((long)_RecvBuffer.Length * 2, (long)_BufferPos + _BytesRemaining);
                        Array.Resize(ref _RecvBuffer, newSize);
                    }

                    _TotalRecvLength += (bytesRead + 40);
                }
                else
                {
                    // Zero bytes read means the peer closed the connection.
                    if (!NeedClose)
                    {
                        UnityEngine.Debug.LogWarning("recv 0 bytes from peer ");
                        InformDisconnected(NetState.State_DisconRecvErr1);
                    }

                    return;
                }

                // Re-arms for the next part; every successful read path reaches this point.
                Recv();
            }
            catch (Exception e)
            {
                // Errors that follow CloseAndJoin are expected and ignored.
                if (!NeedClose)
                {
                    UnityEngine.Debug.LogWarning("RecvCallback ERROR " + e.ToString());
                    InformDisconnected(NetState.State_DisconRecvErr2);
                }
            }

        }

        /// <summary>
        /// Only records the state, and a later call overwrites an earlier one. The teardown itself
        /// happens on the next UpdateConnection.
        /// </summary>
        public void InformDisconnected(NetState state)
        {
            lock (this)
            {
                m_InformDisconnection = true;
                m_InformState = state;
            }
        }

    }
}
