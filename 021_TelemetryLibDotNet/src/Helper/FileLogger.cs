using System;
using System.IO;
using System.Threading.Tasks;

namespace TelemetryLib_DotNet.Helper
{
    /// <summary>
    /// LogBase that appends to Telemetry.log in the client data directory's Log folder. It writes
    /// before returning, so callers that await it inside the event store's mutex stay on their
    /// thread.
    /// </summary>
    internal class FileLogger : LogBase
    {
        private static readonly object fileLock = new object();
        private readonly string logFile;

        public FileLogger(string logDirectory)
        {
            Directory.CreateDirectory(logDirectory);
            logFile = Path.Combine(logDirectory, "Telemetry.log");
        }

        public Task Information(string message)
        {
            return Write("INFO", message);
        }

        public Task Error(string message)
        {
            return Write("ERROR", message);
        }

        private Task Write(string level, string message)
        {
            lock (fileLock)
            {
                File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message + Environment.NewLine);
            }
            return Task.FromResult(true);
        }
    }
}
