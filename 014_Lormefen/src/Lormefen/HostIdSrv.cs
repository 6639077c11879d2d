/*
 * Polls the licensing library for the machine's hardware host ids on a dedicated thread every five
 * minutes. It publishes the outcome as a message string that starts with a success or a failure
 * prefix. startSrv launches the thread, and stopSrv clears the loop flag and aborts it. Readers
 * use HostIdResponse or HostIdMessage. Writes to the message happen under a ReaderWriterLockSlim
 * that is static, so every instance shares it, and readers are expected to take Locker themselves.
 */
using DraroLia;
using System;
using System.Text;
using System.Threading;

namespace Lormefen
{
    public class HostIdSrv
    {
        private string hostIdMsg = null;
        private TraceSrv trace = null;

        /// <summary>
        /// Set by startSrv and null until then, which IsAlive reports as not alive.
        /// </summary>
        Thread HostIdReaderThread = null;

        /// <summary>
        /// Loop flag for SetHostIdStautus; it is cleared by stopSrv or when the sleep is
        /// interrupted.
        /// </summary>
        private bool continueHostRead = true;
        public HostIdSrv(TraceSrv _trace)
        {
            this.trace = _trace;
        }

        private static readonly ReaderWriterLockSlim locker = new ReaderWriterLockSlim();
        public ReaderWriterLockSlim Locker
        {
            get
            {
                return HostIdSrv.locker;
            }
        }

        // Return true if the "Host Id reader" is alive.
        public bool IsAlive
        {
            get
            {
                return (HostIdReaderThread != null && HostIdReaderThread.IsAlive);
            }
        }

        public void startSrv()
        {
            //-- Run a thread that reads the "Host Id" state every 5 minuts.
            HostIdReaderThread = new Thread(SetHostIdStautus);
            HostIdReaderThread.Priority = ThreadPriority.Highest;
            HostIdReaderThread.Start();
        }

        public void stopSrv()
        {
            continueHostRead = false;
            if (HostIdReaderThread != null && HostIdReaderThread.IsAlive)
            {
                HostIdReaderThread.Abort();
            }
        }

        public bool HostIdResponse
        {
            get
            {
                // True only after a poll has published a message that starts with the success
                // prefix; false before the first poll completes.
                return hostIdMsg != null && hostIdMsg.StartsWith(SelteviaMessage.SUCCESS_RESPONSE);
            }
        }

        public string HostIdMessage
        {
            get
            {
                return hostIdMsg;
            }
        }

        /// <summary>
        /// Each pass calls the library twice: first with a null buffer to learn the needed length,
        /// then with a buffer of that size to receive the ids. Failures stay silent until three
        /// happen in a row, or are published at once for error code 43. Until then the previously
        /// published message stays in place.
        /// </summary>
        public void SetHostIdStautus()
        {
            int errorcode = 0;
            int length = 0;
            StringBuilder hostIdBuff = null;
            int HostIdErrorCount = 0;
            trace.write2LogFile("Host id Service started !");
            while (continueHostRead)
            {
                try
                {
                    length = SelteviaLmInterface.SelteviaLmGetHardwareHostids("All", null, ref errorcode);
                    hostIdBuff = (length > 0) ? new StringBuilder(length) : null;
                    length = SelteviaLmInterface.SelteviaLmGetHardwareHostids("All", hostIdBuff, ref errorcode);
                    if (errorcode != 0 || length <= 0)
                    {
                        HostIdErrorCount++;
                        // Example: error 19 on three consecutive polls keeps the old message for
                        // the first two. The third publishes the failure prefix followed by "19",
                        // about ten minutes after the first failure. Any success resets the count
                        // to zero.
                        if (HostIdErrorCount >= 3 || errorcode == 43)
                        {
                            string errorstr = trace.ErrorCodeToLogString(errorcode);
                            string error = string.Format(LogFormat.LOGFMT_HB_PROBLEM, DateTime.Now, errorstr);
                            trace.trace2LogFile(error);
                            Locker.EnterWriteLock();
                            {
                                hostIdMsg = SelteviaMessage.FAILURE_RESPONSE + errorcode;
                            }
                            Locker.ExitWriteLock();
                        }
                    }
                    else
                    {
                        if (hostIdBuff != null)
                        {
                            HostIdErrorCount = 0;
                            Locker.EnterWriteLock();
                            {
                                hostIdMsg = SelteviaMessage.SUCCESS_RESPONSE + hostIdBuff.ToString();
                            }
                            Locker.ExitWriteLock();
                        }
                        else if (errorcode == 0)
                        {
                            // Reached when the first call reported no length but the second call
                            // succeeded, so success is published without any ids.
                            HostIdErrorCount = 0;
                            Locker.EnterWriteLock();
                            {
                                hostIdMsg = SelteviaMessage.SUCCESS_RESPONSE;
                            }
                            Locker.ExitWriteLock();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception publishes a bare failure prefix immediately, without counting
                    // toward the three-failure threshold.
                    Locker.EnterWriteLock();
                    {
                        hostIdMsg = SelteviaMessage.FAILURE_RESPONSE;
                    }
                    Locker.ExitWriteLock();
                    trace.write2LogFile("HostId Service Failed to Launch. Exp = " + ex.Message);
                }

                // An abort or interrupt that arrives during this sleep is caught here and clears
                // the loop flag.
                try
                {
                    Thread.Sleep(TimeSpan.FromMinutes(5));
                }
                catch (Exception)
                {
                    continueHostRead = false;
                }
            }
        }
    }
}
