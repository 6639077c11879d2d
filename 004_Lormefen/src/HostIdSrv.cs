/*
 * Polls the licensing library for the machine's hardware host ids on a dedicated thread and keeps
 * the latest result as a status string. startSrv launches the loop, which queries every five
 * minutes and rewrites hostIdMsg under a static write lock. HostIdResponse and HostIdMessage read
 * that string. stopSrv clears the loop flag and aborts the thread, so a loop that is sleeping ends
 * at once.
 */
using System;
using System.Text;
using System.Threading;
using DraroLia;
using System.Runtime.Remoting.Channels;

namespace Lormefen
{
    public class HostIdSrv
    {
        private string hostIdMsg;
        /// <summary>
        /// Static, so every instance shares one lock around writes to hostIdMsg; Locker exposes it.
        /// </summary>
        private static readonly ReaderWriterLockSlim locker = new ReaderWriterLockSlim();
        TraceSrv trace;
        Thread HostIdReaderThread;
        /// <summary>
        /// Cleared by stopSrv, or when the sleep between polls throws, which ends the loop after
        /// its current pass.
        /// </summary>
        bool continueHostRead = true;
		
        public HostIdSrv(TraceSrv _trace)
        {
            this.trace = _trace;
        }

        public ReaderWriterLockSlim Locker
        {
            get { return locker; }
        }

        public bool IsAlive
        {
            get { return HostIdReaderThread != null && HostIdReaderThread.IsAlive; }
        }
        public void startSrv()
        {
            this.HostIdReaderThread = new Thread(SetHostIdStautus);
            this.HostIdReaderThread.Priority = ThreadPriority.Highest;
            this.HostIdReaderThread.Start();
        }

        public void stopSrv()
        {
            continueHostRead = false;
            if (this.HostIdReaderThread != null && this.HostIdReaderThread.IsAlive)
            {
                this.HostIdReaderThread.Abort();
            }
        }

        public bool HostIdResponse
        {
            get
            {
                // True only once a poll has stored a message starting with the success prefix;
                // null before the first poll gives false.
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

        public void SetHostIdStautus()
        {
            int iStatus;
            int iLen = 0;
            StringBuilder lstrKey = null;
            int errCounter = 0;

            trace.write2LogFile("Host id Service started !");
            while (continueHostRead)
            {
                try
                {
                    // The first call passes no buffer to learn the required length; the second
                    // fills a buffer of that size.
                    iLen = SelteviaLmInterface.SelteviaLmGetHardwareHostids("All", (StringBuilder)null, out iStatus);
                    lstrKey = iLen > 0 ? new StringBuilder(iLen) : null;
                    iLen = SelteviaLmInterface.SelteviaLmGetHardwareHostids("All", lstrKey, out iStatus);
                    if (iStatus != 0 || iLen <= 0)
                    {
                        errCounter++;
                        // A single failing poll leaves the previous message in place. The failure
                        // message is stored on the third failure in a row, or at once for status
                        // 43.
                        if (errCounter >= 3 || iStatus == 43)
                        {
                            string logString = trace.ErrorCodeToLogString(iStatus);
                            string traceSt = string.Format(LogFormat.LOGFMT_HB_PROBLEM, DateTime.Now, logString);
                            trace.trace2LogFile(traceSt);

                            locker.EnterWriteLock();
                            hostIdMsg = SelteviaMessage.FAILURE_RESPONSE + iStatus.ToString();
                            locker.ExitWriteLock(); 
                        }
                    }
                    else
                        if (lstrKey != null)
                        {
                            // Reaching here means status 0 and a positive length, so the message
                            // is the success prefix followed by the host id text.
                            errCounter = 0;
                            locker.EnterWriteLock();
                            hostIdMsg = SelteviaMessage.SUCCESS_RESPONSE + lstrKey.ToString();
                            locker.ExitWriteLock();
                        }
                        else
                            if (iStatus == 0)
                            {
                                // Reached when the first call gave no length but the second
                                // succeeded; no host id text is appended.
                                errCounter = 0;
                                locker.EnterWriteLock();
                                hostIdMsg = SelteviaMessage.SUCCESS_RESPONSE;
                                locker.ExitWriteLock();
                            }
                }
                catch (Exception e)
                {
                    // An exception stores the bare failure prefix without a status code and does
                    // not count toward errCounter.
                    locker.EnterWriteLock();
                    hostIdMsg = SelteviaMessage.FAILURE_RESPONSE;
                    locker.ExitWriteLock();
                    trace.write2LogFile("HostId Service Failed to Launch. Exp = " + e.Message);
                }
                try
                {
                    Thread.Sleep(TimeSpan.FromMinutes(5)); // 5 minutes
                }
                catch (Exception)
                {
                    continueHostRead = false;
                }
            }    
        }     
    }
}
