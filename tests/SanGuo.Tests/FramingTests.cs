using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using Xunit;

namespace SanGuo.Tests
{
    // The game-server connection as the client joins it: a NetSocket of our own stands in NetManager's
    // place and connects to a loopback listener of the test; its connect event makes GameServerProxy send
    // the login request, and what comes back goes through NetSocket.Run to NetRecvHandler.
    [Collection("EngineLoop")]
    public class FramingTests
    {
        public class Received
        {
            public readonly List<NetEventData> frames = new List<NetEventData>();

            public void OnMsg(INotification n)
            {
                frames.Add((NetEventData)n.Body);
            }
        }

        static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buf = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = stream.Read(buf, got, count - got);
                if (n <= 0) throw new Exception("connection ended");
                got += n;
            }
            return buf;
        }

        static void Pump(NetSocket socket, Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                socket.Run();
                System.Threading.Thread.Sleep(10);
            }
            socket.Run();
        }

        // Connects, lets the connect event send the login request, reads the frame on the server side and
        // runs check with the server end, the client socket and what NetRecvHandler handed on.
        static void WithLoginFrame(Action<NetworkStream, byte[], NetSocket, Received> check)
        {
            NetManager netManager = Game.GetNetManager();
            FieldInfo field = typeof(NetManager).GetField("mNetSocket", BindingFlags.NonPublic | BindingFlags.Instance);
            object gameSocket = field.GetValue(netManager);
            GameServerProxy gsProxy = (GameServerProxy)Facade.Instance.RetrieveProxy(GameServerProxy.NAME);
            uint userID = gsProxy.UserID, sessionID = gsProxy.SessionID, userKey = gsProxy.UserKey;
            Received received = new Received();
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            NetSocket socket = new NetSocket();
            try
            {
                field.SetValue(netManager, socket);
                NetRecvHandler.Instance.RegisterObserver(MsgID.MsgIDLoginGameCS, new Observer("OnMsg", received));
                gsProxy.UserID = 70001;
                gsProxy.SessionID = 123456789;
                gsProxy.UserKey = 0xBEEF;
                socket.ConnectGameServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    stream.ReadTimeout = 5000;
                    Pump(socket, () => socket.IsConnectGameServer());
                    Assert.True(socket.IsConnectGameServer());
                    byte[] head = ReadExactly(stream, (int)MSGHeadInfo.HeadLen);
                    uint size = MSGHeadInfo.Parse(head).uMsgSize;
                    byte[] frame = new byte[size];
                    Buffer.BlockCopy(head, 0, frame, 0, head.Length);
                    Buffer.BlockCopy(ReadExactly(stream, (int)(size - MSGHeadInfo.HeadLen)), 0, frame, head.Length, (int)(size - MSGHeadInfo.HeadLen));
                    check(stream, frame, socket, received);
                }
            }
            finally
            {
                field.SetValue(netManager, gameSocket);
                // The login request waits in NetManager for an answer this listener never gives; left there,
                // NetManager would drop the game's own connection once the wait passes its limit.
                ((System.Collections.IDictionary)typeof(NetManager).GetField("reqMsgDic", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(netManager)).Remove((ushort)MsgID.MsgIDLoginGameCS);
                NetRecvHandler.Instance.RemoveObserver(MsgID.MsgIDLoginGameCS, received);
                socket.CloseGameServer();
                listener.Stop();
                gsProxy.UserID = userID;
                gsProxy.SessionID = sessionID;
                gsProxy.UserKey = userKey;
            }
        }

        static void AssertLogin(MSGHead head, byte[] body)
        {
            Assert.Equal((ushort)MsgID.MsgIDLoginGameCS, head.uMsgCmd);
            Assert.Equal((ushort)SendNetPackgeFrom.NetPanelLoginGame, head.uMsgType);
            Assert.Equal(0u, head.uMsgErrno);
            NGReqLoginGame msg = new NGReqLoginGame();
            CommonFunc.ReadMSGByStream(msg, body);
            Assert.Equal(70001u, msg.userID);
            Assert.Equal(123456789u, msg.sessionID);
            Assert.Equal(0xBEEFu, msg.userKey);
        }

        [Fact]
        public void ProxyLoginRequestIsFramedAndParsedBackIntoTheSameMessage()
        {
            WithLoginFrame((stream, frame, socket, received) =>
            {
                MSGHead head = MSGHeadInfo.Parse(frame);
                Assert.Equal((uint)frame.Length, head.uMsgSize);
                byte[] body = new byte[frame.Length - (int)MSGHeadInfo.HeadLen];
                Buffer.BlockCopy(frame, (int)MSGHeadInfo.HeadLen, body, 0, body.Length);
                AssertLogin(head, body);

                // The same frame sent back arrives in two writes; NetSocket joins it and hands it on once.
                stream.Write(frame, 0, 10);
                stream.Flush();
                System.Threading.Thread.Sleep(50);
                stream.Write(frame, 10, frame.Length - 10);
                Pump(socket, () => received.frames.Count > 0);
                NetEventData data = Assert.Single(received.frames);
                Assert.Equal(body.Length, data.len);
                AssertLogin(data.head, data.buf);
            });
        }

        [Fact]
        public void FrameDeclaringMoreBytesThanPresentIsDropped()
        {
            WithLoginFrame((stream, frame, socket, received) =>
            {
                // A whole frame, then one whose head declares 100 body bytes with 10 sent, then the end.
                byte[] truncated = MSGHeadInfo.Pack((ushort)MsgID.MsgIDLoginGameCS, 0, 0, new byte[100], 100);
                Array.Resize(ref truncated, (int)MSGHeadInfo.HeadLen + 10);
                byte[] both = new byte[frame.Length + truncated.Length];
                Buffer.BlockCopy(frame, 0, both, 0, frame.Length);
                Buffer.BlockCopy(truncated, 0, both, frame.Length, truncated.Length);
                stream.Write(both, 0, both.Length);
                stream.Close();
                Pump(socket, () => !socket.IsConnectGameServer());
                Assert.False(socket.IsConnectGameServer());
                AssertLogin(Assert.Single(received.frames).head, received.frames[0].buf);

                // NetRecvHandler on its own drops the same buffer.
                NetRecvHandler.Instance.Handle(truncated, truncated.Length);
                Assert.Single(received.frames);
            });
        }
    }
}
