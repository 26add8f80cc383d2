/*
 * Stand-in for the game's lobby and game servers: one client connection. A connection whose first
 * bytes are an HTTP request line is answered as HTTP and closed; any other connection is a stream of
 * the client's frames (the 24-byte MSGHead, then the protobuf body), read one by one and handed to
 * the dispatcher, whose answers go back in the same framing.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class Connection
    {
        const int MaxFrame = 16 * 1024 * 1024;

        readonly int mId;
        readonly TcpClient mClient;
        readonly Dispatcher mDispatcher;
        readonly ServerSettings mSettings;
        NetworkStream mStream;
        readonly object mSendLock = new object();

        /// <summary>
        /// The account this connection has logged in with (lobby or game server), null before.
        /// </summary>
        public Account Account;

        public Connection(int id, TcpClient client, Dispatcher dispatcher, ServerSettings settings)
        {
            mId = id;
            mClient = client;
            mDispatcher = dispatcher;
            mSettings = settings;
        }

        /// <summary>
        /// The logged-in account's role; null before a login.
        /// </summary>
        public Role Role
        {
            get { return Account != null ? Account.Role : null; }
        }

        public string Name
        {
            get { return "conn " + mId + (Account != null ? " " + Account.Name : string.Empty); }
        }

        public void Run()
        {
            try
            {
                mClient.NoDelay = true;
                mStream = mClient.GetStream();
                byte[] first = new byte[4];
                if (!ReadExactly(first, 0, 4))
                {
                    return;
                }
                string start = Encoding.ASCII.GetString(first);
                if (start == "GET " || start == "HEAD" || start == "POST")
                {
                    HttpPages.Serve(mStream, first, mSettings, "conn " + mId);
                    return;
                }
                Log.Line(Name, "connected");
                ReadFrames(first);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                Log.Line(Name, "error: " + e);
            }
            finally
            {
                Log.Line(Name, "closed");
                if (Account != null && Account.Online == this)
                {
                    Account.Online = null;
                }
                mClient.Close();
            }
        }

        void ReadFrames(byte[] first)
        {
            byte[] head = new byte[MSGHeadInfo.HeadLen];
            Buffer.BlockCopy(first, 0, head, 0, first.Length);
            int have = first.Length;
            while (true)
            {
                if (!ReadExactly(head, have, head.Length - have))
                {
                    return;
                }
                have = 0;
                MSGHead msgHead = MSGHeadInfo.Parse(head);
                if (msgHead.uMsgSize < MSGHeadInfo.HeadLen || msgHead.uMsgSize > MaxFrame)
                {
                    Log.Line(Name, "bad frame size " + msgHead.uMsgSize + ", closing");
                    return;
                }
                byte[] body = new byte[msgHead.uMsgSize - MSGHeadInfo.HeadLen];
                if (!ReadExactly(body, 0, body.Length))
                {
                    return;
                }
                mDispatcher.Dispatch(this, msgHead, body);
            }
        }

        bool ReadExactly(byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = mStream.Read(buf, offset, count);
                if (n <= 0)
                {
                    return false;
                }
                offset += n;
                count -= n;
            }
            return true;
        }

        /// <summary>
        /// Sends one frame: cmd and errno in the head, msg (a protobuf contract, or null for an empty
        /// body) serialized after it the way the client serializes its own messages.
        /// </summary>
        public void Send(int cmd, uint errno, object msg)
        {
            byte[] body = null;
            if (msg != null)
            {
                using (MemoryStream ms = CommonFunc.GetMSGStream(msg))
                {
                    body = ms.ToArray();
                }
            }
            byte[] frame = MSGHeadInfo.Pack((ushort)cmd, (ushort)SendNetPackgeFrom.NetPanelLoginGame, errno, body, body != null ? body.Length : 0);
            lock (mSendLock)
            {
                mStream.Write(frame, 0, frame.Length);
            }
            Log.Line(Name, "-> " + Dispatcher.IdName(cmd) + " errno " + errno + ", " + (body != null ? body.Length : 0) + " body bytes");
        }
    }
}
