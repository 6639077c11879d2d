using System.Collections.Generic;

namespace TelemetryLib_DotNet.Models
{
    /// <summary>
    /// The product's licence details, logged as a licence event.
    /// </summary>
    public class LicenseInfo
    {
        public string LicenseType { get; set; }
        public string LicenseName { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
    }
}
