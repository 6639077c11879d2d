using System;
using System.Net;
using System.Net.Sockets;
using Colin3DHost;

namespace Zenlelio.Colin3D.Api.Tools.Tests
{
    /// <summary>The Colin3D stand-in hosted in the test process on a free loopback port.</summary>
    public sealed class StandIn : IDisposable
    {
        public StandIn(Version version = null)
        {
            Address = $"net.tcp://127.0.0.1:{FreePort()}/Colin3D";
            Host = new Colin3DServiceHost(Address, version ?? Colin3DServiceHost.ToolsVersion);
            Host.Open();
        }

        public string Address { get; }

        public Colin3DServiceHost Host { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Host.Abort();
        }
    }
}
