/*
 * Stand-in for the game's lobby and game servers (not the real servers): one loopback port takes
 * the client's lobby connection, its game-server connection (the lobby login answer names this
 * same address and port) and plain HTTP GETs for the server list and the login notice.
 *
 * Settings (argument first, then environment, then default):
 *   --port N        SANGUO_SERVER_PORT    default 47600 (0: any free port, logged at start)
 *   --host A        SANGUO_SERVER_HOST    default 127.0.0.1 (listen address, and the game-server
 *                                         address given to the client)
 *   --state FILE    SANGUO_SERVER_STATE   default none (player state kept in memory only)
 *   --peak-stage S  SANGUO_PEAK_STAGE_SECONDS  default none (a peak arena season fills the week);
 *                                         S seconds a stage of the season (PeakHandlers)
 *   --war-step S    SANGUO_WAR_STEP_SECONDS  default none (a guild war city's step lasts a day);
 *                                         S seconds a step of the guild war's cities (LeagueHandlers)
 *   --print-serverlist                    print the server list text for these settings and exit
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServerStandIn
{
    public class ServerSettings
    {
        public const int DefaultPort = 47600;

        public int Port = DefaultPort;
        public string Host = "127.0.0.1";
        public string StateFile;
        public bool PrintServerList;
        public int PeakStageSeconds;
        public int WarStepSeconds;

        public static ServerSettings FromArgs(string[] args)
        {
            ServerSettings s = new ServerSettings();
            string env = Environment.GetEnvironmentVariable("SANGUO_SERVER_PORT");
            if (!string.IsNullOrEmpty(env))
            {
                s.Port = int.Parse(env);
            }
            env = Environment.GetEnvironmentVariable("SANGUO_SERVER_HOST");
            if (!string.IsNullOrEmpty(env))
            {
                s.Host = env;
            }
            env = Environment.GetEnvironmentVariable("SANGUO_SERVER_STATE");
            if (!string.IsNullOrEmpty(env))
            {
                s.StateFile = env;
            }
            env = Environment.GetEnvironmentVariable("SANGUO_PEAK_STAGE_SECONDS");
            if (!string.IsNullOrEmpty(env))
            {
                s.PeakStageSeconds = int.Parse(env);
            }
            env = Environment.GetEnvironmentVariable("SANGUO_WAR_STEP_SECONDS");
            if (!string.IsNullOrEmpty(env))
            {
                s.WarStepSeconds = int.Parse(env);
            }
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port":
                        s.Port = int.Parse(args[++i]);
                        break;
                    case "--host":
                        s.Host = args[++i];
                        break;
                    case "--state":
                        s.StateFile = args[++i];
                        break;
                    case "--peak-stage":
                        s.PeakStageSeconds = int.Parse(args[++i]);
                        break;
                    case "--war-step":
                        s.WarStepSeconds = int.Parse(args[++i]);
                        break;
                    case "--print-serverlist":
                        s.PrintServerList = true;
                        break;
                    default:
                        throw new ArgumentException("unknown argument " + args[i]);
                }
            }
            return s;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            ServerSettings settings;
            try
            {
                settings = ServerSettings.FromArgs(args);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("usage: GameServer [--port N] [--host A] [--state FILE] [--peak-stage S] [--war-step S] [--print-serverlist]");
                return 2;
            }

            if (settings.PrintServerList)
            {
                Console.Write(HttpPages.ServerList(settings));
                return 0;
            }

            GameServer server = new GameServer(settings, new PlayerStore(settings.StateFile));
            server.Run();
            return 0;
        }
    }

    /// <summary>
    /// Accepts connections and runs each on its own thread.
    /// </summary>
    public class GameServer
    {
        readonly ServerSettings mSettings;
        readonly Dispatcher mDispatcher;
        TcpListener mListener;
        int mNextConnection;

        public GameServer(ServerSettings settings, PlayerStore store)
        {
            mSettings = settings;
            mDispatcher = new Dispatcher(settings, store);
        }

        public int Port
        {
            get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            mListener = new TcpListener(IPAddress.Parse(mSettings.Host), mSettings.Port);
            mListener.Start();
            // Port 0 takes a free port; the lobby answer and the server list then name that one.
            mSettings.Port = Port;
            Log.Line("server", "listening on " + mSettings.Host + ":" + Port + " (lobby, game server, http)");
        }

        public void Run()
        {
            Start();
            Serve();
        }

        /// <summary>
        /// Accepts until Stop.
        /// </summary>
        public void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = mListener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                int id = Interlocked.Increment(ref mNextConnection);
                Connection conn = new Connection(id, client, mDispatcher, mSettings);
                Thread thread = new Thread(conn.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void Stop()
        {
            mListener.Stop();
        }
    }

    public static class Log
    {
        static readonly object sLock = new object();

        public static void Line(string who, string text)
        {
            lock (sLock)
            {
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + who + "] " + text);
            }
        }
    }
}
