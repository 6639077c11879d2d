/*
 * Combines the server's logging with a TCP monitor channel and a timer that auto-returns expired
 * borrowed licences. startSrv must run first: it sets up the event log source and the log file
 * path, and creates the ServiceObj used by setListenIP, InitReportingSrv, the monitor thread,
 * ReadCommand and AutoReturn. It then starts MonitorControler on a background thread, which serves
 * one monitor client at a time with length-prefixed ASCII frames, while ReadCommand handles that
 * client's commands on callback threads. File writes and socket writes share syncObj. stopSrv
 * aborts the monitor thread and closes the usage reporter.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Configuration;
using System.Runtime.Remoting.Channels;
using DraroLia;

namespace Lormefen
{
    public class TraceSrv
    {
        /// <summary>
        /// Multiplied twice by the megabyte limit from LogFileLength to get a byte count.
        /// </summary>
        private static uint KB = 1024;

        /// <summary>
        /// Renders to 23 characters, so the PadRight(20) applied in write2LogFile adds no spaces.
        /// </summary>
        private static string DATE_FORMAT = "dd/MM/yyyy HH:mm:ss.fff";
        
        /// <summary>
        /// Target of trace2LogFile; its listeners come from the TraceSource named TraceSrv in the
        /// application configuration.
        /// </summary>
        private static TraceSource _trace = new TraceSource("TraceSrv");
        private string traceLevel;
        private string traceFileName;
        private string traceELogName;
        private string tracePipeName;
        private Thread monitorThread;

        /// <summary>
        /// One-shot timer that ManageAutoReturn rearms for the next borrow expiry and disposes once
        /// nothing is borrowed.
        /// </summary>
        private Timer TimerAutoReturn;

        private EventLog myEvLog;
        private ServiceObj serviceObj;
        private LicUsageCreator licCreator;
        private bool m_isUsageReporter;

        /// <summary>
        /// Joined under the common application data folder to form the log directory CLM\License
        /// Server\Log.
        /// </summary>
        static string LICENSE_FOLDER_COMPANY = "CLM";
        static string LICENSE_FOLDER_SERVER = "License Server";
        static string LICENSE_FOLDER_LOG = "Log";

        public delegate void RemoveUserDelegate(string userName);
        /// <summary>
        /// Called by ReadCommand once for each name in a REMOVEUSER command; if it is unset, the
        /// call throws and ReadCommand logs the exception.
        /// </summary>
        public RemoveUserDelegate RemoveUser { get; set; }

        /// <summary>
        /// Default monitor port, overridden in MonitorControler by the SelteviaLmMonitorPort
        /// registry value.
        /// </summary>
        private int monPortNum = 12126;


        /// <summary>
        /// Serializes log file writes and socket frame writes. Because Monitor locks are
        /// re-entrant, the write2LogFile call inside sendMonitorData's lock does not block.
        /// </summary>
        private object syncObj = new object();
        /// <summary>
        /// False sends log lines to the console instead of the log file.
        /// </summary>
        private bool isService = true;

        /// <summary>
        /// Only stores the names; event log and log file setup waits for startSrv.
        /// </summary>
        public TraceSrv(string ltrace, string eLogName)
        {
            traceLevel = ltrace;
            traceELogName = eLogName;

            tracePipeName = "MyPipe";

        }

        public void stopSrv()
        {
            // There is nothing to stop when startSrv never created the ServiceObj.
            if(serviceObj == null)
                return;

            try
            {
                if (monitorThread != null)
                {
                    if(monitorThread.IsAlive)
                    {
                        try
                        {
                            // The monitor thread blocks in AcceptTcpClient or sleeps between
                            // polls, so it is aborted rather than signalled.
                            monitorThread.Abort();
                        }
                        catch (Exception)
                        {
                            write2LogFile("Can't Stop monitorThread.");
                        }
                    }
                    monitorThread = null;
                }
                write2LogFile("Unmarshal Proccess finished successfully");
            }
            catch (Exception e)
            {
                write2LogFile("Unmarshal Proccess Failed" + Environment.NewLine +
                    "\t\tMessage: " + e.Message + Environment.NewLine +
                    "\t\tSource: " + e.Source + Environment.NewLine +
                    "\t\tStackTrace: " + e.StackTrace);
            }

            // From here on, setListenIP and stopSrv do nothing until startSrv runs again.
            serviceObj = null;

            if (licCreator != null)
            {
                licCreator.Close();
            }
        }

        /// <summary>
        /// Each of the three stages swallows or logs its own failure, so a missing event log source
        /// or log folder does not stop the monitor thread from starting.
        /// </summary>
        public void startSrv(bool _service)
        {
            this.isService = _service;

            try
            {
                if (string.IsNullOrEmpty(this.traceELogName))
                    this.traceELogName = "AlveNor";

                // Any failure here leaves myEvLog null, and trace2EventLog then writes nothing.
                if(!EventLog.SourceExists(this.traceELogName))
                {
                    EventLog.CreateEventSource(this.traceELogName, "AlveNorLog");
                }

                myEvLog = new EventLog();
                myEvLog.Source = traceELogName;
            }
            catch
            {      
            }

            try
            {
                FileInfo file = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string ddir = file.DirectoryName;

                string parentDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                parentDir = Path.Combine(parentDir, LICENSE_FOLDER_COMPANY);
                parentDir = Path.Combine(parentDir, LICENSE_FOLDER_SERVER);
                parentDir = Path.Combine(parentDir, LICENSE_FOLDER_LOG);

                if (!Directory.Exists(parentDir))
                {
                    Directory.CreateDirectory(parentDir);
                }

                // All log sources share this folder; write2LogFile derives the file names of other
                // sources from this path.
                this.traceFileName = Path.Combine(parentDir, "AlveNor.log");
            }
            catch
            {
            }

            try
            {
                // Header rows pass incDate false, so no timestamp or source prefix is added.
                write2LogFile("".PadRight(60, '*'), false);

                write2LogFile(string.Format("{0}{1}{2}{3}", "DATE".PadRight(11, ' '), "TIME".PadRight(9, ' '), "SOURCE".PadRight(20, ' '), "DESCRIPTION"), false);
                write2LogFile(string.Format("{0}{1}{2}{3}", "-----".PadRight(11, ' '), "-----".PadRight(9, ' '), "-------".PadRight(20, ' '), "------------"), false);

                // Created before the monitor thread starts, because MonitorControler reads it
                // immediately.
                serviceObj = new ServiceObj();

                monitorThread = new Thread(this.MonitorControler);
                monitorThread.Name = "MonitorControler";
                // As a background thread, it does not keep the process alive on exit.
                monitorThread.IsBackground = true;
                monitorThread.Start();
                write2LogFile("Initialize Proccess finished successfully");
                string server = string.Format("Server Version : {0}", ResourcesBridge.GetFullStampVersion());
                write2LogFile(server);
            }
            catch (Exception e)
            {
                write2LogFile("Initialize Proccess FAILED !!!" + Environment.NewLine +
                    "\tMessage: " + e.Message + Environment.NewLine +
                    "\tSource: " + e.Source + Environment.NewLine +
                    "\tStackTrace: " + e.StackTrace);
            }    
        }

        /// <summary>
        /// Needs startSrv first, because the usage creator is initialised with serviceObj. A
        /// missing or non-boolean UsageReporter setting parses to false, which leaves
        /// IsBorrowedExist as the only way to enable reporting.
        /// </summary>
        public void InitReportingSrv()
        {
            try
            {
                bool.TryParse(ConfigurationManager.AppSettings["UsageReporter"], out m_isUsageReporter);

                if (m_isUsageReporter || IsBorrowedExist)
                {
                    licCreator = new LicUsageCreator();
                    licCreator.Init(serviceObj);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Both short overloads pass the source name AlveNor; this one passes incDate true.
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
        /// Writes one line for a source under the syncObj lock; a source other than the default
        /// goes to its own file, named after the source with .log, beside traceFileName.
        /// </summary>
        public void write2LogFile(string data, string source, bool incDate)
        {
            if (String.IsNullOrEmpty(data))
                return;

            if (source == "AlveNor")
                return;

            lock (syncObj)
            {
                string lFileName = this.traceFileName;

                try
                {
                    if (source != "AlveNor")
                    {
                        lFileName = Path.Combine(Path.GetDirectoryName(this.traceFileName), source + ".log");
                    }

                    TextWriter tw;

                    if (isService)
                    {
                        // The second StreamWriter argument is append: an existing file is appended
                        // to, and a missing one is created.
                        bool rewrite = File.Exists(lFileName);

                        int logFileSize = LogFileLength(); // (10M by default)

                        // With the default of 10, the limit is 10 * 1024 * 1024 = 10,485,760
                        // bytes. A larger file is reopened with append false, which truncates it,
                        // so the log restarts with this line.
                        if (rewrite && (new System.IO.FileInfo(lFileName).Length > logFileSize * KB * KB))
                        {
                            rewrite = false;
                        }

                        tw = new StreamWriter(lFileName, rewrite);
                    }
                    else
                    {
                        // Console mode writes the same formatted line to standard output.
                        tw = System.Console.Out;  
                    }
                    // A trailing CRLF is dropped because WriteLine adds its own line break.
                    if (data.EndsWith("\r\n"))
                        data = data.Substring(0, data.Length - 2);

                    if (incDate)
                    {
                        // The layout is the timestamp, then the source padded to 20 characters,
                        // then the text; for example, SelteviaMonitor (15 characters) is followed
                        // by five spaces.
                        data = DateTime.Now.ToString(DATE_FORMAT).PadRight(20, ' ') + source.PadRight(20, ' ') + data;
                    }

                    tw.WriteLine(data);
                    tw.Flush();
                    tw.Close();
                }
                catch (Exception e)
                {
                    // A failed write is reported to the event log as a warning with event id 2000
                    // and is not thrown.
                    trace2EventLog(e.Message, EventLogEntryType.Warning, 2000);
                }
            }
        }

        /// <summary>
        /// Returns the log size limit in megabytes from the SelteviaLmLogFileLength registry value.
        /// </summary>
        private int LogFileLength()
        {
            int lRes = 10; //10M default

            string length = ModifyRegistry.Read("SelteviaLmLogFileLength");
            if (!string.IsNullOrEmpty(length))
            {
                // int.TryParse sets lRes to 0 when the text is not a number, so the default of 10
                // holds only for a missing or empty value.
                int.TryParse(length, out lRes);
            }

            return lRes;
        }

        /// <summary>
        /// Sends the text through the static TraceSource at Information level and flushes; any
        /// exception is swallowed.
        /// </summary>
        public void trace2LogFile(string data)
        {
            try
            {
                _trace.TraceEvent(TraceEventType.Information, 0, data); // Mono's TraceInformation writes nothing
                _trace.Flush();
            }
            catch
            {
            }
        }

        public void trace2EventLog(string data)
        {
            this.trace2EventLog(data, EventLogEntryType.Error, 1000);
        }

        /// <summary>
        /// Writes nothing when startSrv failed to set up myEvLog; the one-argument overload uses
        /// Error with event id 1000.
        /// </summary>
        public void trace2EventLog(string data, EventLogEntryType type, int id)
        {
            try
            {

                if (this.myEvLog != null)
                {
                    this.myEvLog.WriteEntry(data, type, id);
                }
            }
            catch
            {
            }
        }

        public void trace2HTML(string fileId)
        {
            // The file name is traceFileName with day_month_year, fileId and .htm appended. Day
            // and month have no zero padding, so day 5 of month 3 gives AlveNor.log5_3_ followed
            // by the year.
            HTMLTraceListener tw = new HTMLTraceListener(File.Create(this.traceFileName + DateTime.Today.Day.ToString() + "_" + DateTime.Today.Month.ToString() + "_" + DateTime.Today.Year.ToString() + fileId + ".htm"));

            tw.WriteHeader("Details of " + fileId);

            // Clearing Trace.Listeners affects every Trace call in the process, not just this
            // method.
            Trace.Listeners.Clear();
            Trace.Listeners.Add(tw);

            Trace.Indent();
            Trace.WriteLine("This line is indented");
            Trace.Unindent();

            tw.Flush();
            tw.Close();
        }

        public void displayHtmlFile(string fullFileName)
        {
            Process.Start(fullFileName);
        }

        /// <summary>
        /// Replaces the process-wide Trace listeners with a DefaultTraceListener and writes fixed
        /// sample lines. Because price is 2000, the condition price &gt; 1800 holds and the
        /// WriteLineIf line is written.
        /// </summary>
        public void trace2Output()
        {
            string productType = "Computer";
            int price = 2000;

            DefaultTraceListener tw = new DefaultTraceListener();

            Trace.Listeners.Clear();
            Trace.Listeners.Add(tw);

            Trace.WriteLine("******  Trace OutPut Start  ******");
            Trace.WriteLine("Output window trace information");
            Trace.Indent();
            Trace.WriteLine("This line is indented");
            Trace.WriteLine("Product Type = " + productType);
            Trace.WriteLine("Price = $" + price.ToString());
            Trace.WriteLineIf(price > 1800, "Price > $1800");
            Trace.Unindent();
            Trace.WriteLine("******   Trace Output End   ******");
        }
        
        /// <summary>
        /// Maps status codes from the licensing calls to text; any other code gives "General Error
        /// = " followed by the code, so 7 gives "General Error = 7".
        /// </summary>
        public string ErrorCodeToLogString(int errorCode)
        {
            string str = string.Empty;

            switch (errorCode)
            {
                case 1: str = "License File not found."; break;
                case 19: str = "No license available."; break;
                case 23: str = "The ID of the protection device does not match the HOST ID specified in the license file."; break;
                case 26: str = "Failed reading the plug."; break;
                case 29: str = "Wrong activation key."; break;
                case 43: str = "License Deactivated"; break;
                default: str = string.Format("General Error = {0}", errorCode); break;
            }

            return str;
        }

        /// <summary>
        /// Ignored before startSrv. MonitorControler reads ListeningIp once, when it starts, as the
        /// fallback bind address.
        /// </summary>
        public void setListenIP(string ip)
        {
            if(serviceObj == null)
            {
                return;
            }
            serviceObj.ListeningIp = ip;
        }

        public ServiceObj ServiceObject
        {
            get { return serviceObj; }
        }

        /// <summary>
        /// Set inside the assembly; when it is true, InitReportingSrv also starts the usage
        /// creator.
        /// </summary>
        public bool IsBorrowedExist
        {
            get;
            internal set;
        }

        ///**
        // *  Thread for monitoring the AlveNor
        // */
        public void MonitorControler()
        {
            // Runs on the monitor thread and binds a listener, then accepts monitor clients one at
            // a time. For each client it sends an SRT frame with the server time in ticks and an
            // ACP frame with the users, and starts the ReadCommand chain. It then polls serviceObj
            // about once a second until the connection fails, and accepts the next client.
            string errMsg = null;

            IPAddress localIp = IPAddress.Any;

            TcpClient tcpClient = null;
            TcpListener tcpListener = null;

            BinaryWriter binWriter = null;
            NetworkStream networkStream = null;

            // int.TryParse writes monPortNum directly, so a non-numeric registry value leaves it 0
            // rather than 12126.
            string value = ModifyRegistry.Read("SelteviaLmMonitorPort");
            if (!string.IsNullOrEmpty(value))
            {
                int.TryParse(value, out monPortNum);
            }

            // IPAddress.TryParse sets localIp to null when the text does not parse; localIp is
            // used only by the fallback bind below.
            if (!string.IsNullOrEmpty(serviceObj.ListeningIp))
            {
                IPAddress.TryParse(serviceObj.ListeningIp, out localIp);
            }
          
            try
            {
                // The first bind uses the port alone on all interfaces. Only a SocketException
                // triggers a second try bound to localIp; the other two failures just log attempt
                // #1.
                tcpListener = new TcpListener(monPortNum);
                tcpListener.Start();
            }
            catch (ArgumentOutOfRangeException ex)
            {
                tcpListener = null;

                errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nActualValue - {3}\nParamName - {4}\nSource - {5}", 1, "ArgumentOutOfRangeException", ex.Message, ex.ActualValue, ex.ParamName, ex.Source);
                write2LogFile(errMsg, "SelteviaMonitor", true);
            }
            catch (InvalidOperationException ex)
            {
                tcpListener = null;

                errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nTargetSite - {3}\nHelpLink - {4}\nSource - {5}", 1, "InvalidOperationException", ex.Message, ex.TargetSite, ex.HelpLink, ex.Source);
                write2LogFile(errMsg, "SelteviaMonitor", true);
            }
            catch (SocketException ex)
            {
                tcpListener = null;
                
                errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}", 1, "SocketException", ex.Message, ex.ErrorCode, ex.HelpLink, ex.Source, ex.NativeErrorCode, ex.SocketErrorCode);
                write2LogFile(errMsg, "SelteviaMonitor", true);

                try
                {
                    tcpListener = new TcpListener(localIp, monPortNum);
                    tcpListener.Start();
                }

                catch (SocketException ex1)
                {
                    tcpListener = null;

                    errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}", 2, "SocketException", ex1.Message, ex1.ErrorCode, ex1.HelpLink, ex1.Source, ex1.NativeErrorCode, ex1.SocketErrorCode);
                    write2LogFile(errMsg, "SelteviaMonitor", true);
                }
                catch (Exception ex1)
                {
                    tcpListener = null;

                    errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nHelpLink - {3}\nSource - {4}", 2, "Exception", ex1.Message, ex1.HelpLink, ex1.Source);
                    write2LogFile(errMsg, "SelteviaMonitor", true);
                }

            }

            // Without a bound listener, the thread logs and ends, and no monitor client can
            // connect until startSrv starts a new monitor thread.
            if (tcpListener == null)
            {
                write2LogFile("Close Monitor Listener !", "SelteviaMonitor", true);
                return;
            }
          
            try
            {
                while (true)
                {
                    // Blocks until a client connects; the next client waits until this client's
                    // session loop ends.
                    tcpClient = tcpListener.AcceptTcpClient();
                    if (tcpClient != null)
                    {
                        networkStream = tcpClient.GetStream();
                        binWriter = new BinaryWriter(networkStream);

                        try
                        {
                        // Each frame is a three-letter tag followed by the payload, here SRT plus
                        // the tick count of the server time.
                        string startTime = serviceObj.GetServerTime().Ticks.ToString();

                        if (!string.IsNullOrEmpty(startTime))
                        {    
                            sendMonitorData(binWriter, networkStream, "SRT" + startTime);
                        }

                        string users = serviceObj.GetUpdatedUsers();

                        if (!string.IsNullOrEmpty(users))
                        {
                            sendMonitorData(binWriter, networkStream, "ACP" + users);
                        }

                        // InitSync(true) is called once for each accepted client, while
                        // InitSync(false) runs only after the accept loop exits.
                        serviceObj.InitSync(true);

                        CommandPacket request = new CommandPacket(networkStream, binWriter); 
                        if (networkStream.CanRead)
                        {
                            // ReadCommand re-arms the read after each command, so this one
                            // BeginRead keeps commands flowing for the whole connection.
                            networkStream.BeginRead(request.readBuffer, 0, request.readBuffer.Length, new AsyncCallback(ReadCommand), request);
                        }
                        }
                        catch (Exception ex)
                        {
                            // A failure while sending the greeting frames closes this client and
                            // goes back to accepting.
                            write2LogFile(ex.Message, "SelteviaMonitor", true);
                            binWriter.Close();
                            networkStream.Close();
                            tcpClient.Close();
                            continue;
                        }

                        // Each pass of the session loop sends any pending error (ERR) and updated
                        // user list (USR), waits a second, then checks the socket. The loop is
                        // left only through an exception.
                        while (true)
                        {
                            try
                            {
                                bool data = false;

                                string error = serviceObj.GetNextError();
                                if (!string.IsNullOrEmpty(error))
                                {
                                    sendMonitorData(binWriter, networkStream, "ERR" + error);
                                    data = true;
                                }

                                string userList = serviceObj.GetUpdatedUsers();
                                if (!string.IsNullOrEmpty(userList))
                                {
                                    sendMonitorData(binWriter, networkStream, "USR" + userList);
                                    data = true;
                                }

                                Thread.Sleep(1000);

                                // Connected reports the state as of the last socket operation; a
                                // false value is raised as a SocketException, so the same catch
                                // ends the session.
                                if (!tcpClient.Connected)
                                {
                                    throw new SocketException((int)SocketError.ConnectionAborted);
                                }

                                if (!data)
                                {
                                    // A quiet pass sends the $$$ keep-alive frame, so a broken
                                    // connection still surfaces as a write failure.
                                    sendDummy(binWriter, networkStream);
                                }
                            }
                            catch (SocketException ex)
                            {
                                write2LogFile("There is a problem with the connection between the server and the license monitor. Please check your network settings or firewall.", "SelteviaMonitor", true);
                                write2LogFile("Socket error number " + ex.SocketErrorCode.ToString(), "SelteviaMonitor", true);
                                break;
                            }
                            catch (IOException ex)
                            {
                                write2LogFile("There is a problem with the connection between the server and the license monitor. Please check your network settings or firewall.", "SelteviaMonitor", true);
                                write2LogFile("IO error number " + ex.HResult.ToString(), "SelteviaMonitor", true);
                                break;
                            }
                            catch (Exception e)
                            {
                                write2LogFile(e.Message, "SelteviaMonitor", true);
                                break;
                            }

                        }

                        // Closing the stream makes the pending read complete with zero bytes or an
                        // exception, so ParseCommand returns false and the read chain stops.
                        binWriter.Close();
                        binWriter = null;

                        networkStream.Close();
                        networkStream = null;

                        tcpClient.Close();
                        tcpClient = null;
                    }
                }
            }
            catch (ThreadAbortException e)
            {
                // stopSrv's Abort lands here. The runtime re-raises ThreadAbortException at the
                // end of this catch, so the InitSync(false) below is skipped on abort.
                write2LogFile("Abort To Listen on Monitor port. Exp = " + e.Message);
            }
            catch (Exception e)
            {
                write2LogFile("Stop To Listen on Monitor port. Exp = " + e.Message);
            }

            serviceObj.InitSync(false);
        }

        /// <summary>
        /// Async read callback for a monitor connection. Commands are case-insensitive: REMOVEUSER
        /// calls RemoveUser for each argument, USERLIST replies with an LST frame, and others are
        /// ignored. A failed parse (closed stream, zero bytes or an error) returns without
        /// re-arming, which ends the chain for that connection.
        /// </summary>
        public void ReadCommand(IAsyncResult result)
        {
            object _obj = result.AsyncState;
            if (_obj == null || !(_obj is CommandPacket))
            {
                return;
            }

            CommandPacket packet = _obj as CommandPacket;

            if (packet.ParseCommand(result))
            {
                try
                {
                switch (packet.Command.ToUpper())
                {
                    case "REMOVEUSER":
                        foreach (var item in packet.Args)
                        {
                            this.RemoveUser(item);
                        }
                        break;
                    case "USERLIST":
                        var userList = serviceObj.GetUserNameList();
                        sendMonitorData(packet.binWriter, packet.readStream, "LST" + userList);
                        break;
                    default:
                        break;
                }
                }
                catch (Exception ex)
                {
                    write2LogFile("Exception In ReadCommand. Exp = " + ex.Message, "SelteviaMonitor", true);
                }
            }
            else
            {
                return;
            }

            try
            {
                // A fresh packet gets a clean buffer and byte count for the next read on the same
                // stream and writer.
                var newPacket = new CommandPacket(packet.readStream, packet.binWriter);

                if (packet.readStream.CanRead)
                {
                    packet.readStream.BeginRead(newPacket.readBuffer, 0, newPacket.readBuffer.Length, new AsyncCallback(ReadCommand), newPacket);
                }
            }
            catch (Exception e)
            {
                write2LogFile("Exception In BeginRead. Exp = " + e.Message, "SelteviaMonitor", true);
            }

        }

        /// <summary>
        /// Writes one frame: the string length as a 4-byte little-endian int through BinaryWriter,
        /// then the ASCII bytes, so "USRab" is 5 followed by five bytes. The length counts
        /// characters, which matches the byte count for ASCII text.
        /// </summary>
        private void sendMonitorData(BinaryWriter binWriter, NetworkStream networkStream, string data)
        {
            if (binWriter == null)
            {
                return;
            }
            // Held so that frames from the monitor thread and from the ReadCommand callback cannot
            // interleave on the stream.
            lock (syncObj)
            {
                write2LogFile("Write To Socket - " + data, "SelteviaMonitor", true);

                if (!string.IsNullOrEmpty(data))
                {
                    binWriter.Write(data.Length);
                    networkStream.Write(Encoding.ASCII.GetBytes(data), 0, data.Length);
                }
            }
        }
        /// <summary>
        /// Keep-alive frame: length 3 followed by three $ characters.
        /// </summary>
        private void sendDummy(BinaryWriter binWriter, NetworkStream networkStream)
        {
            binWriter.Write(3);
            networkStream.Write(Encoding.ASCII.GetBytes("$$$"), 0, 3);
        }

        /// <summary>
        /// The first check runs 20 seconds after this call; the infinite period makes the timer
        /// fire once until ManageAutoReturn sets a new due time.
        /// </summary>
        public void StartAutoReturnTimer(XmlBridge xmlSrv)
        {
            TimerAutoReturn = new Timer(ManageAutoReturn, xmlSrv, TimeSpan.FromSeconds(20), Timeout.InfiniteTimeSpan);
        }

        private void ManageAutoReturn(object state)
        {
            var xmlSrv = state as XmlBridge;
            if (xmlSrv == null)
            {
                return;
            }

            // With nothing borrowed, the timer is disposed and auto-return checks stop until
            // StartAutoReturnTimer is called again.
            if (!xmlSrv.HasBorrowedItems())
            {
                TimerAutoReturn.Dispose();
                TimerAutoReturn = null;
                return;
            }

            // Each borrowed entry whose ExpDate is already past in UTC is returned now.
            foreach (var user in xmlSrv.BorrowedDict.Values)
            {
                if (DateTime.UtcNow > user.ExpDate)
                {
                    AutoReturn(xmlSrv, user);
                }
            }

            try
            {
                var minDate = xmlSrv.GetBorrowedMinDate();

                // Rearms for the earliest expiry still recorded; any exception while computing or
                // applying that due time is swallowed.
                TimerAutoReturn.Change(minDate.Subtract(DateTime.UtcNow), Timeout.InfiniteTimeSpan);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns one expired borrow, but only when serviceObj knows the user. It removes the
        /// borrowed licence through a SelteviaMessage, logs the outcome with LOGFMT_AUTO_RETURN,
        /// then calls the library's auto-return on the licence file in the licence folder. Every
        /// exception is swallowed.
        /// </summary>
        private void AutoReturn(XmlBridge xmlSrv, DraroLia.EndPoint item)
        {
            try
            {
                // The client tuple is the user's IP followed by :0 as the port.
                var tuple = string.Format("{0}:0", item.UserIP);
                var user = serviceObj.getUserByName(item.UserName);

                if (user != null)
                {
                    var msg = new SelteviaMessage(new ClientHandler(null, this, xmlSrv, 0, null, tuple), this, item.ProdName, null);
                    int iStatus;
                    // The logged result is "OK." on success; otherwise it is "ERR." followed by
                    // the status, for example "ERR. 19".
                    var retVal = msg.RemoveBorrowLicence(user, item.UserIP, item.Licence, out iStatus) ? "OK." : "ERR. " + iStatus.ToString();
                    var s = string.Format(LogFormat.LOGFMT_AUTO_RETURN, DateTime.Now, item.UserName, item.Licence, retVal);
                    this.trace2LogFile(s);

                    var licPath = Path.Combine(XmlBridge.GetLicFolder(), item.Licence);

                    // Runs even when RemoveBorrowLicence failed; its status overwrites iStatus and
                    // is not checked.
                    DraroLia.SelteviaLmInterface.SelteviaLmAutoReturn(item.ProdName, licPath, item.UserKey, out iStatus);
                }
            }
            catch
            {
            }
        }
    }
}
