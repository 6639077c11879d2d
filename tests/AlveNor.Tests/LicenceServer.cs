using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using DraroLia;
using Lormefen;
using Microsoft.Win32;
using Org.BouncyCastle.Crypto.Parameters;
using Xunit;

namespace AlveNor.Tests
{
    /// <summary>
    /// The licence server as AlveNor.OnStart joins it (TraceSrv, XmlBridge, TcpServer), started behind the
    /// licence check that the stand-in refuses. Its settings sit in a registry key of its own; its ports are
    /// free loopback ports.
    /// </summary>
    internal sealed class LicenceServer : IDisposable
    {
        public readonly int Port = FreePort();
        public readonly int MonitorPort = FreePort();
        public readonly TraceSrv Trace;
        public readonly XmlBridge Xml;
        private readonly TcpServer server;
        private readonly string key = @"SOFTWARE\AlveNor.Tests-" + Guid.NewGuid().ToString("N");

        public static string BorrowedXml => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "borrowed.xml");

        /// <param name="settings">registry value name, value, name, value, ...</param>
        public LicenceServer(XmlBridge xml = null, params string[] settings)
        {
            ModifyRegistry.BaseRegistryKey = Registry.CurrentUser;
            ModifyRegistry.SubKey = key;
            ModifyRegistry.Write("AlveNorPort", Port.ToString());
            ModifyRegistry.Write("SelteviaLmMonitorPort", MonitorPort.ToString());
            for (int i = 0; i + 1 < settings.Length; i += 2)
                ModifyRegistry.Write(settings[i], settings[i + 1]);

            Trace = new TraceSrv("1", null);
            Trace.startSrv(false);
            Xml = xml ?? new XmlBridge(true);
            server = new TcpServer(Trace, Xml);
            server.StartListening();
        }

        public ServiceObj Service => Trace.ServiceObject;

        public LicenceClient Connect(string user, int appId = 7)
        {
            var client = new LicenceClient(Port);
            Assert.StartsWith("OK.", client.Send(string.Format("<CONNECT><{0};{1}><PROD><10>", user, appId)));
            return client;
        }

        /// <summary>Connects to the monitor channel, waiting until it listens.</summary>
        public TcpClient ConnectMonitor()
        {
            var monitor = new TcpClient();
            Assert.True(Until(() =>
            {
                try { monitor.Connect(IPAddress.Loopback, MonitorPort); return true; }
                catch (SocketException) { return false; }
            }));
            return monitor;
        }

        public int Held(string user, string module)
        {
            User u = Service.getUserByName(user);
            return u == null ? 0 : u.GetModuleCount(module, "PROD", string.Empty);
        }

        /// <summary>
        /// The licence rows that the licence manager lists once a licence is granted (the stand-in lists none).
        /// </summary>
        public void SetLicenceRows(params LicItemInfo[] rows)
        {
            typeof(ServiceObj).GetField("m_licItemList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Service, new List<LicItemInfo>(rows));
        }

        public void Dispose()
        {
            // On Mono 6.8 (arm64) a thread ended by Thread.Abort can crash the process as it exits, and
            // StopListening aborts the threads that are still running: end them first the way their loops
            // end, so that StopListening only closes the clients.
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            Func<object, string, object> field = (owner, name) => owner.GetType().GetField(name, flags).GetValue(owner);
            Action<object, string> clear = (owner, name) => owner.GetType().GetField(name, flags).SetValue(owner, false);
            object hostIds = field(server, "hostIdSrv");
            clear(server, "ContinueListen");
            clear(server, "ContinueReclaim");
            clear(hostIds, "continueHostRead");
            ((TcpListener)field(server, "listener"))?.Stop();
            ((Thread)field(server, "ThreadReclaim")).Interrupt();
            ((Thread)field(hostIds, "HostIdReaderThread")).Interrupt();
            foreach (var thread in new[] { field(server, "listenerThread"), field(server, "ThreadReclaim"), field(hostIds, "HostIdReaderThread") })
                ((Thread)thread).Join();
            server.StopListening();
            Trace.stopSrv();
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            File.Delete(BorrowedXml);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static bool Until(Func<bool> condition)
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                if (condition())
                    return true;
            return false;
        }
    }

    /// <summary>
    /// A licence client: "…REQUEST:&lt;TYPE&gt;&lt;p0&gt;…" Blowfish-encrypted, with or without the VER header.
    /// </summary>
    internal sealed class LicenceClient : IDisposable
    {
        // The placeholder keys as they stand in SelteviaMessage.BuildMsg and ClientHandler.EncryptResponse.
        private const string RequestKey = "BLOWFISH_KEY_PLACEHOLDER";
        private const string ReplyKey = "YOUR_BLOWFISH_KEY";

        public readonly TcpClient Tcp = new TcpClient();

        public LicenceClient(int port)
        {
            Assert.True(LicenceServer.Until(() =>
            {
                try { Tcp.Connect(IPAddress.Loopback, port); return true; }
                catch (SocketException) { return false; }
            }));
            Tcp.ReceiveTimeout = 10000;
        }

        public string Point => Tcp.Client.LocalEndPoint.ToString();

        public string Send(string request, bool withHeader = false)
        {
            Write(request, withHeader);
            return Read(withHeader);
        }

        public void Write(string request, bool withHeader = false)
        {
            string text = "LICENCE_REQUEST:" + request;
            byte[] body = Blowfish(true, RequestKey, Encoding.ASCII.GetBytes(text.PadRight((text.Length + 7) / 8 * 8)));
            if (withHeader)
                WriteRaw(Encoding.ASCII.GetBytes(string.Format("VER001{0:D10}00", body.Length)));
            WriteRaw(body);
        }

        public void WriteRaw(byte[] bytes)
        {
            Tcp.GetStream().Write(bytes, 0, bytes.Length);
        }

        public string Read(bool withHeader = false)
        {
            NetworkStream stream = Tcp.GetStream();
            var data = new MemoryStream();
            var buffer = new byte[4096];
            int length = -1;
            if (withHeader)
            {
                string header = Encoding.ASCII.GetString(ReadExactly(stream, 18));
                Assert.StartsWith("VER001", header);
                length = int.Parse(header.Substring(6, 10));
                data.Write(ReadExactly(stream, length), 0, length);
            }
            else
            {
                do
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0)
                        throw new IOException("connection closed");
                    data.Write(buffer, 0, n);
                } while (data.Length % 8 != 0 || Tcp.Client.Poll(100000, SelectMode.SelectRead) && Tcp.Available > 0);
            }
            return Encoding.ASCII.GetString(Blowfish(false, ReplyKey, data.ToArray())).TrimEnd();
        }

        /// <summary>
        /// True when the server has closed the connection (nothing more arrives).
        /// </summary>
        public bool Closed()
        {
            try { return Tcp.GetStream().Read(new byte[1], 0, 1) <= 0; }
            catch (IOException) { return true; }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var bytes = new byte[count];
            for (int done = 0, n; done < count; done += n)
                if ((n = stream.Read(bytes, done, count - done)) <= 0)
                    throw new IOException("connection closed");
            return bytes;
        }

        private static byte[] Blowfish(bool encrypt, string key, byte[] input)
        {
            var engine = new Org.BouncyCastle.Crypto.Engines.BlowfishEngine();
            engine.Init(encrypt, new KeyParameter(Encoding.ASCII.GetBytes(key)));
            var output = new byte[input.Length];
            for (int i = 0; i < input.Length; i += 8)
                engine.ProcessBlock(input, i, output, i);
            return output;
        }

        public void Dispose()
        {
            Tcp.Close();
        }
    }
}
