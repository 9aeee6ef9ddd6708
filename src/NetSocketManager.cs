/*
 * Owns the client's TCP socket and the framing of its traffic. SocketConnect starts an
 * asynchronous connect and blocks for up to 10 seconds until ConnectCallback signals, then sends a
 * first packet through SendData(null) and starts a receive loop. Received chunks are joined with
 * bytes left over in tempStream and cut into packets by a 4-byte big-endian length that counts
 * itself. Each packet goes to the handler that getHandler returns for the current key-exchange
 * status, so the status one packet sets decides how the next is handled. Reconnect goes through
 * Disconnect and then StartClient, which resets the cipher state and the leftover buffer.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// SocketAPIのネット接続部分の定義
/// </summary>
public class NetSocketManager : IDisposable
{
    /// <summary>
    /// Per-receive state passed through BeginReceive; one buffer is reused for every chunk, so its
    /// bytes are copied into streams before the next BeginReceive.
    /// </summary>
    public class StateObject
    {
        public Socket workSocket = null;
        public const int BufferSize = 4096;
        public byte[] buffer = new byte[BufferSize];
    }

    /// <summary>
    /// ConnectCallback signals this whether the connect succeeds or fails; SocketConnect resets it
    /// before each attempt so an old signal cannot end the wait.
    /// </summary>
    private ManualResetEvent TimeoutObject = new ManualResetEvent(false);

    /// <summary>
    /// 接続が完了したかどうかのフラグ
    /// ※複数タイミングで更新する可能性があるため、ロック機構付きで使用する
    /// </summary>
    private object lockObj_IsConnectSuccess = new object();
#pragma warning disable 414
    /// <summary>
    /// 接続が成功したかどうかの確認 
    /// </summary>
    private bool IsconnectSuccess = false;
#pragma warning restore 414
    private bool IsCheckConnect = false;
    private bool disposedValue = false; // 重複する呼び出しを検出するには

    private delegate void delegateSocketDataArrival(StateObject state, int length);
    private delegate void delegateSocketDisconnected(bool reconnect = false);

    private delegateSocketDataArrival socketDataArrival = null;
    private delegateSocketDisconnected socketDisconnected = null;

    private BaseCipherHandler CipherHandler = new ClientHandShakeHandler();
    /// <summary>
    /// Holds bytes received past the last complete packet; its Position, not its Length, is used as
    /// the count of buffered bytes.
    /// </summary>
    private System.IO.MemoryStream tempStream = new System.IO.MemoryStream();
    private System.Net.Sockets.Socket client;

    public NetSocketManager(MonoBehaviour unity)
    {
        // Registering before connecting lets MessageAction reach this instance even if the connect
        // fails; the constructor blocks for the whole connect attempt.
        MessageAction.initial(this);
        H2oCoderManager.registerH2oClass();
        StartClient();
    }

    public bool StartClient()
    {
        CipherHandler.initial();
        // Clearing leftover bytes stops a partial packet from an earlier socket from being put in
        // front of the new socket's data.
        tempStream.SetLength(0);
        tempStream.Position = 0;

        if (SocketConnect())
        {
            return true;
        }
        return false;
    }

    public bool SocketConnect()
    {
        Debuger.Log("1.SocketConnectBegin");

        socketDataArrival = socketDataArrival ?? new delegateSocketDataArrival(socketDataArrivalHandler);
        socketDisconnected = socketDisconnected ?? new delegateSocketDisconnected(socketDisconnectedHandler);

        IPEndPoint m_IPEndPoint = UtilityConfig.GetSocketIp();

        client = new System.Net.Sockets.Socket(m_IPEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        //发送时间限制
        client.SendTimeout = 1000;
        // Re-arms Dispose for the new socket; otherwise an earlier Dispose would make the guard
        // skip closing this one.
        disposedValue = false;
        TimeoutObject.Reset();
        try
        {
            IAsyncResult ar = client.BeginConnect(m_IPEndPoint, (IAsyncResult) =>
            {
                ConnectCallback(IAsyncResult);
            }, client);

            Debuger.Log(string.Format("2. Set Socket Properties : Target = {0}, Address Family = {1}, SocketType = {2}, ProtocolType = {3}", m_IPEndPoint.ToString(), client.AddressFamily.ToString(), client.SocketType.ToString(), client.ProtocolType.ToString()));
        }
        catch (Exception exception)
        {
            Debuger.LogError("3. SocketConnect Exception : " + exception.ToString()); //SocketExceptionに引っかかる
            return false;
        }

        //接続完了までシグナルを受け取るまで待機する（最大10秒）、ブロッキングする
        if (TimeoutObject.WaitOne(10000, false))
        {
            Debuger.Log("4. SocketConnect Success");
            IsCheckConnect = true;
            // WaitOne also returns true when the connect failed, because ConnectCallback signals
            // in finally; then IsconnectSuccess is false, SendData refuses, and the socket is
            // disposed. On success, the null stream goes to the handler for the current status.
            if (SendData(null))
            {
                StartReceive();
                return IsconnectSuccess;
            }
            Dispose();
            return false;
        }
        else
        {
            Debuger.LogError("5. SocketConnect Time Out " + string.Format("IP:{0} Port:{1}", client.AddressFamily.ToString(), m_IPEndPoint.Port));
            Dispose();
            return false;
        }

    }

    private void ConnectCallback(IAsyncResult ar)
    {
        // The lock guards IsconnectSuccess; EndConnect rethrows any connect error, which is logged
        // and recorded as a failure.
        lock (lockObj_IsConnectSuccess)
        {
            // ソケットを取得
            Socket s = (Socket)ar.AsyncState;

            try
            {
                // 接続完了
                s.EndConnect(ar);
                IsconnectSuccess = true;
            }
            catch (Exception e)
            {
                Debuger.LogError("ConnectCallback Exception : " + e.ToString());
                IsconnectSuccess = false;
            }
            finally
            {
                //確認完了としてシグナルを送る
                TimeoutObject.Set();
            }
        }
    }

    private void StartReceive()
    {
        try
        {
            StateObject state = new StateObject();
            state.workSocket = client;
            client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);
        }
        catch (Exception e)
        {
            Debuger.Log(e.ToString());
        }
    }

    private void ReceiveCallback(IAsyncResult ar)
    {
        try
        {
            if (ar == null)
            {
                Reconnect();
                return;
            }
            StateObject state = (StateObject)ar.AsyncState;
            Socket handler = state.workSocket;

            // EndReceiveにてバイト数を取得
            int size = (client.Connected) ? client.EndReceive(ar) : 0;
            if (size > 0)
            {
                // DataArrive　受取完了したならばイベント発火
                if (socketDataArrival != null)
                {
                    // Runs on the socket callback thread; an exception from it, such as an
                    // oversized length prefix, lands in the catch below and disposes the socket.
                    socketDataArrival(state, size);
                }
            }
            else if (client.Connected && socketDisconnected != null)
            {
                // Disconnect         受取サイズが0=切断
                Debuger.Log("ReceiveCallback Dispose");
                // Zero bytes on a connected socket means the peer closed, so the loop ends here
                // without another BeginReceive.
                Dispose();
                return;
            }
            //理論上は不要かもしれない
            client.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), state);
        }
        catch (ObjectDisposedException e)
        {
            Debuger.LogWarning("ReceiveCallback ObjectDisposedException : " + e.ToString());
        }
        catch (Exception e)
        {
            Debuger.LogError("ReceiveCallback Exception : " + e.ToString());
            // Only the current socket is disposed, so a late callback from a socket that Reconnect
            // replaced cannot close the new one.
            if (ar != null && ((StateObject)ar.AsyncState).workSocket == client)
            {
                Dispose();
            }
        }
    }

    private void ShowDisConnectWindows()
    {
        const int SYSTEM_WINDOW_AUTO_CLOSE_TIME = 7;//強制結束的等待時間
        MessageBoxUI.VoidDelegate systemWindowCallback = (o) =>
        {
            StageManager.instance.changeStage(StageType.STAGE_LOGIN);
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", GetType().Name, 229), ChangeStageParamater.Value.NONE);
            Time.timeScale = 1;
        };
        MessageBoxUI messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
        // Unity time is paused while the window is up; the callback, passed both as the OK action
        // and in a later argument next to the auto-close time, switches to the login stage and
        // restores timeScale to 1.
        Time.timeScale = 0;
        messageBoxUI.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(8000109), MessageBoxType.BOX_OK, systemWindowCallback, null, null, null, false, systemWindowCallback, true, SYSTEM_WINDOW_AUTO_CLOSE_TIME);
    }

    /// <summary>
    /// socket連線檢查
    /// </summary>
    /// <returns></returns>
    public bool IsCheckSocketConnect()
    {
        return IsCheckConnect;
    }

    /// <summary>
    /// サーバーへ再接続
    /// </summary>
    public bool Reconnect()
    {
        // Blocks for up to 10 seconds in SocketConnect and resets the cipher state through
        // StartClient.
        Disconnect(true);
        return StartClient();
    }

    public void Disconnect(bool reconnect = false)
    {
        IsCheckConnect = false;
        // The socket is disposed only when it still looks connected, and reconnect only changes
        // the log text; the status reset below runs either way, so the next session starts from
        // the handshake.
        if (IsConnected())
        {
            Debuger.Log("Socket Disconnect, is Reconnect = " + reconnect);
            Dispose();
        }
        else
        {
            Debuger.Log("Disconnect(): socket has already disconnect!!");
        }
        CipherHandler.setParameter(NetConstance.PARA_KEY_STATUS, NetConstance.STATUS_HAND_SHAKE);

    }

	/// <summary>
	/// サーバーに接続できているかどうか
	/// </summary>
	/// <returns>接続できているならtrueを、できていないならfalse</returns>
	public bool IsConnected()
	{
        if (client == null)
        {
            return false;
        }
        // IsConnectedはネットワークスレッドの影響で正しく取得できない
		if (!client.Connected)
		{
			// When Connected is false, the poll in IsSocketConnected(Socket) decides; a true
			// Connected is reported as connected without polling.
			return IsSocketConnected(client);
		}
		return true;
	}

    /// <summary>
    /// マスター鍵が更新されているか
    /// </summary>
    public bool IsKeyChangeCompleted()
    {
        if (CipherHandler.getConnectionStatus() == NetConstance.STATUS_FINISH)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// マスター鍵更新のStateを返す
    /// </summary>
    public int GetKeyChangeState()
    {
        return CipherHandler.getConnectionStatus();
    }

    /// <summary>
    /// TCP的心跳處理,初步詢問不需要
    /// </summary>
    private void SetXinTiao()
    {
        // GetKeepAliveSetting(0, 5, 2) yields the fields 0, 5000 and 2000; a zero first field
        // switches keep-alive off.
        byte[] xtBs = GetKeepAliveSetting(0, 5, 2);
        client.IOControl(IOControlCode.KeepAliveValues, xtBs, null);
    }
    /// <summary>
    /// TCP的心跳封包
    /// </summary>
    /// <param name="onOff"></param>
    /// <param name="keepAliveTime"></param>
    /// <param name="keepAliveInterval"></param>
    /// <returns></returns>
    private byte[] GetKeepAliveSetting(uint onOff, uint keepAliveTime, uint keepAliveInterval)
    {
        // Builds the 12-byte keep-alive structure: three 4-byte values in host byte order, first
        // the on/off flag, then the idle time and the probe interval, both converted from seconds
        // to milliseconds.
        byte[] buffer = new byte[12];
        BitConverter.GetBytes(onOff).CopyTo(buffer, 0);
        BitConverter.GetBytes(keepAliveTime * 1000).CopyTo(buffer, 4);
        BitConverter.GetBytes(keepAliveInterval * 1000).CopyTo(buffer, 8);
        return buffer;
    }

    public bool SendData(MemoryStream stream)
    {
        // A null stream is allowed and only logged; the handler chosen below decides what to send,
        // as on the first send after connecting.
        if (stream == null)
        {
            Debuger.LogWarning(string.Format("NetSocketManager.SendData:{0}", 316));
        }
        if (!checkSocketState())
        {
            return false;
        }
        Debuger.LogWarning(string.Format("NetSocketManager.SendData:{0}", 319));
        int iConnectionStatus = CipherHandler.getConnectionStatus();
        Debuger.LogWarning(string.Format("NetSocketManager.SendData:{0}", "323 :" + iConnectionStatus));
        // The handler is chosen from the status read just above, so the packet format follows the
        // current stage of the key exchange.
        BaseCipherHandler ObjHandler = CipherHandler.getHandler(iConnectionStatus);
        Debuger.LogWarning(string.Format("NetSocketManager.SendData:{0}", "327 :" + ObjHandler));
        if (ObjHandler == null)
        {
            return false;
        }
        Debuger.LogWarning(string.Format("NetSocketManager.SendData:{0}", 334));
        try
        {
            MemoryStream memoryStream = ObjHandler.sendHandle(stream);
            // GetBuffer returns the stream's internal array, which can be longer than its content,
            // so only Length bytes are sent.
            byte[] buffer = memoryStream.GetBuffer();
            int iSocketSucessReturnNum = client.Send(buffer, 0, (int)memoryStream.Length, SocketFlags.None);
            if (iSocketSucessReturnNum < 1)
            {
                Debuger.LogWarning(string.Format("NetSocketManager.SendData:{0}", "343 : buffer.Length = " + buffer.Length));
                Debuger.LogWarning(string.Format("NetSocketManager.SendData:{0}", "344 : iSocketSucessReturnNum = " + iSocketSucessReturnNum));

                return false;
            }
            return true;
        }
        catch (Exception he)
        {
            Debuger.LogError("Socket SendData Exception : " + he.ToString());
            return false;
        }
    }

    public bool checkSocketState()
    {
        try
        {
            // Checks the flag that ConnectCallback set, not the live socket; closeSocket clears
            // it.
            return client != null && IsconnectSuccess ? true : false;
        }
        catch (SocketException e)
        {
            Debuger.LogError("checkSocketState SocketException : " + e.ToString());
            return false;
        }
    }

    #region----------Internal method & Event -----------

    //socketを非Blockingにして0byteをSendし、接続状態を確認する
    private bool IsSocketConnected()
    {
        bool part1 = true;

        bool blockingState = client.Blocking;
        bool is_got_exp = false;
        try
        {
            byte[] tmp = new byte[1];

            client.Blocking = false;

            client.Send(tmp, 0, 0);

            part1 = true;
        }
        catch (ObjectDisposedException)
        {
            is_got_exp = true;
            part1 = false;
        }
        catch (SocketException e)
        {
            // 10035 == WSAEWOULDBLOCK  
            if (e.NativeErrorCode.Equals(10035))
            {
                //Still Connected, but the Send would block
                Debuger.LogError("Still Connected, but the Send would block");
                part1 = true;
            }
            else
            {
                Debuger.LogError(string.Format("Disconnected: error code {0}!", e.NativeErrorCode));

                part1 = false;
            }
        }
        finally
        {
            if (!is_got_exp)
            {
                client.Blocking = blockingState;
            }
        }

        return part1;
    }

    private bool IsSocketConnected(Socket s)
    {
        try
        {
            if (s == null)
            {
                return false;
            }
            // Reports disconnected when Connected is false, or when the socket turns readable
            // within 1 ms yet has no bytes available, which is how a peer close shows up; any
            // exception also reads as disconnected.
            return !((s.Connected && s.Available == 0 && s.Poll(1000, SelectMode.SelectRead)) || (!s.Connected));
        }
        catch (Exception)
        {
            s = null;
            return false;
        }
    }

    /// <summary>
    /// 受信完了イベント
    /// </summary>
    /// <param name="state">受信したのState管理オブジェクト</param>
    /// <param name="size">受信したByte数</param>
    private void socketDataArrivalHandler(StateObject state, int size)
    {
        MemoryStream stream = new MemoryStream();
        // tempStream.Position counts the bytes left over from earlier chunks, and they go in front
        // of the new chunk.
        if (tempStream.Position != 0)
        {
            stream.Write(tempStream.GetBuffer(), 0, (int)tempStream.Position);
        }
        stream.Write(state.buffer, 0, size);
        stream.Position = 0;

        //計算今次Receive的data是否足夠一次package大小
        byte[] bPackageLength = new byte[NetConstance.UINT32_SIZE];

        //伺服器的正序與client相反
        stream.Read(bPackageLength, 0, bPackageLength.Length);
        Array.Reverse(bPackageLength);
        // The length counts the whole packet including its own 4 bytes, the same way sendHandle
        // writes 38 for a 38-byte hello.
        int iPackageLength = BitConverter.ToInt32(bPackageLength, 0);

        if (iPackageLength > NetConstance.MAX_DATA_PACKAGE_SIZE)
        {
            throw new Exception("Tals package length is bigger than " + NetConstance.MAX_DATA_PACKAGE_SIZE + "!");
        }

        // A zero length, or a packet longer than the data so far, means the packet is incomplete;
        // only the new chunk is appended, since tempStream already holds the older bytes up to its
        // Position.
        if (iPackageLength > stream.Length || iPackageLength == 0)
        {
            tempStream.Write(state.buffer, 0, size);
            return;
        }

        tempStream.SetLength(0);
        tempStream.Position = 0;
        // Example: 10 leftover bytes plus a 50-byte chunk give 60; with a length of 38, bytes
        // 38–59 (22 bytes) are kept in tempStream and the stream is cut to the 38-byte packet.
        int cutLength = (int)(stream.Length - iPackageLength);
        if (cutLength > 0)
        {
            tempStream.Write(stream.GetBuffer(), iPackageLength, cutLength);
        }
        // The stream's Position stays at 4, just past the prefix, when the handler reads it.
        stream.SetLength(iPackageLength);

        socketReceiveHandle(stream);
    }

    /// <summary>
    /// Socket切断イベント
    /// </summary>
    private void socketDisconnectedHandler(bool reconnect = false)
    {
        if (reconnect)
        {
            Reconnect();
        }
        else
        {
            Disconnect(false);
        }
    }

    /// <summary>
    /// socket封包處理
    /// </summary>
    /// <param name="stream"></param>
    private void socketReceiveHandle(MemoryStream stream)
    {
        // The status is read again on each call, so a packet that changes it, such as a handshake
        // reply setting STATUS_FINISH, changes the handler for the next buffered packet.
        int iStatus = CipherHandler.getConnectionStatus();

        if (iStatus != NetConstance.STATUS_FINISH)
        {
            Debuger.LogWarning("HandShake status :" + iStatus);
        }

        BaseCipherHandler myReceiveHandler = CipherHandler.getHandler(iStatus);

        if (myReceiveHandler != null)
        {
            myReceiveHandler.receiveHandle(stream);
        }

        //計算今次Receive的data是否足夠一次package大小
        if (socketReceiveCheck(stream))
        {
            // Recursion handles each further complete packet already buffered in tempStream, one
            // level per packet.
            socketReceiveHandle(stream);
        }
    }

    /// <summary>
    /// Receiveのサイズ確認
    /// </summary>
    /// <param name="stream"></param>
    /// <returns>もし複数パートに分かれる場合はtrue</returns>
    private bool socketReceiveCheck(MemoryStream stream)
    {
        // The handled packet's stream is reused as scratch space for the buffered bytes.
        stream.SetLength(0);

        if (tempStream.Position != 0)
        {
            stream.Write(tempStream.GetBuffer(), 0, (int)tempStream.Position);
        }
        stream.Position = 0;

        byte[] bPackageLength = new byte[NetConstance.UINT32_SIZE];

        //伺服器的正序與client相反
        stream.Read(bPackageLength, 0, bPackageLength.Length);
        Array.Reverse(bPackageLength);
        int iPackageLength = BitConverter.ToInt32(bPackageLength, 0);

        if (iPackageLength > NetConstance.MAX_DATA_PACKAGE_SIZE)
        {
            throw new Exception("Tals package length is bigger than " + NetConstance.MAX_DATA_PACKAGE_SIZE + "!");
        }

        // When tempStream was empty, the length reads as 0, so this returns false and leaves
        // tempStream empty; otherwise the incomplete bytes are written back after a reset so they
        // are not duplicated.
        if (iPackageLength > stream.Length || iPackageLength == 0)
        {
            tempStream.SetLength(0);
            tempStream.Position = 0;
            tempStream.Write(stream.GetBuffer(), 0, Convert.ToInt32(stream.Length));
            return false;
        }

        tempStream.SetLength(0);
        tempStream.Position = 0;
        int cutLength = (int)(stream.Length - iPackageLength);
        if (cutLength > 0)
        {
            tempStream.Write(stream.GetBuffer(), iPackageLength, cutLength);
        }
        // Same split as in socketDataArrivalHandler: surplus bytes go back to tempStream, and the
        // stream is cut to one packet positioned after its prefix.
        stream.SetLength(iPackageLength);

        return true;
    }
    #endregion

    #region  ~CloseSocket 

    /// <summary>
    /// Socket切断
    /// </summary>
    private void closeSocket()
    {
        try
        {
            Debuger.Log("NetSocketManager Shutdown socket.");

            IsconnectSuccess = false;
            client.Shutdown(SocketShutdown.Both);
            // The flag is cleared first so SendData refuses during teardown; Shutdown and
            // Disconnect can throw on a socket that is not connected, and then the error is logged
            // and the socket is still closed in finally.
            client.Disconnect(false);

        }
        catch (Exception e)
        {

            Debuger.LogError("NetSocketManager closeSocket Exception. msg = " + e.ToString());
        }
        finally
        {
            Debuger.Log("NetSocketManager Close socket.");
            client.Close();
            client.Dispose();
        }

    }

    #endregion

    #region IDisposable Support
    //實作IDisposable interface
    protected virtual void Dispose(bool disposing)
    {
        // Guarded so closeSocket runs once per socket; SocketConnect resets disposedValue for each
        // new socket.
        if (!disposedValue)
        {
            if (disposing)
            {
                closeSocket();
            }

            disposedValue = true;
        }
    }
    public void Dispose()
    {
        Dispose(true);
    }
    #endregion
}
