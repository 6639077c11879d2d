/*
 * Plain data holder for tracking ID, app secret and version; VersionData reuses it unchanged.
 */
namespace TelemetryLib_DotNet
{
    public class AuthRequestPayload
    {
        public string TrackingID { get; set; }
        public string AppSecret { get; set; }
        public string Version { get; set; }
    }

    public class VersionData : AuthRequestPayload
    { }
}
