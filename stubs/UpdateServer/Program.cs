// Stand-in for the update server and the HTTP proxy in front of it: UpdateApp asks for its version
// file (dostakt.fdu) through the proxy kept on its Proxy tab. Listens on 127.0.0.1 and answers each
// GET, whose request line holds the absolute URL as sent to a proxy, with the file of the data
// folder named like the URL's last path segment, bytes as stored (code page 1250), or 404.
//   UpdateServer --port N --data DIR
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = -1;
            string data = null;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--port": port = int.Parse(value); i++; break;
                    case "--data": data = value; i++; break;
                    default: return Usage("unknown argument " + args[i]);
                }
            }
            if (port <= 0 || data == null) return Usage("--port and --data are required");

            Directory.CreateDirectory(data);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.Out.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Serve(client, data));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Reads one request (its line and headers) and answers it; the connection is then closed.
        /// </summary>
        static void Serve(TcpClient client, string data)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    if (requestLine == null) return;
                    string header;
                    while (!string.IsNullOrEmpty(header = reader.ReadLine())) { }

                    string[] parts = requestLine.Split(' ');
                    string status = "404 Not Found";
                    byte[] body = new byte[0];
                    if (parts.Length >= 2 && parts[0] == "GET")
                    {
                        string path = Uri.TryCreate(parts[1], UriKind.Absolute, out Uri uri) ? uri.AbsolutePath : parts[1];
                        string name = path.Substring(path.LastIndexOf('/') + 1);
                        string file = Path.Combine(data, name);
                        if (name.Length > 0 && File.Exists(file))
                        {
                            status = "200 OK";
                            body = File.ReadAllBytes(file);
                        }
                    }
                    else
                        status = "405 Method Not Allowed";
                    Console.Out.WriteLine(requestLine + " -> " + status);
                    Console.Out.Flush();

                    string head = "HTTP/1.1 " + status + "\r\n"
                        + "Content-Type: text/plain; charset=windows-1250\r\n"
                        + "Content-Length: " + body.Length + "\r\n"
                        + "Connection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(body, 0, body.Length);
                    stream.Flush();
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        static int Usage(string problem)
        {
            Console.Error.WriteLine(problem);
            Console.Error.WriteLine("usage: UpdateServer --port N --data DIR");
            return 2;
        }
    }
}
