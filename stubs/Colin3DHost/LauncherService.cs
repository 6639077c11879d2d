// Stand-in for the Colin3D launcher, the host program that starts and stops Colin3D application
// instances. It is not that program: it serves IColin3DLauncher over NetTcpBinding, and an
// "instance" is a Colin3D stand-in endpoint net.tcp://127.0.0.1:<ServicePort>/Colin3D opened in
// this process.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Zenlelio.Colin3D.Launcher.Api;

namespace Colin3DHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LauncherService : IColin3DLauncher
    {
        private readonly Dictionary<int, Colin3DServiceHost> instances = new Dictionary<int, Colin3DServiceHost>();
        private int lastId;

        public static ServiceHost CreateHost(string address)
        {
            var host = new ServiceHost(new LauncherService());
            host.AddServiceEndpoint(typeof(IColin3DLauncher), new NetTcpBinding(), address);
            return host;
        }

        /// <summary>A default configuration whose ServicePort is a free loopback port.</summary>
        public InstanceConfiguration CreateInstanceConfiguration()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new InstanceConfiguration { ServicePort = port, TempInstance = true };
        }

        public Version GetVersion()
        {
            return Colin3DServiceHost.ToolsVersion;
        }

        public bool IsInstanceRunning(int instanceId)
        {
            lock (instances)
            {
                return instances.TryGetValue(instanceId, out var host) && host.State == CommunicationState.Opened;
            }
        }

        public int StartInstance(InstanceConfiguration configuration)
        {
            if (configuration == null || configuration.ServicePort <= 0)
            {
                throw Fault("The configuration has no service port");
            }
            var host = new Colin3DServiceHost($"net.tcp://127.0.0.1:{configuration.ServicePort}/Colin3D", Colin3DServiceHost.ToolsVersion);
            try
            {
                host.Open();
            }
            catch (Exception e)
            {
                host.Abort();
                throw Fault(e.Message);
            }
            lock (instances)
            {
                instances[++lastId] = host;
                return lastId;
            }
        }

        public void StopInstance(int instanceId)
        {
            Colin3DServiceHost host;
            lock (instances)
            {
                if (!instances.TryGetValue(instanceId, out host))
                {
                    throw Fault($"No instance {instanceId}");
                }
                instances.Remove(instanceId);
            }
            // Like ending the application: open sessions are cut off.
            host.Abort();
        }

        private static FaultException<LauncherFault> Fault(string message)
        {
            return new FaultException<LauncherFault>(new LauncherFault { Message = message, Time = DateTime.Now }, message);
        }
    }
}
