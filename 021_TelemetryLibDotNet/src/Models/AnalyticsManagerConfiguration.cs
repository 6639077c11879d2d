namespace TelemetryLib_DotNet.Models
{
    /// <summary>
    /// What the host gives when it starts the analytics manager: the telemetry config file (null
    /// for the one beside this assembly) and the product whose workspace is used.
    /// </summary>
    public class AnalyticsManagerConfiguration
    {
        public string ConfigPath { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
    }

    /// <summary>
    /// A configuration that also names the client ID to keep.
    /// </summary>
    public class ClientOptions : AnalyticsManagerConfiguration
    {
        public string ClientID { get; set; }
    }
}
