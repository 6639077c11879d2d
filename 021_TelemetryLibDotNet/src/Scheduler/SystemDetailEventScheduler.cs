/*
 * Tracks system-detail timers in a process-wide singleton and builds those timers.
 * GetSystemDetailEventTimer creates a timer that calls the manager's LogSystemDetails on each tick
 * until its duration ends or the watched process exits. The timer then stops itself and prunes
 * expired entries. Callers can register timers with AddTimer under a new Guid and stop them early
 * with StopTimer, and entries are also dropped once their TimeToLive has passed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Timers;

using TelemetryLib_DotNet.Models;

namespace TelemetryLib_DotNet.Scheduler
{
    public class SystemDetailEventScheduler
    {
        /// <summary>
        /// Created lazily by GetInstance on its first call and reused afterwards.
        /// </summary>
        private static SystemDetailEventScheduler Instance;

        private ConcurrentDictionary<Guid, SystemDetailTimerModel> Timers { get; set; }

        private SystemDetailEventScheduler()
        {
            Timers = new ConcurrentDictionary<Guid, SystemDetailTimerModel>();
        }

        public static SystemDetailEventScheduler GetInstance()
        {
            if (Instance == null)
            {
                Instance = new SystemDetailEventScheduler();
            }
            return Instance;
        }

        /// <summary>
        /// A fresh Guid is generated on each call, so adding the same model twice yields two
        /// entries; the Guid is returned even if the add failed.
        /// </summary>
        public Guid AddTimer(SystemDetailTimerModel model)
        {
            Guid guid = Guid.NewGuid();
            try
            {
                Timers.TryAdd(guid, model);
            }
            catch (Exception e)
            {
                Utilities.Logger.Error("Error Adding timer in SystemDetailsEventScheduler. Error = " + e.ToString());
            }

            return guid;
        }

        /// <summary>
        /// Returns true only when the Guid is non-null and present and its timer stops and disposes
        /// without error; the entry is then removed.
        /// </summary>
        public bool StopTimer(Guid? guid)
        {
            SystemDetailTimerModel model;
            bool status = false;
            if (guid.HasValue && Timers.TryGetValue(guid ?? Guid.Empty, out model))
            {
                try
                {
                    model.ScheduleTimer.Stop();
                    model.ScheduleTimer.Dispose();
                    status = true;
                    RemoveTimer(guid ?? Guid.Empty);
                }
                catch (Exception e)
                {
                    Utilities.Logger.Error("Error disposing timer in SystemDetailsEventScheduler. Error = " + e.ToString());
                }
            }
            return status;
        }

        public void RemoveTimer(Guid guid)
        {
            if (Timers.ContainsKey(guid))
            {
                try
                {
                    SystemDetailTimerModel model;
                    Timers.TryRemove(guid, out model);
                }
                catch (Exception e)
                {
                    Utilities.Logger.Error("Error Removing from the list. Error = " + e.ToString());
                }
            }
        }

        /// <summary>
        /// Cron job to go through the list of timers and clear up the list
        /// </summary>
        public void CheckAndRemoveStoppedTimersFromList()
        {
            // ConcurrentDictionary allows removal while enumerating, so expired entries can be
            // dropped inside this loop; only the entry is removed, and the timer itself is not
            // stopped here.
            foreach(KeyValuePair<Guid, SystemDetailTimerModel> entry in Timers)
            {
                DateTime now = DateTime.UtcNow;
                DateTime timeToLive = entry.Value.TimeToLive;
                Guid guid = entry.Key;

                if(now > timeToLive)
                {
                    RemoveTimer(guid);
                }
            }
        }

        public static Timer GetSystemDetailEventTimer(IAnalyticsManager manager, string eventName, int intervalInSeconds, int duration, int? processId = null, string eventUserSessionId = null, Dictionary<string, Object> additionalParameters = null)
        {
            // Expiry is captured once at creation, e.g. a duration of 60 gives an expiry 60
            // seconds from now.
            DateTime timeToLive = (DateTime.UtcNow).AddSeconds(duration);
            var processTimer = new Timer()
            {
                Interval = intervalInSeconds * 1000
            };

            //true only for the start (if all goes well)
            processTimer.Enabled = true;

            processTimer.Elapsed += new ElapsedEventHandler((object source, ElapsedEventArgs args) =>
            {
                DateTime now = DateTime.UtcNow;
                int pId = processId ?? 0;
                // A null or zero process id means only the time limit ends the timer; otherwise
                // the timer also ends once that process stops running.
                bool hasProcessId = pId != 0;
                bool isStillRunning = hasProcessId && ProcessWrapper.IsProcessRunning(pId);

                if (now > timeToLive || (hasProcessId && (isStillRunning == false)))
                {
                    try
                    {
                        processTimer.Stop();
                        processTimer.Dispose();
                        // After stopping itself, the tick prunes expired entries from the
                        // singleton's list.
                        GetInstance().CheckAndRemoveStoppedTimersFromList();
                    }
                    catch(Exception e)
                    {
                        Utilities.Logger.Error("Error disposing timer. Error = " + e.ToString());
                    }
                }
                else
                {
                    manager.LogSystemDetails(eventName, processId, eventUserSessionId, additionalParameters);
                }
            });
            return processTimer;
        }

    }
}
