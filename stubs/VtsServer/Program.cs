// Stands in for the version-control server: the program, its options and the per-connection command loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace VtsServer
{
    internal static class Program
    {
        internal static bool Verbose;
        /// <summary>The editions reported at logon: the standard one only.</summary>
        internal static byte[] ProductCodes = { 31 };

        private static int Main(string[] args)
        {
            int port = 49201;
            string data = null, user = "Administrator", password = "Administrator";
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                string Next() => (i + 1 < args.Length) ? args[++i] : throw new ArgumentException("missing value after " + a);
                switch (a)
                {
                    case "--port": port = int.Parse(Next()); break;
                    case "--data": data = Next(); break;
                    case "--user": user = Next(); break;
                    case "--password": password = Next(); break;
                    case "--verbose": Verbose = true; break;
                    default:
                        Console.Error.WriteLine("usage: VtsServer.exe --port N [--data DIR] [--user NAME] [--password PWD] [--verbose]");
                        return 2;
                }
            }
            var store = Store.Open(data, user, password);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("VtsServer listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.Out.Flush();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var t = new Thread(() => Serve(client, store)) { IsBackground = true };
                t.Start();
            }
        }

        private static void Serve(TcpClient client, Store store)
        {
            var session = new Session(store);
            try
            {
                using (client)
                {
                    client.NoDelay = true;
                    Stream s = new BufferedStream(client.GetStream());
                    while (true)
                    {
                        Request req = Framing.ReadRequest(s);
                        if (req == null) break;
                        Reply rep = Reply.For(req);
                        byte[] body;
                        int flags = 0;
                        try
                        {
                            lock (store)
                            {
                                session.Handle(req, rep);
                                if (store.DataDir != null) store.Save();
                            }
                            body = rep.Body;
                        }
                        catch (VtsError e)
                        {
                            Log("  -> error " + e.ClassName + " " + e.Code + ": " + e.Message);
                            body = e.Record();
                            flags = Framing.PktException;
                        }
                        catch (Exception e)
                        {
                            Log("  -> failure " + e);
                            body = new VtsError("CStServerException", 1, e.GetType().Name + ": " + e.Message).Record();
                            flags = Framing.PktException;
                        }
                        // A compressed request gets a compressed reply; an error goes plain.
                        bool zip = (req.Flags & Framing.CmdFlagCompacted) != 0 && flags == 0;
                        Framing.SendPackets(s, rep, zip ? Framing.Zip(body) : body, zip ? Framing.PktCompacted : flags);
                        if (session.Closed) break;
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is EndOfStreamException) && !(e is IOException)) Log("connection ended: " + e);
            }
            finally
            {
                session.End();
            }
        }

        internal static void Log(string s)
        {
            if (Verbose)
            {
                lock (typeof(Program)) Console.WriteLine(s);
            }
        }
    }
}
