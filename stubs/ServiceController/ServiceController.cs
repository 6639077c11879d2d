// Stand-in for Windows' service control manager, reached through System.ServiceProcess.ServiceController.
// Mono lacks that host (GetServices() throws NotImplementedException), so the monitor references this
// assembly instead when it is built off Windows. Only the members the monitor calls are here. The installed
// services and their states are kept in a tab-separated file, $SCM_SERVICES, else ~/.scm-services (one
// "name<TAB>status" a line); without that file one service is installed: "AlveNor", Stopped. Start and Stop
// change the state only: they start no program (start the licence server yourself).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        private ServiceController(string name)
        {
            DisplayName = name;
        }

        public string DisplayName { get; }

        public ServiceControllerStatus Status
        {
            get { return Load()[DisplayName]; }
        }

        public static ServiceController[] GetServices()
        {
            return Load().Keys.Select(name => new ServiceController(name)).ToArray();
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Cannot start service " + DisplayName + ": it is " + Status + ".");
            Save(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            if (Status != ServiceControllerStatus.Running)
                throw new InvalidOperationException("Cannot stop service " + DisplayName + ": it is " + Status + ".");
            Save(ServiceControllerStatus.Stopped);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                Threading.Thread.Sleep(250);
            }
        }

        private static string StateFile
        {
            get
            {
                return Environment.GetEnvironmentVariable("SCM_SERVICES")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".scm-services");
            }
        }

        private static Dictionary<string, ServiceControllerStatus> Load()
        {
            var services = new Dictionary<string, ServiceControllerStatus>();
            if (!File.Exists(StateFile))
                services["AlveNor"] = ServiceControllerStatus.Stopped;
            else
                foreach (var fields in File.ReadAllLines(StateFile).Select(line => line.Split('\t')).Where(f => f.Length == 2))
                    services[fields[0]] = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), fields[1]);
            return services;
        }

        private void Save(ServiceControllerStatus status)
        {
            var services = Load();
            services[DisplayName] = status;
            File.WriteAllLines(StateFile, services.Select(s => s.Key + "\t" + s.Value));
        }
    }
}
