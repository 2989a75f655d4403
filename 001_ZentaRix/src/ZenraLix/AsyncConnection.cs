/*
 * Wraps a TCP socket that connects asynchronously and reads length-prefixed frames on socket
 * callback threads, then hands them to a subclass on the thread that calls UpdateConnection.
 * Connect and receive completions only set flags or push to _RecvQueue. UpdateConnection turns
 * those flags into OnConnectedServer, OnConnectedServerFailed or Disconnected calls, and drains
 * queued frames into OnNewMessage. Each frame is a 4-byte network-order length followed by that
 * many payload bytes, read into _RecvBuffer by a two-phase state machine. Received message objects
 * are recycled through _TmpRecvQueue, while sends block until every byte is written.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace ZenraLix
{
	public class AsyncConnection
	{
		/// <summary>
		/// Capacity given to both the ready queue and the recycled-message queue.
		/// </summary>
		private const int QUEUE_SIZE = 400;

		private const int RECV_QUEUE_CACHE_SIZE = 50;

        private const int SEND_QUEUE_CACHE_SIZE = 50;

		private const int BUF_SIZE = 10240;

		private const int DEFAULT_TIMEOUT = 3000;

		/// <summary>
		/// Holds the 4-byte length header and then the payload of the current frame; it is replaced
		/// by a larger array when a frame announces more bytes than it holds, and it never shrinks.
		/// </summary>
		private byte[] _RecvBuffer = new byte[BUF_SIZE];

		/// <summary>
		/// Complete frames pushed from the receive callback thread and popped by UpdateConnection.
		/// </summary>
		private readonly SafeQueue _RecvQueue;

		private readonly SafeQueue _TmpRecvQueue;

		/// <summary>
		/// GetSendMsg always returns this single instance, so a caller must finish sending before
		/// asking for another message.
		/// </summary>
		private BitMemStream _SendTmpStream;

        protected int _TotalSendLength;

        protected int _TotalRecvLength;

        protected Socket _Socket;

        private NetState _NetState;

        /// <summary>
        /// _BufferPos is the write offset in _RecvBuffer, and _BytesRemaining is how many bytes the
        /// current phase still needs (header or payload, chosen by _IsReadingSize).
        /// </summary>
        private int _BufferPos;

        private int _BytesRemaining = 4;

        private bool _IsReadingSize = true;

        /// <summary>
        /// These flags are set on socket threads and consumed by UpdateConnection; m_InformState
        /// carries the state that came with the latest disconnect notice.
        /// </summary>
        private bool m_InformConnection;

        private bool m_InformDisconnection;

        private NetState m_InformState;

        SocketAsyncEventArgs _EventArgConnect;

        SocketAsyncEventArgs _EventArgRecv;


        public AsyncConnection()
		{
			_RecvQueue = new SafeQueue(QUEUE_SIZE);
			_TmpRecvQueue = new SafeQueue(QUEUE_SIZE);
		}

		public bool IsConnected()
		{
			return _Socket != null && _Socket.Connected;
		}

        /// <summary>
        /// Called by ProcessConnect before InformConnected, so the first RecvWork reads a 4-byte
        /// header at offset 0.
        /// </summary>
        public void InitConnection()
        {
			_BytesRemaining = 4;

			_BufferPos = 0;

			_IsReadingSize = true;

            _TotalSendLength = 0;

            _TotalRecvLength = 0;

            _NetState = NetState.State_Connected;

            m_InformConnection = false;

            m_InformDisconnection = false;

            m_InformState = NetState.NS_Null;
        }

        public int GetTotalRecvLength()
        {
            return _TotalRecvLength;
        }

		public int GetTotalSendLength()
		{
			return _TotalSendLength;
		}

        #region AsyncReadFunctions

        /// <summary>
        /// UpdateConnection ignores the return value; the stream is returned to the pool right
        /// after this call, so an override must not keep it.
        /// </summary>
        protected virtual int OnNewMessage(ref BitMemStream msg)
        {
            return 0;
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

        /// <summary>
        /// Returns false only on the call that handles a disconnect notice. A connect notice is
        /// handled first and returns before any messages are drained, and the first receive is
        /// started here rather than on the connect callback thread.
        /// </summary>
        protected bool UpdateConnection() {
            if (m_InformConnection) {
                OnConnectedServer();

                m_InformConnection = false;

                RecvWork();

                return true;
            }

            if (m_InformDisconnection) {
                lock (this) {
                    m_InformDisconnection = false;

                    // A notice counts as a failed connect only while the connect is still pending;
                    // otherwise it tears down only a live connection, so notices after
                    // DisconnectServer raise no OnDisconnected.
                    if (_NetState == NetState.State_Initialized && m_InformState == NetState.State_ConnectFailed) {
                        _NetState = m_InformState;

                        OnConnectedServerFailed();

                        m_InformState = NetState.NS_Null;
                    } else {
                        if (_NetState == NetState.State_Connected)
                            Disconnected(m_InformState);
                    }
                }
                return false;
            }

            if (!IsConnected()) {
                return true;
            }

            BitMemStream msg = null;

            while (GetOneMessage(out msg)) {
                OnNewMessage(ref msg);

                ReturnRecvMsg(msg);
            }

            return true;
        }

        public void InformConnected(NetState state)
        {
            // The state argument is not used.
            m_InformConnection = true;
        }

        public void InformDisconnected(NetState state)
        {
            // This lock pairs with the one in UpdateConnection so the flag and its state are read
            // together.
            lock (this) {
                m_InformDisconnection = true;

                m_InformState = state;
            }
        }

        /// <summary>
        /// Refuses while a connect is pending and drops an existing connection first. The hostname
        /// must be an address literal because IPAddress.Parse does no name lookup, and a parse
        /// failure lands in the catch. With quiet set, a failure changes the state without raising
        /// OnConnectedServerFailed.
        /// </summary>
        public bool BeginConnectServer(string hostname, int port, bool quiet = false) {
            if (_NetState == NetState.State_Initialized) return false;
            if (_NetState == NetState.State_Connected) DisconnectServer(0);

            _NetState = NetState.State_Initialized;
            try {
                _Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _EventArgConnect = new SocketAsyncEventArgs();
                _EventArgConnect.Completed += new EventHandler<SocketAsyncEventArgs>(ProcessConnect);
                _EventArgConnect.RemoteEndPoint = new IPEndPoint(IPAddress.Parse(hostname), port);
                _Socket.ConnectAsync(_EventArgConnect);
                return true;
            } catch (Exception) {
                if (quiet) {
                    _NetState = NetState.State_ConnectFailed;
                    return false;
                }
                InformDisconnected(NetState.State_ConnectFailed);
                return false;
            }
        }
        private void ProcessConnect(object sender, SocketAsyncEventArgs e) {
            try {
                // Any error or unexpected operation is reported through InformDisconnected and
                // handled later by UpdateConnection.
                if (e == null || e.SocketError != SocketError.Success ||
                    e.LastOperation != SocketAsyncOperation.Connect) {
                    InformDisconnected(NetState.State_ConnectFailed);
                    return;
                }
                InitConnection();

                Socket sock = _Socket;

                sock.NoDelay = true;
                InformConnected(NetState.State_Connected);
            } catch (Exception ex) {
                UnityEngine.Debug.LogWarning("State_DisconRecvErr2: " + ex.ToString());
            }
        }

        //操作系统报告套接字可用于读或写
        private void ProcessRecv(object sender, SocketAsyncEventArgs e) {
            // Runs on the completion thread, or directly from RecvWork when ReceiveAsync finishes
            // synchronously.
            try {
                if (e == null || e.SocketError != SocketError.Success || e.LastOperation != SocketAsyncOperation.Receive) {
                    InformDisconnected(NetState.State_DisconRecvErr2);
                    _EventArgRecv.Dispose();
                    return;
                }
                if (_NetState != NetState.State_Connected || _Socket == null || !_Socket.Connected) {
                    _EventArgRecv.Dispose();
                    Debug.LogWarning("_ReceiveCallback ERROR" + " _NetState == " + _NetState);
                    return;
                }
                int bytesRead = e.BytesTransferred;

                // Zero bytes from a stream socket means the peer closed the connection.
                if (bytesRead == 0) {
                    InformDisconnected(NetState.State_DisconRecvErr2);
                    _EventArgRecv.Dispose();
                } else {
                    //继续处理数据？
                    if (RecvCallback(bytesRead))
                        return;
                }

            } catch (Exception ex) {
                UnityEngine.Debug.LogWarning("State_DisconRecvErr2: " + ex.ToString());
                InformDisconnected(NetState.State_DisconRecvErr2);
                _EventArgRecv.Dispose();
            }
        }

        /// <summary>
        /// Does nothing when the current state's value is greater than State_ClientClose, so a
        /// connection already closed with such a state is not torn down twice. Unlike
        /// DisconnectServer, it raises OnDisconnected.
        /// </summary>
        public void Disconnected(NetState state) {
            if (_NetState > NetState.State_ClientClose) return;
            try {
                _NetState = state;
                CloseAndJoin();
                ResetCacheQueue();

                OnDisconnected(_NetState);
            } catch (Exception ex) {
                Debug.LogWarning("Disconnect Exception: " + ex.ToString());
            }
        }

        public virtual void DisconnectServer(int reason) {
            _NetState = NetState.State_ClientClose;
            CloseAndJoin();
            ResetCacheQueue();
        }

        #endregion


        /// <summary>
        /// Moves undelivered frames back to the pool, so they are dropped rather than delivered
        /// after a reconnect.
        /// </summary>
        protected void ResetCacheQueue()
        {
            BitMemStream msg = null;
            while (_RecvQueue.Pop(ref msg))
            {
				this._TmpRecvQueue.Push(msg);
            }
        }

        /// <summary>
        /// Shutdown is tried only on a connected socket; close and dispose errors are logged, not
        /// thrown.
        /// </summary>
        public void CloseAndJoin()
        {
            try
            {
                if(this._Socket != null)
                {
				    if (this._Socket.Connected)
				    {
					    this._Socket.Shutdown(SocketShutdown.Both);
				    }
				    this._Socket.Close();
                }

				if (this._EventArgConnect != null)
				{
					this._EventArgConnect.Dispose();
					this._EventArgConnect = null;
				}

				if (this._EventArgRecv != null)
				{
					this._EventArgRecv.Dispose();

                    this._EventArgRecv = null;
				}

				this._Socket = null;

            }
			catch (Exception ex)
			{
				Debug.LogWarning("CloseAndJoin Exception: "+ ex.ToString());
			}
		}

        #region Pub_Function
        public bool SendSockMsg(BitMemStream msg)
        {
            return SendSockMsgNow(msg);
        }

        public bool SendSockMsgNow(BitMemStream msg)
        {
            // Sends only while a live connection exists.
            if (this._Socket == null || this._NetState != NetState.State_Connected || !this._Socket.Connected)
            {
                if (this._Socket != null)
                {
                    Debug.LogError("_NetState != NetState.State_Connected " + _NetState + "  === _Socket.Connected == " + _Socket.Connected);
                }
                return false;
            }

            try
            {
                msg.FixMsg();
                byte[] buffer = msg.Buffer();

                // Four bytes are added to Length(), the size of the header RecvCallback reads, so
                // the buffer after FixMsg must hold at least that many bytes.
                int length = (int)msg.Length() + 4;
                int totalSent = 0;
                int sent;
                // A blocking Send may write only part of the data. For 104 bytes, if the first
                // call writes 60, the next call sends 44 starting at offset 60.
                do
                {
                    sent = this._Socket.Send(buffer, totalSent, length - totalSent, SocketFlags.None);
                    totalSent += sent;
                }
                while (totalSent < length);

                _TotalSendLength += length + 40;//40是sockect的header
            }
            catch (Exception ex)
            {
                Debug.LogError("send ERROR " + ex.ToString());
                // A send failure disconnects immediately on the caller's thread, not through the
                // notice flags.
                Disconnected(NetState.State_DisconSendErr1);
                return false;
            }

            return true;
        }

		/// <summary>
		/// Returns false when the queue is empty, which ends the drain loop in UpdateConnection.
		/// </summary>
		public bool GetOneMessage(out BitMemStream msg)
		{
			msg = null;
				
			return this._RecvQueue.Pop(ref msg);   
		}

		private bool RecvWork()
		{
            try {
                if (_EventArgRecv == null) {
                    _EventArgRecv = new SocketAsyncEventArgs();
                    _EventArgRecv.Completed += new EventHandler<SocketAsyncEventArgs>(ProcessRecv);
                    _EventArgRecv.UserToken = this;
                }
                // The count is limited to what the current phase still needs, so one receive never
                // reads into the next frame.
                _EventArgRecv.SetBuffer(_RecvBuffer, _BufferPos, _BytesRemaining);

                // A false result means the receive finished synchronously and Completed will not
                // fire, so the result is processed here. RecvCallback then calls back into this
                // method to continue the chain.
                if (!_Socket.ReceiveAsync(_EventArgRecv)) {
                    ProcessRecv(this, _EventArgRecv);
                }
            }
			catch (Exception)
			{
				InformDisconnected(NetState.State_DisconRecvErr1);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets the shared stream and switches it to writing mode if a previous use left it in
		/// reading mode.
		/// </summary>
		public BitMemStream GetSendMsg()
		{
            if (this._SendTmpStream == null)
            {
                this._SendTmpStream = new BitMemStream(false);
                return _SendTmpStream;
            }
            else
            {
                this._SendTmpStream.Reset();
                if(this._SendTmpStream.IsReading)
                    this._SendTmpStream.Invert();
                return _SendTmpStream;
            }
		}


		/// <summary>
		/// Reuses a pooled stream when one is free and switches it to reading mode; otherwise it
		/// allocates a new one.
		/// </summary>
		public BitMemStream GetRecvMsg()
		{
            BitMemStream msg = null;

            //取消息的尽量重用
            if (this._TmpRecvQueue.Pop(ref msg))
            {
                msg.Reset();
                if (!msg.IsReading)
                    msg.Invert();
            }
            else
            {
                msg = new BitMemStream(true);
            }

			return msg;
		}

        public void ReturnRecvMsg(BitMemStream msg)
        {
            _TmpRecvQueue.Push(msg);
            // This only clears the local parameter; the caller's reference is unaffected.
            msg = null;
        }
        #endregion


        /// <summary>
        /// Advances the two-phase reader. Header bytes 00 00 00 64 give 100 after
        /// NetworkToHostOrder, and the payload phase then asks for 100 bytes at offset 0. If a
        /// receive returns 30, the next request is 70 bytes at offset 30. At zero remaining, the
        /// 100 bytes are queued and the reader goes back to a 4-byte header.
        /// </summary>
        public bool RecvCallback(int bytesRead)
        {
            if (bytesRead == 0)
                return false;

            try
            {
                _BufferPos += bytesRead;
                _BytesRemaining -= bytesRead;

                if (_BytesRemaining == 0)
                {
                    if (_IsReadingSize)
                    {
                        _BytesRemaining = BitConverter.ToInt32(_RecvBuffer, 0);

                        _BytesRemaining = IPAddress.NetworkToHostOrder(_BytesRemaining);

                        _BufferPos = 0;

                        _IsReadingSize = false;

                        // A header announcing 20000 bytes replaces the 10240-byte buffer with a
                        // 20000-byte one.
                        if (_BytesRemaining > _RecvBuffer.Length)
                        {
                            _RecvBuffer = new byte[_BytesRemaining];
                        }
                    }
                    else
                    {
                        BitMemStream msg = GetRecvMsg();

                        msg.LoadBytes(_RecvBuffer, 0, _BufferPos);

                        _RecvQueue.Push(msg);

                        _IsReadingSize = true;

                        _BytesRemaining = 4;

                        _BufferPos = 0;
                    }
                }

                // Counts every receive, not each frame, and adds the same fixed overhead that
                // SendSockMsgNow adds per send.
                _TotalRecvLength += bytesRead + 40;

                RecvWork();

                return true;
            }
            catch(Exception)
            {
                // When this returns false, ProcessRecv issues no further receive and reports
                // nothing.
                return false;
            }
        }
    }
}
