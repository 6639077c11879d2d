/*
 * Runs a Windows service that starts a native license library from a license folder, loads group
 * and borrowed-license XML, publishes the library's module list in a named shared-memory section,
 * and starts a TCP server built on the trace and XML objects. Main hands the service to the
 * service control manager, or runs it as a console loop driven by typed commands when it gets any
 * non-empty first argument. Pause, continue and stop share the start time, the pause flag and the
 * accumulated elapsed time, so paused spans are not counted as running time. Unhandled domain and
 * UI-thread exceptions are formatted with their inner-exception chain and written through traceSrv
 * to the log file and the event log.
 */
using DraroLia;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Lormefen
{
    /// <summary>
    /// Hosts the service lifecycle: timeStart, timeElapsed and isPaused together track running time
    /// across pause, continue and stop.
    /// </summary>
    public class AlveNor : ServiceBase
    {
        /// <summary>
        /// Passed to traceSrv.startSrv in OnStart; it stays true unless Main takes the console
        /// path.
        /// </summary>
        private static bool IsService = true;
        private System.ComponentModel.IContainer components;
        private DateTime timeStart;
        private DateTime timeEnd;
        private TimeSpan timeDifference;
        /// <summary>
        /// Sum of the running spans; OnPause or OnStop adds a span when it ends one, measured from
        /// timeStart.
        /// </summary>
        private TimeSpan timeElapsed = new TimeSpan(0);
        /// <summary>
        /// Keeps a span from being counted twice: OnPause and OnStop add a span only when not
        /// already paused, and OnContinue resets timeStart only after a pause.
        /// </summary>
        private bool isPaused;
        private string baseDir = string.Empty;
        private TraceSrv traceSrv;
        private XmlBridge xmlSrv;
        private TcpServer server;
        /// <summary>
        /// Held open until OnStop disposes it, so the named shared section stays open for other
        /// processes while the service runs.
        /// </summary>
        private MemoryMappedFile mmf;
        private string licFolder = string.Empty;
        private string productListStr = string.Empty;

        public AlveNor()
        {
            this.InitializeComponent();
            // Must run before OnStart, which calls traceSrv.startSrv without a null check.
            this.InitializeTraceSrv();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MTAThread]
        private static void Main(string[] args)
        {
            // Any non-empty first argument selects console mode; with no arguments the process
            // runs as a real service.
            if ((args != null) && (args.Length > 0) && !string.IsNullOrEmpty(args[0]))
            {
                // We want to debug, running as a "real" application
                bool deBugging = true;
                AlveNor service = new AlveNor();
                AlveNor.IsService = false;
                // Seeded with a start command so the first loop pass starts the service before any
                // input is read; after that, each typed line picks the next action.
                string inputLine = "LormefenE";
                while (deBugging)
                {
                    // Input is lowered, so commands match in any case; unknown lines are ignored
                    // and the loop reads the next one.
                    switch (inputLine.ToLower())
                    {
                        case "stop":
                            deBugging = false;
                            break;
                        case "gibbs":
                        case "diequote":
                        case "lormefene":
                            service.OnStart(null);
                            break;
                        case "quit":
                            service.OnStop();
                            break;
                        default:
                            break;
                    }
                    inputLine = Console.In.ReadLine();
                }
                service.OnStop();
                return;
            }

            // Service mode: the service control manager drives OnStart, OnPause, OnContinue,
            // OnShutdown and OnStop.
            ServiceBase.Run(new ServiceBase[] { new AlveNor() });
        }

        private void InitializeTraceSrv()
        {
            string logMode = "1";
            // The event log name is a registry value read through ModifyRegistry; the log mode is
            // fixed at "1".
            string logName = ModifyRegistry.Read("EventLogName");
            traceSrv = new TraceSrv(logMode, logName);
        }

        private void InitializeComponent()
        {
            CanShutdown = true;
            CanPauseAndContinue = true;
            ServiceName = "AlveNor";
        }

        /// <summary>
        /// Adds the app id from the domain data slot if it is set, then the sender, then the type,
        /// message, terminating flag and stack of each exception in the inner chain, and logs the
        /// text with event id 111.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            StringBuilder sbMsg = new StringBuilder("\r\nUnhandledException.");

            string s = ((System.String)AppDomain.CurrentDomain.GetData(".appId"));
            if (s != null)
            {
                sbMsg.AppendFormat("\r\nappId={0}", s);
            }

            if (sender != null)
            {
                sbMsg.AppendFormat("\r\nSender={0}.", sender.ToString());
            }

            Exception ex = null;
            ex = (System.Exception)e.ExceptionObject;
            while (ex != null)
            {
                sbMsg.AppendFormat("\r\nType={0}\r\nMessage={1}\r\nIsTerminating={2}.\r\nStack=\r\n{3}\r\n",
                    ex.GetType().FullName,
                    ex.Message,
                    e.IsTerminating,
                    ex.StackTrace);
                ex = ex.InnerException;
            }
            traceSrv.write2LogFile(sbMsg.ToString());
            traceSrv.trace2EventLog(sbMsg.ToString(), EventLogEntryType.Error, 111);
        }

        /// <summary>
        /// Builds the same report as the domain handler but without the terminating flag, and logs
        /// it with event id 222.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            StringBuilder sbMsg = new StringBuilder("\r\nThreadException.");

            string s = ((System.String)AppDomain.CurrentDomain.GetData(".appId"));
            if (s != null)
            {
                sbMsg.AppendFormat("\r\nAppId={0}.", s);
            }

            if (sender != null)
            {
                sbMsg.AppendFormat("\r\nSender={0}.", sender.ToString());
            }

            Exception ex = null;
            ex = e.Exception;
            while (ex != null)
            {
                sbMsg.AppendFormat("\r\nType={0}.\r\nMessage={1}.\r\nStack=\r\n{2}.\r\n",
                    ex.GetType().FullName,
                    ex.Message,
                    ex.StackTrace);
                ex = ex.InnerException;
            }
            traceSrv.write2LogFile(sbMsg.ToString());
            traceSrv.trace2EventLog(sbMsg.ToString(), EventLogEntryType.Error, 222);
        }

        /// <summary>
        /// Restarts the span clock only when coming out of a pause, so a continue without a pause
        /// leaves the current span's start intact.
        /// </summary>
        protected override void OnContinue()
        {
            if (this.isPaused)
            {
                this.timeStart = DateTime.Now;
            }
            this.isPaused = false;
            traceSrv.trace2EventLog("AlveNor Continued at " + DateTime.Now.ToString(), EventLogEntryType.Information, 2000);
        }

        protected override void OnPause()
        {
            // Closes the current running span; a second pause in a row adds nothing because
            // isPaused is already set.
            this.timeEnd = DateTime.Now;
            if (!isPaused)
            {
                this.timeDifference = this.timeEnd.Subtract(this.timeStart);
                // Example: start at 10:00, pause at 10:30 adds 30 minutes, continue at 10:40, stop
                // at 11:00 adds 20, so the total is 50 minutes.
                this.timeElapsed = this.timeElapsed.Add(this.timeDifference);
            }
            this.isPaused = true;
            if (traceSrv != null)
            {
                traceSrv.trace2EventLog("AlveNor Paused at " + DateTime.Now.ToString (), EventLogEntryType.Information, 2000);
            }
        }

        /// <summary>
        /// Stops listening and tracing before OnStop; server is set to null, so OnStop skips its
        /// own StopListening and logs port zero.
        /// </summary>
        protected override void OnShutdown()
        {
            if (server != null)
            {
                server.StopListening();
                server = null;
            }
            if (traceSrv != null)
            {
                traceSrv.stopSrv();
            }
            OnStop();
        }

        /// <summary>
        /// Resets the run clock, starts tracing and hooks both exception handlers, then starts the
        /// native license service from the license folder before loading XML, publishing module
        /// data and opening the TCP server.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            timeElapsed = new TimeSpan(0);
            this.timeStart = DateTime.Now;
            this.isPaused = false;
            traceSrv.startSrv(AlveNor.IsService);
            traceSrv.trace2EventLog("AlveNor try to launch ... ", EventLogEntryType.Information, 1000);

            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            System.AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            string tracemsg = string.Empty;

            try
            {
                int errorCode = 0;
                licFolder = XmlBridge.GetLicFolder();
                traceSrv.write2LogFile(System.Windows.Forms.Application.ProductName);
                
                // An empty folder is only logged; startup goes on to load the XML and open the
                // server.
                if (string.IsNullOrEmpty(licFolder))
                {
                    traceSrv.write2LogFile("AlveNor (" + licFolder + ") was Unable to start .dll: DLL FAILURE");
                }
                else if (SelteviaLmInterface.SelteviaLMStartSrv(licFolder, 1, out errorCode))
                {
                    traceSrv.write2LogFile("AlveNor in " + licFolder + " was Started. At: " + this.timeStart.ToString());
                }
                else
                {
                    // The native error code is turned into log text and put into the
                    // server-problem format with the time, machine, version and folder, and then
                    // the service stops.
                    string failureReason = traceSrv.ErrorCodeToLogString(errorCode);
                    string subreason = string.Format("Failure Reason = {0}", failureReason);
                    tracemsg = string.Format(LogFormat.LOGFMT_SERVER_PROBLEM, DateTime.Now, Environment.MachineName, ResourcesBridge.GetFullStampVersion(), licFolder, subreason);
                    traceSrv.trace2LogFile(tracemsg);
                    this.Stop();
                    return;
                }

                // Falls back to the executing assembly's directory if the app domain base
                // directory cannot be read.
                try
                {
                    baseDir = System.AppDomain.CurrentDomain.BaseDirectory;
                }
                catch
                {
                    baseDir = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName;
                }

                xmlSrv = new XmlBridge(true);
                var xmlGroupsPath = Path.Combine(baseDir, "groups.xml");
                string groupErr = xmlSrv.loadGroupMgrXml(xmlGroupsPath);
                // The file watcher starts only when groups.xml loaded without an error message.
                if (!string.IsNullOrEmpty(groupErr))
                {
                    traceSrv.write2LogFile("group mgr failed to load: " + groupErr);
                }else
                {
                    xmlSrv.startFileWatcherSrv();
                }

                traceSrv.IsBorrowedExist = xmlSrv.LoadBorrowedXml();
                traceSrv.InitReportingSrv();

                string modules = string.Empty;
                int length;
                // Two-call pattern: a null buffer returns the count, then a buffer of that count
                // plus one receives the list.
                int elementsRead = SelteviaLmInterface.SelteviaLmGetModulesList(null, out length);
                if (elementsRead > 0)
                {
                    StringBuilder sb = new StringBuilder(elementsRead + 1);
                    elementsRead = SelteviaLmInterface.SelteviaLmGetModulesList(sb, out length);
                    modules = sb.ToString();
                    // Two bytes per UTF-16 char; for example, a 40-char list needs an 80-byte
                    // section.
                    long memorySize = modules.Length * 2;
                    MemoryMappedFileSecurity msec = new MemoryMappedFileSecurity();
                    // The well-known Everyone SID is translated to its local account name, which
                    // is granted read access, while the current process account gets full control.
                    SecurityIdentifier wsid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    var wUser = wsid.Translate(typeof(NTAccount)) as NTAccount;
                    string wstr = wUser.ToString();

                    msec.AddAccessRule(new AccessRule<MemoryMappedFileRights>(WindowsIdentity.GetCurrent().User, MemoryMappedFileRights.FullControl, AccessControlType.Allow));
                    msec.AddAccessRule(new AccessRule<MemoryMappedFileRights>(wstr, MemoryMappedFileRights.Read, AccessControlType.Allow));
                    // The Global prefix puts the section in the global kernel namespace, so
                    // processes in other sessions can open it by name.
                    mmf = MemoryMappedFile.CreateOrOpen("Global\\ModulesList", memorySize, MemoryMappedFileAccess.ReadWriteExecute, MemoryMappedFileOptions.None, msec, HandleInheritability.Inheritable);
                    MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();
                    // Chars are written from offset zero with no length prefix and no terminator.
                    accessor.WriteArray<char>(0, modules.ToCharArray(), 0, modules.Length);
                }

                productListStr = string.Empty;
                // Same two-call pattern; the product list is only used in the start log line.
                int prodRead = SelteviaLmInterface.SelteviaLmGetProductsList(null, out length);
                if (prodRead > 0)
                {
                    StringBuilder sbProd = new StringBuilder(prodRead + 1);
                    elementsRead = SelteviaLmInterface.SelteviaLmGetProductsList(sbProd, out length);
                    productListStr = sbProd.ToString();
                }
            }
            catch (Exception ex)
            {
                // Logs the message and requests Stop; execution still goes on to the server setup
                // below.
                traceSrv.write2LogFile("AlveNor was Unable to load Exception:" + ex.Message);
                this.Stop();
            }

            // An existing server is reused, so a second start command in console mode does not
            // create another.
            if (server == null)
            {
                server = new TcpServer(traceSrv, xmlSrv);
            }

            if (server != null)
            {
                server.StartListening();
            }
            else
            {
                traceSrv.write2LogFile("AlveNor was Unable To Listen");
                this.Stop();
            }

            // The start line records the listening port and the product list read above.
            tracemsg = string.Format(LogFormat.LOGFMT_SERVER_START, DateTime.Now, Environment.MachineName, server.Port,
                ResourcesBridge.GetFullStampVersion(), licFolder, productListStr);
            traceSrv.trace2LogFile(tracemsg);
        }


        /// <summary>
        /// Adds the last running span unless paused, writes the totals and the stop line, stops
        /// tracing, releases the shared section and kills its own process, so no code after an
        /// OnStop call runs.
        /// </summary>
        protected override void OnStop()
        {
            if (server != null)
            {
                traceSrv.write2LogFile("Stop Tcp Server !!");
                server.StopListening();
            }

            this.timeEnd = DateTime.Now;
            if (!this.isPaused)
            {
                this.timeDifference = this.timeEnd.Subtract(this.timeStart);
                this.timeElapsed = this.timeElapsed.Add(this.timeDifference);
            }
            traceSrv.write2LogFile("AlveNor run for a total time of " + this.timeElapsed.ToString());
            // The port is zero when there is no server, for example after OnShutdown has cleared
            // it.
            int prt = server != null ? server.Port : 0;
            var tracemsg = string.Format(LogFormat.LOGFMT_SERVER_STOP, DateTime.Now, Environment.MachineName, prt,
                ResourcesBridge.GetFullStampVersion(), licFolder);
            traceSrv.trace2LogFile(tracemsg);

            if (traceSrv != null)
            {
                traceSrv.trace2EventLog("AlveNor was Stopped at " + this.timeEnd.ToString(), EventLogEntryType.Information, 999);
                traceSrv.trace2EventLog("AlveNor run for a total time of " + this.timeElapsed.ToString(), EventLogEntryType.Information, 999);
                traceSrv.stopSrv();
            }
            mmf?.Dispose();
            // The stop records above are written before the process is ended.
            Process pr = Process.GetCurrentProcess();
            pr.Kill();
        }
    }
}
