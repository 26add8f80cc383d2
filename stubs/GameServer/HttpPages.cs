/*
 * Stand-in for the game's servers: the plain HTTP answers on the same port. /serverlist.xml gives
 * the server list (one server: this stand-in), /notice.txt a login notice, /payorder the pay
 * server's order for a pay item (the recharge panel posts its form: account, serverid, itemid,
 * channel): a new order id and the item's amount in JSON, ret 0, or ret 1 for an item the pay
 * server does not sell. The order is then paid through billing, which answers unpaid here, so no
 * order is ever paid. Anything else is 404.
 * The list is a root element with one "row" per server, its values in attributes named like the
 * fields of DBServerData, as the client's Config.xml holds its values.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security;
using System.Text;

namespace GameServerStandIn
{
    public static class HttpPages
    {
        public const string ServerListPath = "/serverlist.xml";
        public const string NoticePath = "/notice.txt";
        public const string PayOrderPath = "/payorder";

        /// <summary>The pay items the pay server sells, by id, with their amount (the shipped Pay rows' payCount).</summary>
        public static readonly System.Collections.Generic.Dictionary<string, string> PayAmounts = new System.Collections.Generic.Dictionary<string, string> { { "1", "6" } };
        static int sLastOrder;

        public static string ServerList(ServerSettings settings)
        {
            return "<root>\n"
                + "  <row SortID=\"1\" ServerID=\"1\" ServerName=\"Local\" IP=\"" + SecurityElement.Escape(settings.Host)
                + "\" Port=\"" + settings.Port + "\" ServerStatus=\"1\" statusDes=\"\" ServerType=\"1\" HostAddresses=\""
                + SecurityElement.Escape(settings.Host) + "\" ExistRole=\"false\" OpenDayCharge=\"false\" />\n"
                + "</root>\n";
        }

        public static string Notice()
        {
            return "Local server stand-in.";
        }

        /// <summary>The order for the pay item the form names, as the pay server answers it.</summary>
        public static string PayOrder(string form)
        {
            string item = null;
            foreach (string pair in form.Split('&'))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2 && kv[0] == "itemid")
                {
                    item = Uri.UnescapeDataString(kv[1]);
                }
            }
            string amount;
            if (item == null || !PayAmounts.TryGetValue(item, out amount))
            {
                return "{\"ret\":1}";
            }
            int order = System.Threading.Interlocked.Increment(ref sLastOrder);
            return "{\"ret\":0,\"orderid\":\"" + PlayerStore.Now() + "-" + order + "\",\"amount\":\"" + amount + "\"}";
        }

        /// <summary>The request's body, as long as its Content-Length says.</summary>
        static byte[] ReadBody(NetworkStream stream, string head)
        {
            int length = 0;
            foreach (string line in head.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                {
                    int.TryParse(line.Substring(15).Trim(), out length);
                }
            }
            byte[] body = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0)
                {
                    break;
                }
                read += n;
            }
            return body;
        }

        /// <summary>
        /// Reads the rest of the request head (first holds its first bytes), answers and returns;
        /// the caller closes the connection.
        /// </summary>
        public static void Serve(NetworkStream stream, byte[] first, ServerSettings settings, string who)
        {
            StringBuilder head = new StringBuilder(Encoding.ASCII.GetString(first));
            int b;
            while (!head.ToString().EndsWith("\r\n\r\n") && head.Length < 16384 && (b = stream.ReadByte()) >= 0)
            {
                head.Append((char)b);
            }
            string requestLine = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None)[0];
            string[] parts = requestLine.Split(' ');
            string path = parts.Length > 1 ? parts[1] : "/";
            int query = path.IndexOf('?');
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }

            int status = 200;
            string body;
            string type = "text/plain; charset=utf-8";
            if (path == ServerListPath)
            {
                body = ServerList(settings);
                type = "text/xml; charset=utf-8";
            }
            else if (path == NoticePath)
            {
                body = Notice();
            }
            else if (path == PayOrderPath)
            {
                body = PayOrder(Encoding.UTF8.GetString(ReadBody(stream, head.ToString())));
                type = "application/json; charset=utf-8";
            }
            else
            {
                status = 404;
                body = "not found";
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            string responseHead = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n"
                + "Content-Type: " + type + "\r\n"
                + "Content-Length: " + bytes.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(responseHead);
            stream.Write(headBytes, 0, headBytes.Length);
            if (!requestLine.StartsWith("HEAD"))
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            stream.Flush();
            Log.Line(who, "http " + requestLine + " -> " + status + ", " + bytes.Length + " bytes");
        }
    }
}
