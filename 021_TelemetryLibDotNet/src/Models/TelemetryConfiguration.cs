namespace TelemetryLib_DotNet.Models
{
    /// <summary>
    /// The telemetry config file (JSON); property names are the file's keys.
    /// </summary>
    public class TelemetryConfiguration
    {
        public string ClientID { get; set; }
        public string ClientIP { get; set; }
        public string TrackingID { get; set; }
        public string AppSecret { get; set; }
        public string Version { get; set; }
        public string ApplicationName { get; set; }
        public string Workspace { get; set; }
        public string WorkspaceBuildDirectory { get; set; }
        /// <summary>
        /// Base address of the telemetry collector that takes the auth and event posts.
        /// </summary>
        public string CollectorUrl { get; set; }
        public int EventBatchSize { get; set; }
        public string ScheduleCachedhedEventsTime { get; set; }
        public string[] SystemUsageParamExcludeList { get; set; } = new string[0];
    }

    /// <summary>
    /// The per-product-version subset kept, encrypted, in client.config.json.
    /// </summary>
    public class ClientConfiguration
    {
        public string TrackingID { get; set; }
        public string AppSecret { get; set; }
        public string Version { get; set; }
        public string ClientID { get; set; }
        public string ClientIP { get; set; }

        public static ClientConfiguration GetClientConfiguration(TelemetryConfiguration configuration)
        {
            return new ClientConfiguration()
            {
                TrackingID = configuration.TrackingID,
                AppSecret = configuration.AppSecret,
                Version = configuration.Version,
                ClientID = configuration.ClientID,
                ClientIP = configuration.ClientIP
            };
        }
    }
}
