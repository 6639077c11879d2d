using System;
using System.IO;

namespace GMERApp
{
    /// <summary>
    /// Appends time-stamped lines to GMERApp.log beside the program.
    /// </summary>
    class LogWriter
    {
        private readonly string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GMERApp.log");

        public void Log(string contents)
        {
            File.AppendAllText(logPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + contents + Environment.NewLine);
        }
    }
}
