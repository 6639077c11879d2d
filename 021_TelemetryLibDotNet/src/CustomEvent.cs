using System;
using System.Collections.Generic;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// One event as sent to the collector in an EventRequestPayload; the lower-case names are the
    /// JSON keys.
    /// </summary>
    public class CustomEvent
    {
        public string name { get; set; }
        public string clientId { get; set; }
        public string sessionId { get; set; }
        public DateTime timestamp { get; set; }
        public IList<Parameter> parameters { get; set; }
    }

    /// <summary>
    /// Complex tracking contents handed to an IAnalytics client; this library reads none of them.
    /// </summary>
    public class TrackingContext
    {
    }
}
