// Example: does the host program's part for TelemetryBridge. Usage: TelemetryBridgeExample.exe [config.json]
// (without a path, TelemetryConfig.json beside TelemetryLib_DotNet.dll is used).
using System;
using TelemetryBridge;

namespace TelemetryBridgeExample
{
    static class Program
    {
        static void Main(string[] args)
        {
            TelemetryManager telemetry = new TelemetryManager();
            telemetry.LicenseType = "Node-locked";
            telemetry.LicenseName = "Syrevex Design X Premium";
            telemetry.LicenseLocation = "Local";
            telemetry.Language = "en-US";
            telemetry.StartManager("1.0.0", args.Length > 0 ? args[0] : null);

            // Parameters belong to the event created last, so they are added after CreateUserEvent.
            telemetry.CreateUserEvent("Open Project");
            telemetry.AddParameter("File Type", "stl");
            telemetry.LogEvent();

            Console.WriteLine("Telemetry errored: " + telemetry.IsAnalyticsManagerStatusErrored());
            Console.WriteLine("Events are cached and sent every ScheduleCachedhedEventsTime minutes; press Enter to quit.");
            Console.ReadLine();
        }
    }
}
