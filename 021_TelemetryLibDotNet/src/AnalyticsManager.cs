using System;
using System.Collections.Generic;
using System.Diagnostics;
using TelemetryLib;
using TelemetryLib_DotNet.Core;
using TelemetryLib_DotNet.Helper;
using TelemetryLib_DotNet.Models;
using TelemetryLib_DotNet.Scheduler;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// Reads and checks the telemetry config, prepares the product's workspace and client ID,
    /// then caches events and sends them on a schedule. A failed start leaves the status Errored
    /// (Stopped) instead of throwing.
    /// </summary>
    public class AnalyticsManager : IAnalyticsManager
    {
        private TelemetryStatus status = TelemetryStatus.Initialised;
        private readonly string productVersion;
        private EventScheduler eventScheduler;

        /// <summary>
        /// internalUser is kept for the old signature; internal users are found by their domain.
        /// </summary>
        public AnalyticsManager(string clientID, bool internalUser, string configPath)
            : this(new ClientOptions() { ClientID = clientID, ConfigPath = configPath })
        {
        }

        public AnalyticsManager(AnalyticsManagerConfiguration configuration)
        {
            try
            {
                ClientStorageHelper.ReadConfig(configuration);
                productVersion = ClientStorageHelper.GetProductVersion(configuration.ProductVersion);
                Utilities.Logger = new FileLogger(ClientStorageHelper.GetLogLocation());

                if (string.IsNullOrEmpty(Utilities.Config.TrackingID) || string.IsNullOrEmpty(Utilities.Config.AppSecret)
                    || string.IsNullOrEmpty(Utilities.Config.CollectorUrl) || !ApplicationHelper.IsApplicationVersionValid(productVersion))
                {
                    throw new InvalidOperationException("The telemetry configuration is not valid: TrackingID, AppSecret, CollectorUrl and a product version are needed.");
                }

                string clientID = (configuration as ClientOptions)?.ClientID;
                if (string.IsNullOrEmpty(clientID) && string.IsNullOrEmpty(Utilities.Config.ClientID))
                {
                    clientID = NewClientID();
                }
                if (!string.IsNullOrEmpty(clientID))
                {
                    ClientStorageHelper.UpdateConfigWithClientID(new ClientOptions() { ClientID = CommonHelper.GetFormattedClientID(clientID) });
                }

                eventScheduler = new EventScheduler(new EventJob());
                eventScheduler.Start().Wait();
                status = TelemetryStatus.Started;
                Utilities.Logger.Information("Analytics manager started for version " + productVersion);
            }
            catch (Exception ex)
            {
                status = TelemetryStatus.Stopped;
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// The MD5 of the machine's PCI MAC address. Where the machine can't be queried (no WMI),
        /// a random ID is made; it is kept in the client config like the other.
        /// </summary>
        private static string NewClientID()
        {
            try
            {
                return CommonHelper.GetClientId();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
                return Guid.NewGuid().ToString("N");
            }
        }

        public TelemetryStatus GetStatus()
        {
            return status;
        }

        public void AddLicenseInfo(LicenseInfo licenseInfo)
        {
            if (licenseInfo == null)
            {
                return;
            }
            Dictionary<string, object> parameters = licenseInfo.Parameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(licenseInfo.Parameters);
            parameters["License Type"] = licenseInfo.LicenseType;
            parameters["License Name"] = licenseInfo.LicenseName;
            AnalyticsEvent licenseEvent = CreateEvent("License Info", parameters, null);
            licenseEvent.IsLicenseData = true;
            LogEvent(licenseEvent);
        }

        public void LogSystemDetails(string eventName, int? processId, string eventUserSessionId, Dictionary<string, object> additionalParameters)
        {
            Dictionary<string, object> parameters = additionalParameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(additionalParameters);
            parameters["Operating System"] = Environment.OSVersion.ToString();
            parameters["Processor Count"] = Environment.ProcessorCount;
            try
            {
                MemoryMetrics memory = new MemoryMetricsClient().GetMetrics();
                parameters["Total Physical Memory"] = memory.TotalPhysicalMemory;
                parameters["Used Memory"] = memory.UsedMemorySize;
                parameters["Free Physical Memory"] = memory.FreePhysicalMemory;
            }
            catch (Exception ex)
            {
                // wmic is missing (not Windows): the event goes without memory figures.
                LogHelper.LogError(ex);
            }

            MachineGPUData gpuData = MachineDataFactory.GetMachineGPUData();
            AddGPUParameters(parameters, "Integrated GPU", gpuData.IntegratedGPU);
            AddGPUParameters(parameters, "Dedicated GPU", gpuData.DedicatedGPU);

            if (processId.HasValue && ProcessWrapper.IsProcessRunning(processId.Value))
            {
                using (Process process = Process.GetProcessById(processId.Value))
                {
                    parameters["Process Memory"] = Math.Round(process.WorkingSet64 / 1048576.0, 0);
                }
            }

            CommonHelper.RemoveSystemUsageExcludedParams(ref parameters);
            LogEvent(CreateEvent(eventName, parameters, eventUserSessionId));
        }

        private static void AddGPUParameters(Dictionary<string, object> parameters, string prefix, VideoControl gpu)
        {
            if (gpu != null)
            {
                parameters[prefix + " Name"] = gpu.GraphicsName;
                parameters[prefix + " RAM"] = gpu.AdapterRAM;
                parameters[prefix + " Driver Version"] = gpu.DriverVersion;
            }
        }

        /// <summary>
        /// Keeps the caller's dictionary, so parameters added to it before LogEvent are logged.
        /// </summary>
        public AnalyticsEvent CreateEvent(string eventName, Dictionary<string, object> parameters, string eventUserSessionId)
        {
            return new AnalyticsEvent()
            {
                Name = eventName,
                Parameters = parameters ?? new Dictionary<string, object>(),
                EventDate = DateTime.UtcNow,
                Version = productVersion,
                ClientID = Utilities.Config?.ClientID,
                SessionID = eventUserSessionId
            };
        }

        /// <summary>
        /// Only a started manager logs; the default parameters are added where the event has no
        /// value of its own.
        /// </summary>
        public void LogEvent(AnalyticsEvent analyticsEvent)
        {
            if (analyticsEvent == null || status != TelemetryStatus.Started)
            {
                return;
            }
            try
            {
                foreach (KeyValuePair<string, object> parameter in Utilities.DefaultParameters)
                {
                    if (!analyticsEvent.Parameters.ContainsKey(parameter.Key))
                    {
                        analyticsEvent.Parameters.Add(parameter.Key, parameter.Value);
                    }
                }
                EventLiteDB.InsertEvent(analyticsEvent);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
    }
}
