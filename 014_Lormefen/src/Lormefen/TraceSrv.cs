/*
 * Writes the service's text-file, trace-source and event-log messages, and runs a TCP monitor
 * endpoint. Through that endpoint a remote monitor receives server time, user updates and errors,
 * and can send commands back. startSrv sets up the event log source and a Log folder beside the
 * assembly, creates the ServiceObj and starts the background MonitorControler thread; stopSrv
 * aborts that thread and closes the usage reporter. The monitor thread serves one client at a time
 * with a once-per-second push loop, while that client's commands arrive on an asynchronous read
 * chain handled by ReadCommand. Log writes and data sends share one lock, and a one-shot timer
 * chain returns borrowed licences as they expire.
 */
using DraroLia;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.AccessControl;
using System.Text;
using System.Threading;

namespace Lormefen
{
    public class TraceSrv
    {
        #region Members

        // Monitor settings
        public delegate void RemoveUserDelegate(string userName);
        /// <summary>
        /// ReadCommand invokes this once per user name in a REMOVEUSER command. If it is
        /// unassigned, the call throws and ReadCommand logs the exception.
        /// </summary>
        public RemoveUserDelegate RemoveUser { get; set; }

        /// <summary>
        /// Fixed TCP port that the monitor listener binds to.
        /// </summary>
        private const int monPortNum = 12126;
        
        private static uint KB = 1024;
        private static string DATE_FORMAT = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Column widths for the log: date 11 plus time 9 equals the 20-character timestamp field
        /// used on dated lines, followed by a 20-character source field.
        /// </summary>
        private const int logFormatAll = 60;
        private const int logFormatDate = 11;
        private const int logFormatTime = 9;
        private const int logFormatDateTime = 20;
        private const int logFormatSource = 20;

        /// <summary>
        /// Serializes file log writes and monitor data sends. The lock is reentrant, so
        /// sendMonitorData can log while it holds it.
        /// </summary>
        private object syncObj = new object();
        /// <summary>
        /// True sends log lines to files; false sends them to the console.
        /// </summary>
        private bool isService = true;

        private string traceLevel = null;
        private string traceFileName = null;
        private string traceELogName = null;
        private string tracePipeName = null;

        private Thread monitorThread = null;
        private Timer TimerAutoReturn;

        private static TraceSource _trace = new TraceSource("TraceSrv");
        private EventLog myEvLog = null;
        private ServiceObj serviceObj = null;

        /// <summary>
        /// Created only by InitReportingSrv when usage reporting is enabled or borrowed licences
        /// exist, and closed by stopSrv.
        /// </summary>
        private LicUsageCreator licCreator = null;
        private bool m_isUsageReporter = false;

        #endregion

        #region Constructor

        public TraceSrv(string ltrace, string eLogName)
        {
            traceLevel = ltrace;
            traceELogName = eLogName;
            tracePipeName = "MyPipe";
        }

        #endregion

        /// <summary>
        /// Does nothing unless startSrv has run, because serviceObj is null until then. Aborting
        /// the monitor thread raises ThreadAbortException inside MonitorControler, which logs it.
        /// </summary>
        public void stopSrv()
        {
            if (serviceObj == null)
                return;

            try
            {
                if (monitorThread != null)
                {
                    if (monitorThread.IsAlive)
                    {
                        try
                        {
                            monitorThread.Abort();
                        }
                        catch (Exception)
                        {
                            this.write2LogFile("Can't Stop monitorThread.");
                        }
                    }
                    monitorThread = null;
                }

                this.write2LogFile("Unmarshal Proccess finished successfully");
            }
            catch (Exception e)
            {
                this.write2LogFile("Unmarshal Proccess Failed" +
                    Environment.NewLine + "\t\tMessage: " + e.Message +
                    Environment.NewLine + "\t\tSource: " + e.Source +
                    Environment.NewLine + "\t\tStackTrace: " + e.StackTrace);
            }

            serviceObj = null;
            if (licCreator != null)
                licCreator.Close();
        }

        /// <summary>
        /// Each of the three setup stages swallows or logs its own failure, so later stages still
        /// run. If the text log path cannot be built, traceFileName stays null, and later file
        /// writes fail and are reported to the event log instead.
        /// </summary>
        public void startSrv(bool _service)
        {
            isService = _service;

            //-- event log
            try
            {
                if (string.IsNullOrEmpty(traceELogName))
                {
                    traceELogName = "AlveNor";
                }

                // Registers the source under the "AlveNorLog" log when it is missing. Any failure
                // leaves myEvLog null, and event-log writes are then skipped.
                if (!EventLog.SourceExists(traceELogName))
                {
                    EventLog.CreateEventSource(traceELogName, "AlveNorLog");
                }

                myEvLog = new EventLog();
                myEvLog.Source = traceELogName;
            }
            catch
            {
                // Nothing
            }

            //-- text log
            try
            {
                // The log folder is "Log" next to the running assembly and is created on the first
                // start.
                FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string logPath = Path.Combine(fileInfo.DirectoryName, "Log");
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                traceFileName = Path.Combine(logPath, "AlveNor.log");
            }
            catch
            {
                // Nothing
            }

            //-- Init Proccess
            try
            {
                // A banner of 60 asterisks, then an undated column header and underline that use
                // the same widths as dated entries.
                write2LogFile("".PadRight(logFormatAll, '*'), false);
                write2LogFile("DATE".PadRight(logFormatDate, ' ') + "TIME".PadRight(logFormatTime, ' ') + "SOURCE".PadRight(logFormatSource, ' ') + "DESCRIPTION", false);
                write2LogFile(("-----").PadRight(logFormatDate, ' ') + ("-----").PadRight(logFormatTime, ' ') + ("-------").PadRight(logFormatSource, ' ') + ("------------"), false);

                // serviceObj must exist before the thread starts, because MonitorControler reads
                // its ListeningIp immediately.
                serviceObj = new ServiceObj();
                monitorThread = new Thread(MonitorControler);
                monitorThread.Name = "MonitorControler";
                monitorThread.IsBackground = true;
                monitorThread.Start();

                write2LogFile("Initialize Proccess finished successfully");

                string configurationVersion = string.Format("Server Version : {0}", ResourcesBridge.GetFullStampVersion());
                write2LogFile(configurationVersion);
            }
            catch (Exception e)
            {
                write2LogFile("Initialize Proccess FAILED !!!" +
                    Environment.NewLine + "\tMessage: " + e.Message +
                    Environment.NewLine + "\tSource: " + e.Source +
                    Environment.NewLine + "\tStackTrace: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Consulted by InitReportingSrv; together with the UsageReporter setting, it decides
        /// whether the usage reporter is created.
        /// </summary>
        public bool IsBorrowedExist { get; internal set; }

        /// <summary>
        /// Call this after startSrv, because the reporter is initialised with serviceObj. A missing
        /// or non-boolean "UsageReporter" app setting parses as false.
        /// </summary>
        public void InitReportingSrv()
        {
            try
            {
                Boolean.TryParse(ConfigurationManager.AppSettings["UsageReporter"], out m_isUsageReporter);
                if (m_isUsageReporter || IsBorrowedExist)
                {
                    licCreator = new LicUsageCreator();
                    licCreator.Init(serviceObj);
                }
            }
            catch
            {
                // Nothing
            }
        }
        /// <summary>
        /// Both short overloads pass the default source, which the three-argument overload turns
        /// away before writing.
        /// </summary>
        public void write2LogFile(string data)
        {
            write2LogFile(data, "AlveNor", true);
        }

        public void write2LogFile(string data, bool incDate)
        {
            write2LogFile(data, "AlveNor", incDate);
        }

        /// <summary>
        /// Appends one line to the log file named after the source; for example, a source of
        /// "SelteviaMonitor" writes SelteviaMonitor.log in the same folder as the main log. With
        /// incDate, the line starts with the 19-character timestamp padded to 20, then the source
        /// padded to 20. Any failure is reported to the event log as a warning with id 2000 instead
        /// of being thrown.
        /// </summary>
        public void write2LogFile(string data, string source, bool incDate)
        {
            if (string.IsNullOrEmpty(data))
                return;

            if (source == "AlveNor")
                return; // Avoid avalanch of unnecessary buffers in Service.log file

            lock (syncObj)
            {
                string _traceFileName = traceFileName;
                try
                {
                    if (source != "AlveNor")
                    {
                        _traceFileName = Path.Combine(Path.GetDirectoryName(traceFileName), source + ".log");
                    }
                    TextWriter tsw;
                    // Avoid the case of the service having no console
                    if (isService)
                    {
                        bool exist = File.Exists(_traceFileName);
                        // The size limit in bytes is the configured megabytes times 1024 times
                        // 1024; with the default of 10 that is 10,485,760. A larger existing file
                        // is opened without append, so it is truncated and restarted.
                        long length = LogFileLength() * (long)KB * (long)KB;
                        if (exist && new FileInfo(_traceFileName).Length > length)
                            exist = false;

                        tsw = new StreamWriter(_traceFileName, exist);
                    }
                    else
                    {
                        tsw = Console.Out;
                    }

                    // Drops one trailing CRLF because WriteLine adds its own line end.
                    if (data.EndsWith("\r\n"))
                    {
                        data = data.Substring(0, data.Length - 2);
                    }
                    if (incDate)
                    {
                        data = DateTime.Now.ToString(DATE_FORMAT).PadRight(logFormatDateTime, ' ') + source.PadRight(logFormatSource, ' ') + data;
                    }
                    tsw.WriteLine(data);
                    tsw.Flush();
                    tsw.Close();
                }
                catch (Exception ex)
                {
                    trace2EventLog(ex.Message, EventLogEntryType.Warning, 2000);
                }
            }
        }

        /// <summary>
        /// Reads the maximum log size in megabytes from the registry value, defaulting to 10 when
        /// it is absent or empty. Text that does not parse as an integer yields 0, because TryParse
        /// sets the result to zero on failure, and every non-empty log file is then restarted.
        /// </summary>
        private int LogFileLength()
        {
            int result = 10;
            string res = ModifyRegistry.Read("SelteviaLmLogFileLength");
            if (!string.IsNullOrEmpty(res))
            {
                Int32.TryParse(res, out result);
            }
            return result;
        }

        /// <summary>
        /// Sends the message to the "TraceSrv" TraceSource, so where it ends up depends on that
        /// source's configured listeners. The formatted licence and host id event lines go this
        /// way.
        /// </summary>
        public void trace2LogFile(string data)
        {
            try
            {
                _trace.TraceInformation(data);
                _trace.Flush();
            }
            catch
            {
                // Nothing
            }
        }

        public void trace2EventLog(string data)
        {
            trace2EventLog(data, EventLogEntryType.Error, 1000);
        }

        /// <summary>
        /// Skipped silently when the event log could not be opened in startSrv.
        /// </summary>
        public void trace2EventLog(string data, EventLogEntryType type, int id)
        {
            try
            {
                if (myEvLog != null)
                {
                    myEvLog.WriteEntry(data, type, id);
                }
            }
            catch
            {
                // Nothing
            }
        }

        /// <summary>
        /// Writes one sample line into a new HTML file named from the log path, the day, month and
        /// year without zero padding, and fileId. It clears all global Trace listeners, so other
        /// Trace output in the process loses its previous destinations.
        /// </summary>
        public void trace2HTML(string fileId)
        {
            HTMLTraceListener HTMLlistener = new HTMLTraceListener(File.Create(traceFileName + DateTime.Today.Day + "_" + DateTime.Today.Month + "_" + DateTime.Today.Year + fileId + ".htm"));
            HTMLlistener.WriteHeader("Details of " + fileId);
            Trace.Listeners.Clear();
            Trace.Listeners.Add(HTMLlistener);
            Trace.Indent();
            Trace.WriteLine("This line is indented");
            Trace.Unindent();
            HTMLlistener.Flush();
            HTMLlistener.Close();
        }

        /// <summary>
        /// Opens a web page. from all out file.htm APIs in the trace folder.
        /// </summary>
        public void displayHtmlFile(string fullFileName)
        {
            Process.Start(fullFileName);
        }

        /// <summary>
        /// Replaces every Trace listener with a DefaultTraceListener and sends fixed sample lines
        /// to the debugger output.
        /// </summary>
        public void trace2Output()
        {
            string productType = "Computer";
            int price = 2000;

            DefaultTraceListener DeflistenerTerminal = new DefaultTraceListener();
            Trace.Listeners.Clear();
            Trace.Listeners.Add(DeflistenerTerminal);

            Trace.WriteLine("******  Trace OutPut Start  ******");
            Trace.WriteLine("Output window trace information");
            Trace.Indent();
            Trace.WriteLine("This line is indented");
            Trace.WriteLine("Product Type = " + productType);
            Trace.WriteLine("Price = $" + price);
            Trace.WriteLineIf(price > 1800, "Price > $1800");
            Trace.Unindent();
            Trace.WriteLine("******   Trace Output End   ******");
        }

        /// <summary>
        /// Maps the licensing library's error codes to readable text. Unknown codes produce
        /// "General Error = " followed by the number; for example, 7 gives "General Error = 7".
        /// </summary>
        public string ErrorCodeToLogString(int errorCode)
        {
            string result = string.Empty;
            switch (errorCode)
            {
                case 1:
                    result = "License File not found.";
                    break;

                case 19:
                    result = "No license available.";
                    break;

                case 23:
                    result = "The ID of the protection device does not match the HOST ID specified in the license file.";
                    break;

                case 26:
                    result = "Failed reading the plug.";
                    break;

                case 29:
                    result = "Wrong activation key.";
                    break;

                case 43:
                    result = "License Deactivated";
                    break;

                default:
                    result = string.Format("General Error = {0}", errorCode);
                    break;
            }

            return result;
        }


        /// <summary>
        /// Has an effect only after startSrv has created serviceObj. MonitorControler reads
        /// ListeningIp once when it starts, so a later change does not move a listener that is
        /// already open.
        /// </summary>
        public void setListenIP(string ip)
        {
            if (serviceObj == null)
                return;

            serviceObj.ListeningIp = ip;
        }

        public ServiceObj ServiceObject
        {
            get { return serviceObj; }
        }

        /// <summary>
        /// Runs on the monitor thread for the life of the service. It binds the listener, then
        /// repeatedly accepts a single client, sends it the initial state and starts the command
        /// read chain. It then pushes updates every second until that client goes away, and accepts
        /// the next one.
        /// </summary>
        public void MonitorControler()
        {
            string trace = null;

            IPAddress MonitorLocalAddr = IPAddress.Any;
            TcpClient tcpClient = null;
            TcpListener tcpListener = null;
            BinaryWriter binaryWriter = null;
            NetworkStream networkStream = null;

            if (!string.IsNullOrEmpty(serviceObj.ListeningIp))
            {
                // If the text is not a valid address, TryParse sets the out value to null, and the
                // address-specific bind below then fails into its general catch.
                IPAddress.TryParse(serviceObj.ListeningIp, out MonitorLocalAddr);
            }

            #region Open Socket
            try
            {
                // The first attempt binds to all interfaces on the monitor port. Only a
                // SocketException, such as the port already being in use, leads to the second
                // attempt on the configured address.
                tcpListener = new TcpListener(monPortNum);
                tcpListener.Start();
            }
            catch (ArgumentOutOfRangeException ex1)
            {
                tcpListener = null;
                trace = string.Format("#{0}) {1}!\nMsg - {2}\nActualValue - {3}\nParamName - {4}\nSource - {5}", 1, "ArgumentOutOfRangeException", ex1.Message, ex1.ActualValue, ex1.ParamName, ex1.Source);
                write2LogFile(trace, "SelteviaMonitor", true);
            }
            catch (InvalidOperationException ex2)
            {
                tcpListener = null;
                trace = string.Format("#{0}) {1}!\nMsg - {2}\nTargetSite - {3}\nHelpLink - {4}\nSource - {5}", 1, "InvalidOperationException", ex2.Message, ex2.TargetSite, ex2.HelpLink, ex2.Source);
                write2LogFile(trace, "SelteviaMonitor", true);
            }
            catch (SocketException ex3)
            {
                tcpListener = null;
                trace = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}", 1, "SocketException", ex3.Message, ex3.ErrorCode, ex3.HelpLink, ex3.Source, ex3.NativeErrorCode, ex3.SocketErrorCode);
                write2LogFile(trace, "SelteviaMonitor", true);

                try
                {
                    tcpListener = new TcpListener(MonitorLocalAddr, monPortNum);
                    tcpListener.Start();
                }
                catch (SocketException ex6)
                {
                    tcpListener = null;
                    trace = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}", 2, "SocketException", ex6.Message, ex6.ErrorCode, ex6.HelpLink, ex6.Source, ex6.NativeErrorCode, ex6.SocketErrorCode);
                    write2LogFile(trace, "SelteviaMonitor", true);
                }
                catch (Exception ex7)
                {
                    tcpListener = null;
                    trace = string.Format("#{0}) {1}!\nMsg - {2}\nHelpLink - {3}\nSource - {4}", 2, "Exception", ex7.Message, ex7.HelpLink, ex7.Source);
                    write2LogFile(trace, "SelteviaMonitor", true);
                }
            }
            #endregion
            // Without a listener the thread ends here, without the final InitSync(false).
            if (tcpListener == null)
            {
                write2LogFile("Close Monitor Listener !", "SelteviaMonitor", true);
                return;
            }

            try
            {
                while (true)
                {
                    // Blocks until a monitor connects; while one client is being served, no other
                    // connection is accepted.
                    tcpClient = tcpListener.AcceptTcpClient(); // Waits for connection.

                    if (tcpClient != null)
                    {
                        networkStream = tcpClient.GetStream();
                        binaryWriter = new BinaryWriter(networkStream);

                        // Every data frame is a 4-byte length followed by that many ASCII bytes,
                        // starting with a three-letter tag. SRT carries the server time in ticks,
                        // and ACP carries the initial users.
                        try
                        {
                        // Send Server time
                        string stime = serviceObj.GetServerTime().Ticks.ToString();
                        if (!string.IsNullOrEmpty(stime))
                        {
                            string data = "SRT" + stime;
                            sendMonitorData(binaryWriter, networkStream, data);
                        }

                        // Send Network users
                        string users = serviceObj.GetUpdatedUsers();
                        if (!string.IsNullOrEmpty(users))
                        {
                            string data = "ACP" + users;
                            sendMonitorData(binaryWriter, networkStream, data);
                        }

                        //-- Sync modules
                        serviceObj.InitSync(true);

                        //-- Read queries from the monitor
                        CommandPacket packetObj = new CommandPacket(networkStream, binaryWriter);
                        // Starts the asynchronous command chain. ReadCommand runs on a pool thread
                        // and reissues the read itself, so the push loop below never waits on
                        // incoming commands.
                        if (networkStream.CanRead)
                            networkStream.BeginRead(packetObj.readBuffer, 0, packetObj.readBuffer.Length, ReadCommand, packetObj);
                        }
                        catch (Exception ex)
                        {
                            // A failure during the greeting closes this client's writer, stream
                            // and socket, and the loop goes back to accepting.
                            write2LogFile(ex.Message, "SelteviaMonitor", true);
                            binaryWriter.Close();
                            networkStream.Close();
                            tcpClient.Close();
                            continue;
                        }

                        // Monitoring While Alive
                        while (true)
                        {
                            try
                            {
                                // Tracks whether this pass sent anything, so the keep-alive is
                                // sent only in otherwise silent seconds.
                                bool hasData = false;

                                // Send informaion should be send at every second
                                string errorStr = serviceObj.GetNextError();
                                // ERR carries the next error string and USR the updated users;
                                // each is sent only when non-empty.
                                if (!string.IsNullOrEmpty(errorStr))
                                {
                                    string data = "ERR" + errorStr;
                                    sendMonitorData(binaryWriter, networkStream, data);
                                    hasData = true;
                                }

                                //Send users
                                users = serviceObj.GetUpdatedUsers();
                                if (!string.IsNullOrEmpty(users))
                                {
                                    string data = "USR" + users;
                                    sendMonitorData(binaryWriter, networkStream, data);
                                    hasData = true;
                                }

                                Thread.Sleep(1000);

                                // Catch Client disconnect
                                if (!tcpClient.Connected)
                                    throw new SocketException((int)SocketError.ConnectionAborted);

                                // Send dummy every Second so we know Client is Alive
                                if (!hasData)
                                {
                                    // Any failed write here or in the sends above ends the inner
                                    // loop through the catches below.
                                    sendDummy(binaryWriter, networkStream);
                                }
                            }
                            catch (SocketException ex2)
                            {
                                write2LogFile("RemoteMonitor Have Been Closed. Exp = " + ex2.Message, "SelteviaMonitor", true);
                                break;
                            }
                            catch (IOException ex3)
                            {
                                write2LogFile("RemoteMonitor Have Been Closed. Exp = " + ex3.Message, "SelteviaMonitor", true);
                                break;
                            }
                            catch (Exception ex4)
                            {
                                write2LogFile(ex4.Message, "SelteviaMonitor", true);
                                break;
                            }
                        }

                        // Releases this client before accepting the next. The pending BeginRead
                        // then cannot complete normally, ParseCommand returns false, and the chain
                        // stops.
                        binaryWriter.Close();
                        binaryWriter = null;
                        networkStream.Close();
                        networkStream = null;
                        tcpClient.Close();
                        tcpClient = null;
                    }
                }
            }
            catch (ThreadAbortException ex1)
            {
                write2LogFile("Abort To Listen on Monitor port. Exp = " + ex1.Message);
            }
            catch (Exception ex2)
            {
                write2LogFile("Stop To Listen on Monitor port. Exp = " + ex2.Message);
            }

            //-- Unsync modules
            serviceObj.InitSync(false);
        }

        /// <summary>
        /// Completion callback for each BeginRead on the monitor stream. It ignores state that is
        /// not a CommandPacket and ends the chain when ParseCommand fails. Otherwise it runs the
        /// command and then issues the next read with a fresh packet whether or not the command
        /// succeeded. Command names are matched case-insensitively, and unknown names are ignored.
        /// </summary>
        public void ReadCommand(IAsyncResult result)
        {
            // Get the packet passed to the async call
            object temp = result.AsyncState;
            if(temp == null || !(temp is CommandPacket))
                return; // unknown request, so we do nothing

            CommandPacket packet = (CommandPacket)temp;
            if(!packet.ParseCommand(result))
                return;

            try
            {
            string cmdName = packet.Command.ToUpper();
            switch (cmdName)
            {
                case "REMOVEUSER":
                    foreach (var userName in packet.Args)
                    {
                        RemoveUser(userName);
                    }
                    break;

                // Replies on the same connection with an LST frame. sendMonitorData takes the
                // shared lock, as the push loop's data frames do.
                case "USERLIST":
                    string users = serviceObj.GetUserNameList();
                    sendMonitorData(packet.binWriter, packet.readStream, "LST" + users);

                    break;

            }
            }
            catch (Exception ex1)
            {
                write2LogFile("Exception In ReadCommand. Exp = " + ex1.Message, "SelteviaMonitor", true);
            }

            try
            {
                //-- Read the next command
                CommandPacket packetObj = new CommandPacket(packet.readStream, packet.binWriter);
                if (packet.readStream.CanRead)
                    packet.readStream.BeginRead(packetObj.readBuffer, 0, packetObj.readBuffer.Length, ReadCommand, packetObj);

            }
            catch (Exception ex2)
            {
                write2LogFile("Exception In BeginRead. Exp = " + ex2.Message, "SelteviaMonitor", true);
            }
        }

        /// <summary>
        /// Writes one frame. BinaryWriter.Write(int) emits the length as 4 little-endian bytes,
        /// then the ASCII bytes follow; character count equals byte count because ASCII encoding
        /// produces one byte per character. Each frame is also logged under the SelteviaMonitor
        /// source. A null writer or empty data sends nothing.
        /// </summary>
        private void sendMonitorData(BinaryWriter binWriter, NetworkStream networkStream, string data)
        {
            if (binWriter == null)
                return;

            lock (syncObj)
            {
                write2LogFile("Write To Socket - " + data, "SelteviaMonitor", true);

                if (string.IsNullOrEmpty(data) == false)
                {
                    binWriter.Write(data.Length);
                    networkStream.Write(Encoding.ASCII.GetBytes(data), 0, data.Length);
                }
            }
        }

        /// <summary>
        /// Keep-alive frame: length 3 followed by "$$$", written without taking the shared lock.
        /// </summary>
        private void sendDummy(BinaryWriter binWriter, NetworkStream networkStream)
        {
            binWriter.Write(3);
            networkStream.Write(Encoding.ASCII.GetBytes("$$$"), 0, 3);
        }

        #region AutoReturn
        public void StartAutoReturnTimer(XmlBridge xmlSrv)
        {
            // One-shot timer: the first check runs after 20 seconds, and ManageAutoReturn then
            // reschedules itself for the next expiry.
            TimerAutoReturn = new Timer(ManageAutoReturn, xmlSrv, TimeSpan.FromSeconds(20), Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Disposes the timer, ending the chain, when no borrowed licences remain. Otherwise it
        /// returns each licence whose expiry has passed, then sets the timer to fire once at the
        /// earliest remaining expiry. Example: if that expiry is 90 minutes away, the next check
        /// runs in 90 minutes.
        /// </summary>
        private void ManageAutoReturn(object state)
        {
            XmlBridge xmlSrv = state as XmlBridge;
            if (xmlSrv == null)
                return;

            if (xmlSrv.BorrowedDict.IsNullOrEmpty()) // no borrowed licences exist
            {
                TimerAutoReturn.Dispose();
                TimerAutoReturn = null;
                return;
            }

            foreach (var endPoint in xmlSrv.BorrowedDict.Values)  // handle the expired borrowed licences
            {
                if (DateTime.Now > endPoint.ExpDate)
                {
                    AutoReturn(xmlSrv, endPoint);
                }
            }

            if (!xmlSrv.BorrowedDict.IsNullOrEmpty()) // check if the left over borrowed licences expired
            {
                var minDate = xmlSrv.BorrowedDict.Min(endPoint => endPoint.Value.ExpDate);
                TimerAutoReturn.Change(minDate.Subtract(DateTime.Now), Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// Looks the user up by the borrowed entry's IP followed by ":0". If the user is found, it
        /// removes the borrow through a SelteviaMessage on a ClientHandler built with no
        /// connection. The outcome, "OK." or "ERR. " plus the error code, goes to the trace source.
        /// Any exception is swallowed.
        /// </summary>
        private void AutoReturn(XmlBridge xmlSrv, DraroLia.EndPoint item)
        {
            try
            {
                string userIp = string.Format("{0}:0", item.UserIP);
                User user = serviceObj.getUserByIp(userIp);
                if (user != null)
                {

                    ClientHandler client = new ClientHandler(null, this, xmlSrv, 0, null, userIp);
                    SelteviaMessage cMessage = new SelteviaMessage(client, this, item.ProdName, null);

                    int errorCode;
                    string strResult = cMessage.RemoveBorrowLicence(user, item.Licence, out errorCode) ? "OK." : "ERR. " + errorCode;
                    string message = string.Format(LogFormat.LOGFMT_AUTO_RETURN, DateTime.Now, item.UserName, item.Licence, strResult);
                    this.trace2LogFile(message);
                }
            }
            catch
            {
                //-- Nothing. It can happen that during the filtering of all expired timers, the borrowed license has returned. 
            }
        }
        #endregion
    }
}
