/*
 * The client's two TCP connections: the lobby (account login and register) and the game server.
 * Sends go out as one frame each, the MSGHead (MSGHeadInfo) followed by the protobuf body. A
 * thread per connection reads the stream into a receive buffer and cuts it into whole frames by the
 * size in each head; the frames and the connection events wait in queues until Run, called by
 * NetManager every frame on the main thread, hands each frame to NetRecvHandler and to NetManager,
 * whose observers are the proxies.
 * Lobby messages sent while the lobby is not connected wait in the lobby queue; the connection is
 * opened through NetManager.ConnectLobbyServer (which resolves the selected server) and the queue is
 * sent once it stands. ResetLobbyMsgQuenue drops what still waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class NetSocket
{
    class Connection
    {
        public readonly bool isGameServer;
        public TcpClient client;
        public NetworkStream stream;
        public volatile bool connected;
        public volatile bool connecting;
        public volatile bool closing;
        public readonly object sendLock = new object();

        public Connection(bool gameServer)
        {
            isGameServer = gameServer;
        }
    }

    const int RECV_CHUNK = 8192;

    readonly Connection mLobby = new Connection(false);
    readonly Connection mGameServer = new Connection(true);

    readonly object mQueueLock = new object();
    readonly Queue<byte[]> mRecvQueue = new Queue<byte[]>();
    readonly Queue<NetEvent> mEventQueue = new Queue<NetEvent>();
    readonly Queue<byte[]> mLobbyMsgQueue = new Queue<byte[]>();

    #region connections

    public void ConnectLobbyServer(string ip, int port)
    {
        Connect(mLobby, ip, port);
    }

    public void ConnectGameServer(string ip, int port)
    {
        Connect(mGameServer, ip, port);
    }

    public bool IsConnectLobby()
    {
        return mLobby.connected;
    }

    public bool IsConnectGameServer()
    {
        return mGameServer.connected;
    }

    public void CloseLobby()
    {
        Close(mLobby);
    }

    public void CloseGameServer()
    {
        Close(mGameServer);
    }

    public void ResetLobbyMsgQuenue()
    {
        lock (mQueueLock)
        {
            mLobbyMsgQueue.Clear();
        }
    }

    void Connect(Connection conn, string ip, int port)
    {
        if (conn.connected || conn.connecting)
        {
            return;
        }
        conn.connecting = true;
        conn.closing = false;
        TcpClient client = new TcpClient();
        client.NoDelay = true;
        conn.client = client;
        Thread thread = new Thread(() => ConnectAndReceive(conn, client, ip, port));
        thread.IsBackground = true;
        thread.Start();
    }

    void Close(Connection conn)
    {
        TcpClient client = conn.client;
        conn.closing = true;
        conn.connected = false;
        conn.connecting = false;
        conn.client = null;
        conn.stream = null;
        if (client != null)
        {
            try
            {
                client.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    void PostEvent(eNetEvent e, int param)
    {
        NetEvent netEvent = new NetEvent();
        netEvent.eEvent = e;
        netEvent.nParam = param;
        lock (mQueueLock)
        {
            mEventQueue.Enqueue(netEvent);
        }
    }

    /// <summary>
    /// Runs on the connection's own thread: connects, then reads until the connection ends,
    /// cutting whole frames out of the receive buffer.
    /// </summary>
    void ConnectAndReceive(Connection conn, TcpClient client, string ip, int port)
    {
        NetworkStream stream;
        try
        {
            client.Connect(ip, port);
            stream = client.GetStream();
        }
        catch (Exception)
        {
            if (conn.client == client)
            {
                conn.connecting = false;
                conn.client = null;
            }
            PostEvent(conn.isGameServer ? eNetEvent.EVENT_CONNECT_GS_FAIL : eNetEvent.EVENT_CONNECT_FAIL, 0);
            return;
        }
        if (conn.client != client)
        {
            // closed while connecting
            client.Close();
            return;
        }
        conn.stream = stream;
        conn.connected = true;
        conn.connecting = false;
        PostEvent(conn.isGameServer ? eNetEvent.EVENT_CONNECT_GS : eNetEvent.EVENT_CONNECT, 0);

        byte[] recvBuf = new byte[RECV_CHUNK];
        int recvLen = 0;
        int error = 0;
        try
        {
            while (true)
            {
                if (recvLen == recvBuf.Length)
                {
                    Array.Resize(ref recvBuf, recvBuf.Length * 2);
                }
                int n = stream.Read(recvBuf, recvLen, recvBuf.Length - recvLen);
                if (n <= 0)
                {
                    break;
                }
                recvLen += n;
                int used = SplitFrames(recvBuf, recvLen);
                if (used < 0)
                {
                    error = (int)eSelfDefSocketError.PACKET_ERROR;
                    break;
                }
                if (used > 0)
                {
                    Buffer.BlockCopy(recvBuf, used, recvBuf, 0, recvLen - used);
                    recvLen -= used;
                }
            }
        }
        catch (Exception)
        {
        }

        if (conn.client == client && !conn.closing)
        {
            conn.connected = false;
            conn.client = null;
            conn.stream = null;
            client.Close();
            if (error != 0)
            {
                PostEvent(conn.isGameServer ? eNetEvent.EVENT_ERROR_GS : eNetEvent.EVENT_ERROR, error);
            }
            else
            {
                PostEvent(conn.isGameServer ? eNetEvent.EVENT_CLOSE_GS : eNetEvent.EVENT_CLOSE, 0);
            }
        }
    }

    /// <summary>
    /// Queues every whole frame at the start of buf[0..len) and returns the bytes they take; a
    /// frame still arriving stays in the buffer. A head declaring less than its own length makes
    /// the stream unreadable: -1.
    /// </summary>
    int SplitFrames(byte[] buf, int len)
    {
        int offset = 0;
        while (len - offset >= MSGHeadInfo.HeadLen)
        {
            uint size = MSGHeadInfo.ReadUInt32(buf, offset);
            if (size < MSGHeadInfo.HeadLen)
            {
                return -1;
            }
            if (size > len - offset)
            {
                break;
            }
            byte[] frame = new byte[size];
            Buffer.BlockCopy(buf, offset, frame, 0, (int)size);
            lock (mQueueLock)
            {
                mRecvQueue.Enqueue(frame);
            }
            offset += (int)size;
        }
        return offset;
    }

    #endregion

    #region send

    static byte[] BuildFrame(MemoryStream protoMS, ushort msgID, ushort msgType)
    {
        byte[] body = protoMS != null ? protoMS.ToArray() : null;
        return MSGHeadInfo.Pack(msgID, msgType, 0, body, body != null ? body.Length : 0);
    }

    bool Write(Connection conn, byte[] frame)
    {
        NetworkStream stream = conn.stream;
        if (!conn.connected || stream == null)
        {
            return false;
        }
        try
        {
            lock (conn.sendLock)
            {
                stream.Write(frame, 0, frame.Length);
            }
            return true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("NetSocket send failed: " + e.Message);
            Close(conn);
            PostEvent(conn.isGameServer ? eNetEvent.EVENT_ERROR_GS : eNetEvent.EVENT_ERROR, 0);
            return false;
        }
    }

    public void SendProtocolToLobby(MemoryStream protoMS, ushort msgID, ushort msgType)
    {
        byte[] frame = BuildFrame(protoMS, msgID, msgType);
        if (mLobby.connected)
        {
            Write(mLobby, frame);
            return;
        }
        lock (mQueueLock)
        {
            mLobbyMsgQueue.Enqueue(frame);
        }
        if (!mLobby.connecting)
        {
            Game.GetNetManager().ConnectLobbyServer();
        }
    }

    public bool SendProtocolToGS(MemoryStream protoMS, ushort msgID, ushort msgType)
    {
        return Write(mGameServer, BuildFrame(protoMS, msgID, msgType));
    }

    #endregion

    /// <summary>
    /// Main thread, once a frame: connection events first, then every received frame in order.
    /// </summary>
    public void Run()
    {
        while (true)
        {
            NetEvent netEvent = null;
            lock (mQueueLock)
            {
                if (mEventQueue.Count > 0)
                {
                    netEvent = mEventQueue.Dequeue();
                }
            }
            if (netEvent == null)
            {
                break;
            }
            HandleEvent(netEvent);
        }

        while (true)
        {
            byte[] frame = null;
            lock (mQueueLock)
            {
                if (mRecvQueue.Count > 0)
                {
                    frame = mRecvQueue.Dequeue();
                }
            }
            if (frame == null)
            {
                break;
            }
            NetRecvHandler.Instance.Handle(frame, frame.Length);
            Game.GetNetManager().HandleRecvMSG(frame, frame.Length);
        }
    }

    void HandleEvent(NetEvent netEvent)
    {
        switch (netEvent.eEvent)
        {
            case eNetEvent.EVENT_CONNECT:
                {
                    List<byte[]> waiting;
                    lock (mQueueLock)
                    {
                        waiting = new List<byte[]>(mLobbyMsgQueue);
                        mLobbyMsgQueue.Clear();
                    }
                    for (int i = 0; i < waiting.Count; i++)
                    {
                        Write(mLobby, waiting[i]);
                    }
                }
                break;
            case eNetEvent.EVENT_CONNECT_GS:
                {
                    NetManager netManager = Game.GetNetManager();
                    netManager.GSUseNetWork = netManager.curInternetReachability;
                    // A reconnect sends its own relogin (NetManager.reconnectGS); the first
                    // connection logs in here.
                    if (!netManager.isReconnecting)
                    {
                        GameServerProxy gsProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gsProxy != null)
                        {
                            gsProxy.SendReqLoginGame();
                        }
                    }
                }
                break;
            default:
                Debug.LogWarning("NetSocket event " + netEvent.eEvent + " " + netEvent.nParam);
                break;
        }
    }
}
