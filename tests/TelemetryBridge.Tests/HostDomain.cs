using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelemetryBridge;
using TelemetryLib;
using TelemetryLib_DotNet.Scheduler;

namespace TelemetryBridge.Tests
{
    /// <summary>
    /// The host's side of TelemetryManager, run in an AppDomain of its own: the telemetry library
    /// keeps its manager, config and event store in statics, once a process, so each domain is one
    /// start of the host program.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        private TelemetryManager telemetry;

        /// <summary>
        /// Each call starts a new TelemetryManager; they share the process's analytics manager.
        /// </summary>
        public bool Start(string configPath, string licenseName)
        {
            telemetry = new TelemetryManager();
            telemetry.LicenseType = "Node-locked";
            telemetry.LicenseName = licenseName;
            telemetry.LicenseLocation = "Local";
            telemetry.Language = "en-US";
            telemetry.StartManager("2.1.0", configPath);
            return telemetry.IsAnalyticsManagerStatusErrored();
        }

        public void Log(string eventName, string key, string value)
        {
            telemetry.CreateUserEvent(eventName);
            telemetry.AddParameter(key, value);
            telemetry.LogEvent();
        }

        /// <summary>
        /// What the scheduler's timer runs.
        /// </summary>
        public void SendBatch()
        {
            new EventJob().Execute().Wait();
        }

        public string PendingEvents()
        {
            return JsonConvert.SerializeObject(EventLiteDB.ReadAllEvents().Result);
        }

        public double AllEventCount()
        {
            return EventLiteDB.AllEventCount;
        }

        public string[] ReadBatch()
        {
            return EventLiteDB.ReadData().Result.Select(e => e.Name).ToArray();
        }

        /// <summary>
        /// Takes every pending event as one batch and deletes it as a sent batch.
        /// </summary>
        public void DeletePending(bool isNextLicenseInfoEvent, bool deleteWholeBatch)
        {
            EventLiteDB.DeleteEvents(EventLiteDB.ReadAllEvents().Result, isNextLicenseInfoEvent, deleteWholeBatch);
        }
    }

    /// <summary>
    /// A temp folder with a telemetry config whose collector is on a free loopback port, and the
    /// AppDomains started on it.
    /// </summary>
    public sealed class TelemetryRun : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "telemetry-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = FreePort();
        public string ConfigPath => Path.Combine(Folder, "TelemetryConfig.json");
        private AppDomain domain;

        public TelemetryRun(int batchSize = 50)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(ConfigPath, new JObject(
                new JProperty("TrackingID", "tracking-test"),
                new JProperty("AppSecret", "secret-test"),
                new JProperty("Version", "1.0"),
                new JProperty("ApplicationName", "Tests"),
                new JProperty("Workspace", Path.Combine(Folder, "workspace")),
                new JProperty("WorkspaceBuildDirectory", "production"),
                new JProperty("CollectorUrl", "http://127.0.0.1:" + Port + "/"),
                new JProperty("EventBatchSize", batchSize),
                new JProperty("ScheduleCachedhedEventsTime", "60"),
                new JProperty("SystemUsageParamExcludeList", new JArray())).ToString());
        }

        public void EditConfig(Action<JObject> edit)
        {
            JObject config = JObject.Parse(File.ReadAllText(ConfigPath));
            edit(config);
            File.WriteAllText(ConfigPath, config.ToString());
        }

        /// <summary>
        /// A new host start: the previous domain, if any, is unloaded first.
        /// </summary>
        public Host NewHost()
        {
            Unload();
            domain = AppDomain.CreateDomain("telemetry-host", null, AppDomain.CurrentDomain.SetupInformation);
            return (Host)domain.CreateInstanceAndUnwrap(typeof(Host).Assembly.FullName, typeof(Host).FullName);
        }

        private void Unload()
        {
            if (domain != null)
            {
                AppDomain.Unload(domain);
                domain = null;
            }
        }

        public void Dispose()
        {
            Unload();
            Directory.Delete(Folder, true);
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
