/*
 * Wraps an analytics manager from the telemetry library so a host can record license details,
 * start the manager, build one named event at a time with string parameters, and log it. The
 * write-only properties must be set before StartManager, which copies them into the license info
 * it registers. AddParameter, CreateUserEvent and LogEvent do nothing unless the manager exists
 * and reports Started, so calls made before StartManager or after a failed start are ignored.
 * CreateUserEvent rebuilds the shared event parameter dictionary, and LogEvent sends the event
 * that CreateUserEvent last built.
 */
using System;
using System.Collections.Generic;
using TelemetryLib_DotNet;
using TelemetryLib_DotNet.Models;

namespace TelemetryBridge
{
    public class TelemetryManager
    {       
        string m_licenseType;
        string m_licenseName;
        string m_licenseLocation;
        string m_language;
        private IAnalyticsManager m_manager = null;
        /// <summary>
        /// Holds the most recently created event; LogEvent sends this one.
        /// </summary>
        private AnalyticsEvent m_event = null;
        private AnalyticsManagerConfiguration m_configuration = null;
        private LicenseInfo m_licenseInfo = null;
        private Dictionary<string, object> m_dlicParameters = null;
        /// <summary>
        /// Reused across events and rebuilt by CreateUserEvent, so parameters never carry over from
        /// one event to the next.
        /// </summary>
        private Dictionary<string, object> m_dEventParameters = null;
        private Dictionary<string, object> m_dSystemParameters = null;
        private string m_strEventName;

        // Constructor
        public TelemetryManager()
        {
            
        }

        public string LicenseType
        {
            set { m_licenseType = value; }
        }
        public string LicenseName
        {
            set { m_licenseName = value; }
        }

        public string LicenseLocation
        {
            set { m_licenseLocation = value; }
        }
        public string Language
        {
            set { m_language = value; }
        }

        /// <summary>
        /// Silently skips an empty key or value and never overwrites an existing key, so the first
        /// value wins; for example, adding "Application Version" again after StartManager seeded it
        /// is ignored.
        /// </summary>
        public void AddParameter(string pKey, string pValue)
        {
            if (m_manager != null && m_manager.GetStatus() == TelemetryStatus.Started)
            {
                if (m_dEventParameters == null)
                {
                    m_dEventParameters = new Dictionary<string, object>();
                }
                if (String.IsNullOrEmpty(pKey))
                    return;
                if (String.IsNullOrEmpty(pValue))
                    return;
                if (m_dEventParameters.ContainsKey(pKey))
                    return;
                m_dEventParameters.Add(pKey, pValue);
            }
        }
        /// <summary>
        /// Set the license and language properties before calling this, because their values are
        /// copied into the license info here.
        /// </summary>
        public void StartManager(string version, string configPath)
        {
            m_configuration = new AnalyticsManagerConfiguration() { ConfigPath = configPath, ProductVersion = version, ProductName= "Syrevex Design X"};
            m_manager = AnalyticsFactory.AnalyticsManager(m_configuration);
            // A manager that comes back Stopped is dropped to null, which
            // IsAnalyticsManagerStatusErrored then reports as an error.
            if(m_manager != null && m_manager.GetStatus() == TelemetryStatus.Stopped)
            {
                m_manager = null;
            }
            if (m_manager != null && m_manager.GetStatus() == TelemetryStatus.Started)
            {
                m_licenseInfo = new LicenseInfo();
                m_licenseInfo.LicenseType = m_licenseType;
                m_licenseInfo.LicenseName = m_licenseName;
                m_dlicParameters = new Dictionary<string, object>();
                // Location and language go into the license parameter map under LicenseKey names,
                // while type and name are set as license properties.
                m_dlicParameters.Add(LicenseKey.LOCATION, m_licenseLocation);
                m_dlicParameters.Add(LicenseKey.LANGUAGE, m_language);
                m_licenseInfo.Parameters = m_dlicParameters;
                m_manager.AddLicenseInfo(m_licenseInfo);
                if (m_dEventParameters == null)
                {
                    m_dEventParameters = new Dictionary<string, object>();
                }
                // Seeds the event parameters with the product version, which is also sent once as
                // a system detail.
                m_dEventParameters.Add("Application Version", version);     
                m_dSystemParameters = new Dictionary<string, object>();
                m_dSystemParameters.Add("Application Version", version);
                m_manager.LogSystemDetails("System Environments ", null, null, m_dSystemParameters);
            }
        }

        public void CreateUserEvent(string eventName)
        {
            if (m_manager != null && m_manager.GetStatus() == TelemetryStatus.Started) {
                m_strEventName = eventName.Trim();
                // A blank or whitespace-only name returns early and leaves the previous event in
                // place.
                if (String.IsNullOrEmpty(m_strEventName))
                    return;
                // Each new event starts from the version, license type and name, and license
                // parameters, dropping any parameters added for the previous event.
                if (m_dEventParameters != null)
                {
                    m_dEventParameters.Clear();
                    m_dEventParameters = new Dictionary<string, object>();
                    AddParameter("Application Version", m_configuration.ProductVersion);
                    if (m_licenseInfo != null)
                    {
                        AddParameter("License Type", m_licenseInfo.LicenseType);
                        AddParameter("License Name", m_licenseInfo.LicenseName);
                        if (m_licenseInfo.Parameters != null)
                        {
                            foreach (KeyValuePair<string, object> entry in m_licenseInfo.Parameters)
                            {
                                // Values are converted to strings; a null value, such as an unset
                                // language, becomes null and is skipped by AddParameter.
                                AddParameter(entry.Key, entry.Value?.ToString());
                            }
                        }
                    }
                }
                m_event = m_manager.CreateEvent(m_strEventName, m_dEventParameters, null);
            }
        }

        /// <summary>
        /// Call this after CreateUserEvent, since it logs whatever event was last built.
        /// </summary>
        public void LogEvent()
        {
            if(m_manager != null && m_manager.GetStatus() == TelemetryStatus.Started)
            {
                m_manager.LogEvent(m_event);
            }
        }

        /// <summary>
        /// Errored here means only that no usable manager is held: it is true before StartManager
        /// and when the factory gave null or a stopped manager.
        /// </summary>
        public bool IsAnalyticsManagerStatusErrored()
        {
            if (m_manager == null)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Names under which license parameters are stored; they also become event parameter names when
    /// CreateUserEvent copies the license parameters.
    /// </summary>
    static class LicenseKey
    {
        public const string TYPE = "License Type";
        public const string NAME = "License Name";
        public const string LOCATION = "License Location";
        public const string LANGUAGE = "Language";
    }

}
