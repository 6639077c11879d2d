using System;
using System.Collections.Generic;

namespace TelemetryLib_DotNet.Models
{
    /// <summary>
    /// An event built by IAnalyticsManager.CreateEvent. Parameters is the caller's dictionary, so
    /// values added to it before LogEvent are logged too.
    /// </summary>
    public class AnalyticsEvent
    {
        public string Name { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
        public DateTime EventDate { get; set; }
        public string Version { get; set; }
        public string ClientID { get; set; }
        public string SessionID { get; set; }
        public bool IsLicenseData { get; set; }
    }
}
