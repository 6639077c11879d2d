using System;
using System.Diagnostics;

namespace TelemetryLib_DotNet
{
    internal static class ProcessWrapper
    {
        public static bool IsProcessRunning(int processId)
        {
            try
            {
                using (Process process = Process.GetProcessById(processId))
                {
                    return !process.HasExited;
                }
            }
            catch (ArgumentException)
            {
                // No process has this ID any more.
                return false;
            }
        }
    }
}
