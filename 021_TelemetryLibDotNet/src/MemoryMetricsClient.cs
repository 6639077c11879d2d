/*
 * Reads Windows memory figures by running wmic, reading its standard output to the end, and
 * parsing the key=value lines into a MemoryMetrics in megabytes. GetMetrics only delegates to the
 * Windows path.
 */
using System;
using System.Diagnostics;

namespace TelemetryLib_DotNet
{
    public class MemoryMetricsClient
    {
        public MemoryMetrics GetMetrics()
        {
            return GetWindowsMetrics();
        }

        // windows
        private MemoryMetrics GetWindowsMetrics()
        {
            var output = "";
            var info = new ProcessStartInfo
            {
                FileName = "wmic",
                Arguments = "OS get FreePhysicalMemory,TotalVisibleMemorySize /Value",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            using (var process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
            }

            // Expects FreePhysicalMemory on the first line and TotalVisibleMemorySize on the
            // second; each line is split at '=' and the value is taken from index 1.
            var lines = output.Trim().Split("\n".ToCharArray());
            var freeMemoryParts = lines[0].Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var totalMemoryParts = lines[1].Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            var metrics = new MemoryMetrics();
            // WMI reports these sizes in kilobytes, so dividing by 1024 and rounding gives MB,
            // e.g. 16777216 KB becomes 16384.
            metrics.TotalPhysicalMemory = Math.Round(double.Parse(totalMemoryParts[1]) / 1024, 0);
            metrics.FreePhysicalMemory = Math.Round(double.Parse(freeMemoryParts[1]) / 1024, 0);
            metrics.UsedMemorySize = metrics.TotalPhysicalMemory - metrics.FreePhysicalMemory;

            return metrics;
        }
    }
}
