using System;
using System.Collections.Generic;
using LiteDB;

namespace TelemetryLib_DotNet.Models
{
    /// <summary>
    /// An event as cached in the LiteDB event store.
    /// </summary>
    public class EventModel
    {
        public ObjectId Id { get; set; }
        public string Name { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
        public DateTime EventDate { get; set; }
        public string Version { get; set; }
        public string ClientID { get; set; }
        public string SessionID { get; set; }
        public bool IsLicenseData { get; set; }
        public bool Sent { get; set; }
        public bool PickedUp { get; set; }

        public EventModel()
        {
        }

        public EventModel(AnalyticsEvent analyticsEvent)
        {
            Name = analyticsEvent.Name;
            Parameters = new Dictionary<string, object>(analyticsEvent.Parameters ?? new Dictionary<string, object>());
            EventDate = analyticsEvent.EventDate;
            Version = analyticsEvent.Version;
            ClientID = analyticsEvent.ClientID;
            SessionID = analyticsEvent.SessionID;
            IsLicenseData = analyticsEvent.IsLicenseData;
        }
    }
}
