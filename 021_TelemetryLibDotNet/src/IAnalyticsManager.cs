using System.Collections.Generic;
using TelemetryLib_DotNet.Models;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// The process-wide telemetry manager that AnalyticsFactory hands out.
    /// </summary>
    public interface IAnalyticsManager
    {
        TelemetryStatus GetStatus();

        /// <summary>
        /// Logs the licence details as a licence event, which the store keeps for later batches.
        /// </summary>
        void AddLicenseInfo(LicenseInfo licenseInfo);

        /// <summary>
        /// Logs an event of the machine's details (and of the process when processId is given),
        /// with additionalParameters added.
        /// </summary>
        void LogSystemDetails(string eventName, int? processId, string eventUserSessionId, Dictionary<string, object> additionalParameters);

        AnalyticsEvent CreateEvent(string eventName, Dictionary<string, object> parameters, string eventUserSessionId);

        /// <summary>
        /// Caches the event in the event store; EventJob sends it later.
        /// </summary>
        void LogEvent(AnalyticsEvent analyticsEvent);
    }
}
