// Stand-in for Microsoft SQL Server: the program. Reads the command line, fills missing databases
// from --init scripts, listens on 127.0.0.1 and serves each TDS client on its own thread.
//   SqlServer --port N --data DIR [--login user:password] [--init db=script.sql]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            int port = -1;
            string data = null, user = null, password = null;
            List<KeyValuePair<string, string>> inits = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--port": port = int.Parse(value); i++; break;
                    case "--data": data = value; i++; break;
                    case "--login":
                    {
                        int colon = value.IndexOf(':');
                        if (colon < 0) return Usage("--login needs user:password");
                        user = value.Substring(0, colon);
                        password = value.Substring(colon + 1);
                        i++;
                        break;
                    }
                    case "--init":
                    {
                        int eq = value == null ? -1 : value.IndexOf('=');
                        if (eq <= 0) return Usage("--init needs db=script.sql");
                        inits.Add(new KeyValuePair<string, string>(value.Substring(0, eq), value.Substring(eq + 1)));
                        i++;
                        break;
                    }
                    default: return Usage("unknown argument " + args[i]);
                }
            }
            if (port <= 0 || data == null) return Usage("--port and --data are required");

            Directory.CreateDirectory(data);
            Engine engine = new Engine(data);
            foreach (KeyValuePair<string, string> init in inits)
            {
                if (File.Exists(Path.Combine(data, init.Key + ".db"))) continue;
                try { engine.RunScript(init.Key, File.ReadAllText(init.Value)); }
                catch (Exception e)
                {
                    Console.Error.WriteLine("--init " + init.Key + "=" + init.Value + ": " + e.Message);
                    return 1;
                }
            }

            // Binds only the loopback address, so clients on other machines cannot connect, unlike
            // SQL Server, which can listen on other network interfaces.
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.Out.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                Socket client = listener.AcceptSocket();
                client.NoDelay = true;
                TdsConnection connection = new TdsConnection(client, engine, user, password);
                Thread thread = new Thread(connection.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        static int Usage(string problem)
        {
            Console.Error.WriteLine(problem);
            Console.Error.WriteLine("usage: SqlServer --port N --data DIR [--login user:password] [--init db=script.sql]...");
            return 2;
        }
    }
}
