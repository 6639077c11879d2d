/*
 * Runs a job on a repeating timer. Start reads the interval in minutes from config and starts a
 * timer whose ticks call the job's Execute, and Stop halts and disposes that timer. EventJob is
 * one such job: it sends the event batch.
 */
using System;
using System.Threading.Tasks;

using System.Timers;

namespace TelemetryLib_DotNet.Scheduler
{
    public class EventScheduler
    {
        /// <summary>
        /// Static, so all EventScheduler instances share one timer, and Stop acts on the one most
        /// recently started.
        /// </summary>
        static Timer timer;
        dynamic job;

        public EventScheduler(dynamic job)
        {
            this.job = job;
        }
        public async Task Start()
        {
            await Utilities.Logger.Information("Started Job Scheduling !!!");

            var timeInterval = 1;
            // A missing, non-numeric, zero or negative setting falls back to one minute.
            if (!int.TryParse(Utilities.Config.ScheduleCachedhedEventsTime, out timeInterval) || timeInterval <= 0)
            {
                timeInterval = 1;
            }

            await Task.Run(() =>
            {
                // Converts minutes to milliseconds, so a setting of 5 gives 300000 ms.
                timer = new Timer(timeInterval * 1000 * 60);
                timer.Elapsed += OnTimerEvent;
                timer.AutoReset = true;
                timer.Enabled = true;
            });
        }

        private void OnTimerEvent(Object source, ElapsedEventArgs e)
        {
            Console.WriteLine("The Elapsed event was raised at {0:HH:mm:ss.fff}", e.SignalTime);
            job.Execute();
        }

        public async Task Stop()
        {
            try
            {
                timer.Stop();
                timer.Dispose();
                await Utilities.Logger.Information("Stopped job scheduling !!!");
            }
            catch (Exception e)
            {
                await Utilities.Logger.Error("Error stopping scheduler. Error = " + e.ToString());
            }
        }
    }

    public class EventJob
    {
        public async Task Execute()
        {
            await Utilities.Logger.Information("Executing job !!!");
            await Utilities.SendEventBatch();
        }
    }
}
