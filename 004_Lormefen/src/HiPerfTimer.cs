using System;

namespace Lormefen
{
    /// <summary>
    /// Tick source of the messages: milliseconds since the system started.
    /// </summary>
    internal static class HiPerfTimer
    {
        public static int GetTickCount()
        {
            return Environment.TickCount;
        }
    }
}
