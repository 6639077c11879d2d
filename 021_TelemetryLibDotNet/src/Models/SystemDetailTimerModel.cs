using System;
using System.Timers;

namespace TelemetryLib_DotNet.Models
{
    /// <summary>
    /// A system-detail timer and the time after which the scheduler drops it.
    /// </summary>
    public class SystemDetailTimerModel
    {
        public Timer ScheduleTimer { get; set; }
        public DateTime TimeToLive { get; set; }
    }
}
