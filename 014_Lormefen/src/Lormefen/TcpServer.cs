/*
 * Runs a TCP licence-request server. A listener thread accepts connections and gives each remote
 * endpoint its own ClientHandler thread, keyed by its "address:port" string in a
 * ConcurrentDictionary that the server and every handler share. Each handler reads framed or
 * unframed requests and passes them to SelteviaMessage, which handles them against a user record
 * from the ServiceObj; the handler then writes back a Blowfish-encrypted reply. A separate reclaim
 * thread periodically drops service users whose handler is missing or no longer alive, and each
 * handler removes its own entry when its session ends. StopListening clears the loop flags and
 * then closes sockets and interrupts threads so that blocked threads wake up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Configuration.Install;
using System.Diagnostics;
using DraroLia;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Collections.Concurrent;

namespace Lormefen
{
    public class TcpServer
    {
        /// <summary>
        /// Static counter shared by every TcpServer instance. It is bumped once for each restored
        /// borrowed user and once for each accepted connection, and the new value becomes that
        /// user's ID.
        /// </summary>
        static int UserCnt = 0;
        /// <summary>
        /// Default port, replaced in StartListening when the registry holds a port value.
        /// </summary>
        private Int32 portNum = 10106;
        TcpListener listener;
        /// <summary>
        /// Used only for the second bind attempt in DoListen, after binding to the port alone fails
        /// with a SocketException.
        /// </summary>
        private IPAddress localIp = IPAddress.Any;

        public Int32 Port
        {
            get { return portNum; }
        }

        /// <summary>
        /// Keyed by the socket's remote endpoint string. Handlers receive this same instance in
        /// Start and remove their own entry when they end, and Reclaim reads it to decide which
        /// service users are orphaned.
        /// </summary>
        private ConcurrentDictionary<string, ClientHandler> ClientSockets = new ConcurrentDictionary<string, ClientHandler>();

        /// <summary>
        /// Loop flags checked by DoListen and Reclaim. StopListening clears them and then wakes the
        /// threads, because a cleared flag alone does not interrupt a blocked accept or sleep.
        /// </summary>
        private Boolean ContinueListen = true;
        private Boolean ContinueReclaim = true;

        Thread ThreadReclaim = null;
        Thread listenerThread = null;

        private TraceSrv traceSrv;
        private XmlBridge xmlSrv;
        private HostIdSrv hostIdSrv;

        /// <summary>
        /// Wires the tracer's RemoveUser callback to RemoveUserByName, so code that holds only the
        /// TraceSrv can disconnect a user by name.
        /// </summary>
        public TcpServer(TraceSrv _traceSrv, XmlBridge _xmlSrv)
        {
            xmlSrv = _xmlSrv;
            traceSrv = _traceSrv;
            hostIdSrv = new HostIdSrv(traceSrv);

            // Register callback delegate
            traceSrv.RemoveUser = new TraceSrv.RemoveUserDelegate(RemoveUserByName);
        }   

        #region Connection & disconnection
        public void StartListening()        
        {
            // Registry values, when present, override the bind address and port before the
            // listener thread reads them.
            string str = ModifyRegistry.Read("SelteviaLmLocalIp");
            string lmPort = ModifyRegistry.Read("AlveNorPort");

            if (!string.IsNullOrEmpty(str))
            {
                IPAddress.TryParse(str, out localIp);
            }

            if (!string.IsNullOrEmpty(lmPort))
            {
                Int32.TryParse(lmPort, out portNum);
            }

            // The listener thread is created once and reused. DoListen runs on it and blocks in
            // AcceptTcpClient.
            if (listenerThread == null)
            {
                listenerThread = new Thread(new ThreadStart(DoListen));
            }
            listenerThread.Start();

            // Starts the host ID service whose message and result handlers read through getHostid.
            // Reclaim then runs on its own thread, looping every 46 seconds until ContinueReclaim
            // is cleared.
            hostIdSrv.startSrv();
            Thread.Sleep(100);
            // Begin procese of reclaiming the users ...
            ThreadReclaim = new Thread(new ThreadStart(Reclaim));
            ThreadReclaim.Start();
        }

        public void StopListening()
        {
            // The flag is cleared first so that when listener.Stop below makes AcceptTcpClient
            // throw, the accept loop sees the cleared flag on its next check and exits.
            ContinueListen = false;
            traceSrv.write2LogFile("Stop All Tcp Clients ... ");

            // Stop closes each live handler's socket, so the handler's own Process thread fails
            // its read, runs its cleanup and removes its entry. Alive is checked again right after
            // Stop only to log the outcome.
            foreach (ClientHandler ch in ClientSockets.Values)
            {
                if (ch.Alive)
                {
                    ch.Stop();
                    if (ch.Alive)
                    {
                        traceSrv.write2LogFile("Client #" + ch.Point + " Failed To Stop!");
                    }
                    else
                    {
                        traceSrv.write2LogFile("Client #" + ch.Point + " Stoped!");
                    }
                }
            }
            // The dictionary is emptied here whether or not the handler threads have finished
            // their own removal.
            ClientSockets.Clear();

            if (listener != null)
            {
                // Stopping the listener unblocks a pending AcceptTcpClient on the listener thread,
                // which then throws into DoListen's catch blocks.
                listener.Stop();
                traceSrv.write2LogFile("Server #" + listener.LocalEndpoint + " Stoped !");
                listener = null;
            }

            if (listenerThread != null)
            {
                if (listenerThread.IsAlive)
                {
                    try
                    {
                        listenerThread.Abort();
                    }
                    catch (Exception)
                    {
                        traceSrv.trace2EventLog("Can't Stop listenerThread.");
                    }
                }
                listenerThread = null;
            }

            if (hostIdSrv != null)
            {
                if (hostIdSrv.IsAlive)
                {
                    try
                    {
                        hostIdSrv.stopSrv();
                    }
                    catch (Exception)
                    {
                        traceSrv.write2LogFile("Can't Stop HostSrv.");
                    }
                }
                listenerThread = null;
            }

            if (ThreadReclaim != null)
            {
                // Clearing the flag and then interrupting wakes Reclaim out of its 46-second
                // sleep. Reclaim swallows the ThreadInterruptedException, sees the cleared flag
                // and exits. Abort is only a fallback if the thread is still alive.
                ContinueReclaim = false;
                try
                {
                    ThreadReclaim.Interrupt();
                }
                catch (Exception ex) { }
                try
                {
                    if (ThreadReclaim.IsAlive)
                    {
                        ThreadReclaim.Abort();
                    }
                }
                catch (Exception ex) { }
            }
        }

        /// <summary>
        /// Binds the listener, restores borrowed licences recorded in xmlSrv, then accepts
        /// connections until ContinueListen is cleared or four accept errors occur in a row. The
        /// first bind uses the port alone. Only a SocketException triggers a retry on localIp with
        /// the same port. If both attempts fail, the method logs and returns without listening.
        /// </summary>
        public void DoListen()
        {
            string errMsg = null;
            ClientSockets.Clear();
            ServiceObj serviceHndl = traceSrv.ServiceObject;

            try
            {
                // The single-argument TcpListener constructor listens on all local addresses for
                // the given port.
                listener = new TcpListener(portNum);
                listener.Start();
            }
            catch (ArgumentOutOfRangeException ex)
            {
                listener = null;
                errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nActualValue - {3}\nParamName - {4}\nSource - {5}"
                    , 1, "ArgumentOutOfRangeException", ex.Message, ex.ActualValue, ex.ParamName, ex.Source);
                traceSrv.write2LogFile(errMsg);
            }
            catch (InvalidOperationException ex)
            {
                listener = null;
                errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nTargetSite - {3}\nHelpLink - {4}\nSource - {5}"
                    , 1, "InvalidOperationException", ex.Message, ex.TargetSite, ex.HelpLink, ex.Source);
                traceSrv.write2LogFile(errMsg);
            }
            catch (SocketException ex)
            {
                listener = null;
                errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}\nPort - {8}."
                    , 1
                    , "SocketException"
                    , ex.Message
                    , ex.ErrorCode
                    , ex.HelpLink
                    , ex.Source
                    , ex.NativeErrorCode
                    , ex.SocketErrorCode
                    , portNum);
                traceSrv.write2LogFile(errMsg);

                try
                {
                    listener = new TcpListener(localIp, portNum);
                    listener.Start();
                }
                catch (SocketException ex2)
                {
                    listener = null;
                    errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}"
                        , 2
                        , "SocketException"
                        , ex2.Message
                        , ex2.ErrorCode
                        , ex2.HelpLink
                        , ex2.Source
                        , ex2.NativeErrorCode
                        , ex2.SocketErrorCode);
                    traceSrv.write2LogFile(errMsg);
                }
                catch (Exception ex2)
                {
                    listener = null;
                    errMsg = string.Format("#{0}) {1}!\nMsg - {2}\nHelpLink - {3}\nSource - {4}"
                        , 2
                        , "Exception"
                        , ex2.Message
                        , ex2.HelpLink
                        , ex2.Source);
                    traceSrv.write2LogFile(errMsg);
                }
            }

            // Every failed bind path above leaves listener null, so this one check covers all of
            // them.
            if (listener == null)
            {
                traceSrv.write2LogFile("Tcp Server Failed To Launch !");
                // No port to listen !!!
                return;
            }

            if (listener.LocalEndpoint != null)
            {
                traceSrv.setListenIP(listener.LocalEndpoint.ToString());
            }

            traceSrv.write2LogFile(string.Format("Waiting On {0} for a connection...",listener.LocalEndpoint.ToString()));

            // For each valid borrowed entry, a user is created with a new ID, and every licence
            // usage item whose file name matches the entry's licence forms a group. The group is
            // all-or-nothing: every item must pass CheckBorrowedItem before any is grabbed. The
            // auto-return timer is started only after a whole group has been grabbed.
            if (!xmlSrv.BorrowedDict.IsNullOrEmpty())
            {
                foreach (var objEndPoint in xmlSrv.BorrowedDict.Values)
                {
                    if (objEndPoint.IsValid)
                    {
                        ++UserCnt;
                        User user = serviceHndl.CreateUser(User.UNDEFINED_APPID, UserCnt, objEndPoint.UserIP, objEndPoint.UserName);
                        user.AddNewUser(objEndPoint.UserIP, 99999, objEndPoint.UserName);

                        // Only the file name part is compared and case is ignored. For example, a
                        // Licence of "a.lic" matches an item whose LicenseFilename is
                        // "C:\x\A.LIC".
                        var relatedItems = serviceHndl.LicUsageItems.Where(x => string.Compare(objEndPoint.Licence, Path.GetFileName(x.LicenseFilename), StringComparison.OrdinalIgnoreCase) == 0).ToList();
                        if (!relatedItems.IsNullOrEmpty())
                        {
                            bool ok = true;
                            foreach (var relatedItem in relatedItems)
                            {
                                SelteviaMessage msg = new SelteviaMessage(null, traceSrv, relatedItem.ProdName, relatedItem.ProdVersion);
                                ok = msg.CheckBorrowedItem(user, relatedItem);
                                if (!ok)
                                {
                                    break;
                                }
                            }
                            if (ok)
                            {
                                // All items in group
                                foreach (var relatedItem in relatedItems)
                                {
                                    SelteviaMessage msg = new SelteviaMessage(null, traceSrv, relatedItem.ProdName, relatedItem.ProdVersion);
                                    msg.GrabBorrowedItem(user, relatedItem);
                                }
                                traceSrv.StartAutoReturnTimer(xmlSrv);
                            }
                        }
                    }
                }
            }

            // Counts consecutive failures of the accept loop, and any accepted client resets it to
            // zero. Each failure logs and waits 100 ms. A failure that arrives when the count is
            // already 3 clears ContinueListen, so the fourth error in a row stops listening.
            int errorCount = 0;
            while (ContinueListen)
            {
                try
                {
                    TcpClient acceptedClient = listener.AcceptTcpClient();                    
                    if (acceptedClient != null)
                    {
                        errorCount = 0;
                        // This remote "address:port" string is the connection's key here, in the
                        // service's user list and in Reclaim.
                        string remoteEndPt = acceptedClient.Client.RemoteEndPoint.ToString();
                        ClientHandler clientCTX = null;

                        // A new connection from an endpoint already in the dictionary is logged
                        // and closed, and the existing handler is kept. The user counter is not
                        // bumped in that case.
                        if (ClientSockets.ContainsKey(remoteEndPt))
                        {
                            if (!ClientSockets.TryGetValue(remoteEndPt, out clientCTX))
                            {
                                continue;
                            }
                            else
                            {
                                int uid = (clientCTX != null) ? clientCTX.UserID : -1;
                                bool alive = (clientCTX != null) ? clientCTX.Alive : false;
                                traceSrv.write2LogFile(string.Format("Client From #{0} Accepted & Already Exist !!! ,UserID #{1} UserAlive #{2} ClientObj#{3}"
                                    , remoteEndPt
                                    , uid
                                    , alive
                                    , clientCTX != null)
                                    , "SelteviaLmUsers", true);

                                acceptedClient.Close();

                                continue;
                            }
                        }
                        
                        UserCnt++;
                        clientCTX = new ClientHandler(acceptedClient, traceSrv, xmlSrv, UserCnt, hostIdSrv, remoteEndPt);

                        // The handler is added before Start so it is already in the dictionary
                        // when its thread begins. Start returns the new thread's managed ID for
                        // the log.
                        ClientSockets.TryAdd(remoteEndPt, clientCTX);
                        try
                        {
                            int managedThreadId = clientCTX.Start(ClientSockets);
                            traceSrv.write2LogFile(string.Format("Client From #{0} Accepted ,UserID #{1} ThreadID #{2} UserList#{3}"
                                , remoteEndPt, UserCnt
                                , managedThreadId
                                , ClientSockets.Count)
                                , "SelteviaLmUsers", true);
                        }
                        catch (Exception ex)
                        {
                            traceSrv.write2LogFile("(DoListen - client.Start) Exception:" + ex.ToString());
                        }
                    }
                    else
                    {
                        traceSrv.write2LogFile("(DoListen - AcceptTcpClient) Retrun Null TCPClient -> Stop listening !!!.");
                        break;
                    }
                }
                catch (InvalidOperationException ex)
                {
                    traceSrv.write2LogFile("(DoListen - AcceptTcpClient) InvalidOperationException: " + ex.ToString());
                    if (errorCount == 3)
                        ContinueListen = false;
                    else
                    {
                        errorCount++;
                        Thread.Sleep(100);
                    }
                }
                catch (System.Net.Sockets.SocketException socketEx)
                {
                    traceSrv.write2LogFile("(DoListen) Socket Connection Closed !!!");
                    traceSrv.write2LogFile("Message             = " + socketEx.Message);
                    traceSrv.write2LogFile("ErrorCode           = " + socketEx.ErrorCode);
                    traceSrv.write2LogFile("NativeErrorCode     = " + socketEx.NativeErrorCode);
                    traceSrv.write2LogFile("Source              = " + socketEx.Source);
                    traceSrv.write2LogFile("StackTrace          = " + socketEx.StackTrace);
                    
                    if (errorCount == 3)
                    {
                        ContinueListen = false;
                    }
                    else
                    {
                        errorCount++;
                        Thread.Sleep(100);
                    }
                }
                catch (Exception ex)
                {
                    traceSrv.write2LogFile("(DoListen) Exception:" + ex.ToString());
                    if (errorCount == 3)
                        ContinueListen = false;
                    else
                    {
                        errorCount++;
                        Thread.Sleep(100);
                    }
                }
            }
            // Stops the listener once the loop has ended. Exceptions are ignored here, including
            // the case where StopListening has already stopped and cleared the listener.
            try
            {
                listener.Stop();
            }
            catch { }
        }

        /// <summary>
        /// Every 46 seconds, compares the service's user keys against the handler dictionary. When
        /// a key's handler no longer has a live thread and connected socket, that handler's
        /// removeUser runs and releases its items. A key with no handler is removed from the
        /// service directly. Empty keys are skipped, and a null list simply waits for the next
        /// round.
        /// </summary>
        private void Reclaim()
        {
            ServiceObj hsService = traceSrv.ServiceObject;

            while (ContinueReclaim)
            {
                string[] usersIpList = hsService.getUsersIpList();
                if (usersIpList != null)
                {
                    for (int i = 0; i < usersIpList.Length; ++i)
                    {
                        if (!string.IsNullOrEmpty(usersIpList[i]))
                        {
                            ClientHandler reclaimCli;
                            if (ClientSockets.TryGetValue(usersIpList[i], out reclaimCli))
                            {
                                // User client is not alive
                                if (!reclaimCli.Alive)
                                {
                                    reclaimCli.removeUser();
                                }
                            }
                            else
                            {
                                hsService.removeUser(usersIpList[i]);
                            }
                        }
                    }
                }

                try
                {
                    // StopListening interrupts this sleep. The exception is swallowed and the loop
                    // re-checks ContinueReclaim.
                    Thread.Sleep(TimeSpan.FromSeconds(46));
                }
                catch (Exception ex) { }
            }
        }

        #endregion

        /// <summary>
        /// Stops the first connected handler whose UserName equals the given name exactly, with
        /// case significant. Stop only closes the socket; the handler's own thread then ends its
        /// session and removes the user. The outcome ("Success", or "Failure" with a reason) is
        /// logged through LOGFMT_REMOVE_USER, together with the handler's endpoint when one was
        /// found.
        /// </summary>
        internal void RemoveUserByName(string userName)
        {
            var result = "Failure";
            ClientHandler _client = null;

            if (!ClientSockets.IsNullOrEmpty() && !ClientSockets.Values.IsNullOrEmpty())
            {
                // Go trough all connected users
                foreach (var client in ClientSockets.Values)
                {
                    if (client.UserName == userName)
                    {
                        _client = client;
                        break;
                    }
                }
                if (_client != null)
                {
                    _client.Stop();
                    result = "Success";
                }
                else
                {
                    result += ":User Not Found.";
                }
            }
            else
            {
                result += ":There are No Users.";
            }

            traceSrv.trace2LogFile(string.Format(LogFormat.LOGFMT_REMOVE_USER
                , DateTime.Now
                , userName
                , (_client != null) ? _client.Point : string.Empty
                , result));
        }
    }

    /// <summary>
    /// Owns one accepted connection and the thread that serves it. Start must be called once with
    /// the server's shared dictionary, and it launches Process. Process reads requests and sends
    /// replies. On exit it closes the socket, marks the user disconnected and calls removeUser,
    /// which releases grabbed items and deletes the dictionary entry.
    /// </summary>
    internal class ClientHandler
    {
        private Int32 cliPort;
        private String cliPoint,cliIpAdress;
        private Boolean ContinueProcess;
        HostIdSrv hostSrv;
        private String productName;

        /// <summary>
        /// User record for this endpoint. It is looked up or created from the ServiceObj on the
        /// first request that builds successfully, and removeUser sets it back to null.
        /// </summary>
        User cliUser;

        private Thread ClientThread;
        private TraceSrv traceSrv;

        /// <summary>
        /// Size of a framed header: 3 prefix characters, 3 version digits, 10 body-length digits
        /// and 2 trailing characters, 18 bytes in all.
        /// </summary>
        public static int HEADER_LENGTH = 18;
        private const string HEADER_PREFIX = "VER";

        private TcpClient ClientSocket;
        ConcurrentDictionary<string, ClientHandler> ClientSockets;
        ServiceObj serviceObj;
        /// <summary>
        /// usrEnteringTime feeds the session duration logged at the end. lastSendingTime is updated
        /// after each reply and read by keepAlive.
        /// </summary>
        private DateTime usrEnteringTime, lastSendingTime;
        int userID;
        private string assemblyVersion = string.Empty;

        public XmlBridge xmlSrv;

        public ClientHandler(TcpClient _clientSocket, TraceSrv _traceSrv, XmlBridge _xmlSrv, int _userId, HostIdSrv _hostSrv, string _clientIp)
        {
            xmlSrv = _xmlSrv;
            traceSrv = _traceSrv;
            hostSrv = _hostSrv;
            ClientSocket = _clientSocket;
            cliPoint = _clientIp;
            userID = _userId;
            serviceObj = traceSrv.ServiceObject;
            usrEnteringTime = lastSendingTime = DateTime.Now;
            // cliIpAdress and cliPort are passed by ref for SpiltIp to fill from the endpoint
            // string.
            DraroLia.User.SpiltIp(cliPoint, ref cliIpAdress, ref cliPort);
        }

        public void addReq(string ip, string stat, string type)
        {
        }

        /// <summary>
        /// Returns the UTF-8 text of a base64 string, or an empty string when the input is not
        /// valid base64.
        /// </summary>
        public string base64Decode(string data)
        {
            try
            {
                var base64EncodedBytes = System.Convert.FromBase64String(data);
                return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Accepts "name;appid". When the text after the first ';' parses as an integer, the name
        /// and app ID are split: "user;12" gives name "user" and appid 12. When that text does not
        /// parse, the whole string stays the name and appid ends as 0, because TryParse zeroes its
        /// out value. With no ';' at all, appid stays -1. Any exception in this method is
        /// swallowed.
        /// </summary>
        public void buildNewUser(String userName)
        {
            try
            {
                var appid = -1;
                int pos = userName.IndexOf(';');
                if (pos >= 0)
                {
                    if(int.TryParse(userName.Substring(pos+1), out appid))
                    {
                        userName = userName.Substring(0, pos);
                    }
                }

                // A name starting with "~~~" has all of its leading '~' characters removed and the
                // rest base64-decoded. An invalid encoding yields an empty name, which is then not
                // added. Nothing is added while cliUser is still null.
                if (userName.StartsWith("~~~"))
                {
                    userName = userName.TrimStart(new char[] { '~' });
                    userName = base64Decode(userName);
                }

                if (cliUser != null && !string.IsNullOrEmpty(userName))
                {
                    cliUser.AddNewUser(cliPoint, appid, userName);
                }
            }
            catch (Exception ex)
            {
                // do nothing!
            }
        }

        /// <summary>
        /// Releases every item this endpoint has grabbed via handle_UnGrabAll, recording an error
        /// under the previous user name if that fails. It then removes the endpoint's user from the
        /// service and its entry from the shared dictionary. It runs both at the end of Process and
        /// from the server's Reclaim thread. Exceptions are swallowed, and cliUser is cleared
        /// afterwards either way.
        /// </summary>
        internal void removeUser()
        {
            string errMsg = null;
            try
            {
                // 1) Remove GrabbedItems
                string prevUserName = (cliUser != null) ? cliUser.Name : null;
                // Prepare msg to send
                SelteviaMessage unGrabAllMsg = new SelteviaMessage(this,traceSrv,null,null);
                try
                {
                    if (!unGrabAllMsg.handle_UnGrabAll(cliPoint, cliUser, productName, 0, null, out errMsg))
                    {
                        serviceObj.addError(new Error(userID, "Cannot release Client - " + cliPoint + " Items!", "", prevUserName));
                    }
                }
                catch (Exception ex) { }

                //2) Remove User
                if (serviceObj != null)
                {
                    serviceObj.removeUser(cliPoint);
                }

                ClientHandler tmpCli;
                ClientSockets.TryRemove(cliPoint, out tmpCli);
            }
            catch (Exception ex) { }
            cliUser = null;
        }

        /// <summary>
        /// Stores the server's dictionary, caches the assembly version for outgoing messages, and
        /// starts Process on a new thread, returning that thread's managed ID.
        /// </summary>
        public int Start(ConcurrentDictionary<string, ClientHandler> clientSocks)
        {
            ContinueProcess = true;

            ClientSockets = clientSocks;
            assemblyVersion = ResourcesBridge.GetFullStampVersion();
            
            ClientThread = new Thread(new ThreadStart(Process));
            ClientThread.Start();

            return ClientThread.ManagedThreadId;
        }

        /// <summary>
        /// Closing the socket makes a blocked stream.Read in Process fail, which sends the thread
        /// into its exception path and cleanup. Clearing the flag alone would not wake it.
        /// </summary>
        public void Stop()
        {
            ContinueProcess = false;
            ClientSocket.Close();
        }

        /// <summary>
        /// Serves requests until ContinueProcess is cleared, a request leaves the user's status at
        /// DISCONNECT, or any exception occurs. Each round reads an 18-byte header. For an unframed
        /// (V0) message it then reads the rest in a single read; for a framed one it reads exactly
        /// the body length the header declares. It then builds and handles the message and writes
        /// the encrypted reply, with a header in front for framed versions. Once the loop ends, the
        /// socket is closed and the user is marked disconnected and removed.
        /// </summary>
        public void Process()
        {
            if (ClientSocket != null)
            {
                // 960000 ms is 16 minutes. A read that waits longer throws, which ends the session
                // through the catch block.
                ClientSocket.ReceiveTimeout = 960000;             
                int loopxCnt = 0;
                var stream = ClientSocket.GetStream();

                while (ContinueProcess)
                {
                    // A fresh buffer each round, sized to the socket's receive buffer. This size
                    // also caps the body length a framed header may declare.
                    var bytesFromCliBuffer = new byte[ClientSocket.ReceiveBufferSize];

                    try
                    {
                        Int32 lenRead = 0;
                        Int32 bytesRead = 0;
                        Int32 msgLength = 0;
                        Int32 msgVersion = 0;
                        string msgVersionStr = string.Empty;
                        byte[] firstBy = new byte[HEADER_LENGTH];

                        if (stream.CanRead)
                        {
                            // 1) Read the first HEADER by using stream.Read
                            int temp = 0;
                            Int32 curByte = 0;
                            // Loops because a single Read may return fewer bytes than asked. A
                            // return of 0, meaning the peer closed, stops the loop with temp below
                            // 18.
                            while (temp < HEADER_LENGTH)
                            {
                                curByte = stream.Read(firstBy, temp, HEADER_LENGTH - temp);
                                if (curByte <= 0) break;
                                temp += curByte;
                            }

                            // 2) Parse HEADER & identify msg style
                            try
                            {
                                msgVersionStr = Encoding.ASCII.GetString(firstBy);
                                // "VER001" followed by ten length digits gives version 1. Text
                                // without the prefix, or with a non-numeric version field, leaves
                                // msgVersion at 0 and is handled as an unframed V0 message.
                                if (msgVersionStr.StartsWith(HEADER_PREFIX, StringComparison.OrdinalIgnoreCase))
                                {
                                    Int32.TryParse(msgVersionStr.Substring(3, 3), out msgVersion);
                                }
                            }
                            catch
                            {
                                msgVersion = 0;
                            }

                            // 3) V0 messages: Read the whole message;  V1/2 messages: Read the Body by what have been sent in HEADER
                            if (msgVersion == 0)
                            {
                                // For V0, the header bytes already read are the start of the
                                // message, so they are copied to the front and one Read appends
                                // whatever is available. If the peer closed before sending
                                // anything, temp is 0, Read returns 0 and lenRead is 0, which
                                // triggers the ConnectionAborted throw below.
                                Array.Copy(firstBy, bytesFromCliBuffer, temp);
                                lenRead = stream.Read(bytesFromCliBuffer, temp, ClientSocket.ReceiveBufferSize - temp);
                                lenRead += temp;
                            }
                            else
                            {
                                // 3.0) Get msg length to read from msg
                                Int32.TryParse(msgVersionStr.Substring(6, 10), out msgLength);
                                // A length field of "0000000040" means 40 body bytes to read. A
                                // negative value, or one above the buffer size, throws MessageSize
                                // and ends the session. A non-numeric field gives 0, so nothing is
                                // read and the zero-length check below ends the session.
                                if (msgLength < 0 || msgLength > bytesFromCliBuffer.Length)
                                {
                                    // Body length does not fit the receive buffer
                                    throw new SocketException((int)SocketError.MessageSize);
                                }

                                // 3.1) Read body accordingly to BODYLENGTH saved in HEADER
                                Int32 curByte2 = 0;
                                // Reads until the declared length has arrived. If the peer closes
                                // early, the loop stops with fewer bytes and the partial body is
                                // still processed.
                                while (lenRead < msgLength)
                                {
                                    curByte2 = stream.Read(bytesFromCliBuffer, lenRead, msgLength - lenRead);
                                    if (curByte2 <= 0) break;
                                    lenRead += curByte2;
                                }
                            }

                            // Zero bytes read is taken as a closed connection. The thrown
                            // exception sends control to the catch block that ends the session.
                            if (lenRead <= 0)
                            {
                                // Get to the catch segment with Exception
                                throw new SocketException((int)SocketError.ConnectionAborted);
                            }

                            loopxCnt = 0;
                        }
                        else
                        {
                            // When the stream is not readable, the loop retries every 100 ms.
                            // After 30 failures in a row, about 3 seconds, the loop ends.
                            loopxCnt++;
                            traceSrv.write2LogFile("Server can not READ from -> " + cliPoint + ", waiting ... ");
                            // Cannot stream.Read - loopx to try to read
                            Thread.Sleep(100);
                            if (loopxCnt >= 30)
                            {
                                ContinueProcess = false;
                            }
                            continue;
                        }

                        System.Diagnostics.Stopwatch stw = new System.Diagnostics.Stopwatch();
                        stw.Start();

                        if (lenRead > 0)
                        {
                            SelteviaMessage msgObject = new SelteviaMessage(this, bytesFromCliBuffer, lenRead,traceSrv);
                            msgObject.AsmVersion = assemblyVersion;
                            msgObject.MsgLength = msgLength;
                            msgObject.MsgVersion = msgVersion;

                            // Set Msg Object Type
                            if (!msgObject.BuildMsg())
                            {
                                // Unknown msg !!!
                                continue;
                            }

                            // The user is resolved lazily by endpoint, so an existing service user
                            // for this endpoint is reused before a new one is created.
                            if (cliUser == null)
                            {
                                cliUser = serviceObj.getUserByIp(cliPoint);
                                if (cliUser == null)
                                {
                                    cliUser = serviceObj.CreateUser(User.UNDEFINED_APPID, UserID, cliPoint, null);
                                }
                            }

                            // On CONNECT, each licence usage item that this user name has borrowed
                            // for the same product is counted as grabbed for this endpoint via
                            // IncrGrabItems. Borrowed entries are keyed by user name and licence
                            // file name.
                            if(msgObject.GetMsgType() == "CONNECT" && !serviceObj.LicUsageItems.IsNullOrEmpty() && !xmlSrv.BorrowedDict.IsNullOrEmpty())
                            {                                
                                foreach (var licini in serviceObj.LicUsageItems)
                                {
                                    EndPoint objEndPoint = null;
                                    xmlSrv.BorrowedDict.TryGetValue(Tuple.Create(cliUser.Name, Path.GetFileName(licini.LicenseFilename)), out objEndPoint);
                                    if (objEndPoint != null && licini.ProdName == objEndPoint.ProdName)
                                    {
                                        cliUser.IncrGrabItems(cliPoint, licini.PackageName, licini.ProdName, licini.LicenseFilename,true);
                                    }
                                }
                            }

                            // A failed handling records an error under the user name, or the
                            // endpoint when there is no name. A successful one refreshes the user
                            // in the service.
                            bool handleResult = msgObject.handleMsg(cliUser, cliPoint);

                            // Error Control
                            if (!handleResult && serviceObj != null)
                            {
                                serviceObj.addError(new Error(userID, msgObject.GetMsgType() + ": Request Process Failed", "",
                                    cliUser != null && !string.IsNullOrEmpty(cliUser.Name) ? cliUser.Name : cliPoint));
                            }

                            if (handleResult && serviceObj != null)
                            {
                                serviceObj.updateUser(cliPoint);
                            }

                            // V1: Encapsulate Response
                            if (msgObject.MsgVersion > 0)
                            {
                                Int32 msgResLen = Encoding.ASCII.GetByteCount(msgObject.MsgResponse);
                                Int32 msgResLenAlign8 = msgResLen + ((msgResLen % 8) == 0 ? 0 : (8 - (msgResLen % 8)));
                                string header = string.Format("{0,3}{1:D3}{2:D10}{3,2}", HEADER_PREFIX, msgObject.MsgVersion, msgResLenAlign8, "00");
                                byte[] bytesHdr = Encoding.ASCII.GetBytes(header);
                                if (stream.CanWrite)
                                    stream.Write(bytesHdr, 0, bytesHdr.Length);
                            }

                            // Encrypt the response, in order to preserve the COMM channel secured
                            var bytesResponse = EncryptResponse(msgObject.MsgResponse);
                            if (bytesResponse == null)
                            {
                                continue;
                            }

                            if (stream.CanWrite)
                                stream.Write(bytesResponse, 0, bytesResponse.Length);
                            lastSendingTime = DateTime.Now;

                            // disconnection
                            if (cliUser != null && cliUser.Status.ToUpper() == "DISCONNECT")
                            {
                                ContinueProcess = false;
                            }
                        }

                        stw.Stop();
                        traceSrv.write2LogFile(string.Format("Duration: {0:0.000} sec\n", stw.Elapsed.TotalSeconds));

                        Thread.Sleep(50);   // 50ms
                    }
                    catch (Exception ex)
                    {
                        // Any exception ends the session. An error naming the user (or the
                        // endpoint when there is no name) is recorded and the session duration is
                        // logged. When the user has a product name, a connection-end line is
                        // traced with the app ID for the remote port. IOException and
                        // SocketException details are logged further, and a failure while logging
                        // is itself caught.
                        string userName = cliPoint;
                        if (cliUser != null && !string.IsNullOrEmpty(cliUser.Name))
                        {
                            userName = cliUser.Name;
                        }
                        if (serviceObj != null)
                        {
                            serviceObj.addError(new Error(userID, "Client Connection Broken!", "", userName));
                        }

                        TimeSpan duration = DateTime.Now.Subtract(usrEnteringTime);
                        traceSrv.write2LogFile(string.Format("End Session - User:<{0}><{1}>, Duration:{2}, Reason:{3} "
                            , userID
                            , userName
                            , duration.ToString()
                            , ex.Message));

                        int appID = -1,port = -1;
                        try
                        {
                            if (ClientSocket.Client != null)
                            {
                                var endPointData = ClientSocket.Client.RemoteEndPoint as IPEndPoint;
                                if (endPointData != null)
                                {
                                    port = endPointData.Port;
                                }

                                if (cliUser != null)
                                {
                                    appID = cliUser.GetAppId(port);
                                }

                                if (cliUser != null && !string.IsNullOrEmpty(cliUser.ProductName))
                                {
                                    traceSrv.trace2LogFile(string.Format(LogFormat.LOGFMT_CONNECTION_END
                                        , DateTime.Now
                                        , (userName != null) ? userName : "No User"
                                        , appID));
                                }
                            }

                            if (ex is IOException)
                            {
                                traceSrv.write2LogFile("InnerException Type = " + ex.InnerException.GetType().FullName);
                                traceSrv.write2LogFile("InnerException Msg  = " + ex.InnerException.Message);
                                traceSrv.write2LogFile("Source     = " + ex.Source);
                                traceSrv.write2LogFile("StackTrace = " + ex.StackTrace);
                            }
                            else if (ex is System.Net.Sockets.SocketException)
                            {
                                System.Net.Sockets.SocketException exx = ex as System.Net.Sockets.SocketException;

                                traceSrv.write2LogFile("InnerException Type = SocketException.");
                                traceSrv.write2LogFile("InnerException Msg  = " + exx.Message);
                                traceSrv.write2LogFile("ErrorCode           = " + exx.ErrorCode);
                                traceSrv.write2LogFile("NativeErrorCode     = " + exx.NativeErrorCode);
                                traceSrv.write2LogFile("Source              = " + exx.Source);
                                traceSrv.write2LogFile("StackTrace          = " + exx.StackTrace);
                            }
                        }
                        catch
                        {
                            traceSrv.write2LogFile("Failed to trace message inside Exception Handling");
                        }

                        ContinueProcess = false;
                    }
                } // While loop - ContinueProcess

                // Cleanup after the loop: the stream and socket are closed, then the user is
                // marked DISCONNECT and that status is pushed to the service. Only after that does
                // removeUser release the items and remove the handler from the dictionary.
                try
                {
                    stream.Close();
                    ClientSocket.Close();
                }
                catch (Exception ex) { }

                try
                {
                    if (cliUser != null)
                    {
                        cliUser.Status = "DISCONNECT";
                        serviceObj.updateUser(cliPoint);
                    }
                    removeUser(); // Stop ClientHandler
                    traceSrv.write2LogFile(string.Format("Client From #{0} Removed! ,UserID #{1} ThreadID #{2} UserList#{3}"
                        , cliPoint
                        , userID
                        , Thread.CurrentThread.ManagedThreadId
                        , ClientSockets.Count)
                        , "SelteviaLmUsers", true);
                }
                catch (Exception ex)
                {
                    traceSrv.write2LogFile(string.Format("Cannot Remove Client From #{0} ,UserID #{1} ThreadID #{2} UserList#{3}"
                        , cliPoint
                        , userID
                        , Thread.CurrentThread.ManagedThreadId
                        , ClientSockets.Count)
                        , "SelteviaLmUsers", true);
                }
            } // Client is not null
        }

        /// <summary>
        /// Encrypts the ASCII response with Blowfish in 8-byte blocks, each block processed on its
        /// own with the same key. The text is padded with spaces to a multiple of 8, so a 13-byte
        /// response becomes 16 bytes. Returns null if block processing throws.
        /// </summary>
        private byte[] EncryptResponse(string msgResponse)
        {
            byte[] key = (Encoding.ASCII.GetBytes("12345678"));

            BlowfishEngine encryptionEngine = new BlowfishEngine();
            encryptionEngine.Init(true, key);


            Int32 msgLen = Encoding.ASCII.GetByteCount(msgResponse);
            Int32 alignedBytes = (msgLen + ((msgLen % 8) == 0 ? 0 : (8 - (msgLen % 8))));
            byte[] msgBytes = new byte[alignedBytes];   // align to 8 bytes
            System.Buffer.BlockCopy(Encoding.ASCII.GetBytes(msgResponse), 0, msgBytes, 0, msgLen);
            for (int i = msgLen; i < alignedBytes; i++)
                msgBytes[i] = 0x20;                     // set padding to ' '

            byte[] outBytes = new byte[alignedBytes];

            try
            {
                int bwxCCtr = 0;                        // Blowfish Counter
                int outOffset = 0;                      // Blowfish Output offset
                // ProcessBlock returns the number of bytes it handled, and the loop advances by
                // that count until the padded buffer is used up.
                while (outOffset < msgBytes.Length)
                {
                    bwxCCtr = encryptionEngine.ProcessBlock(msgBytes, outOffset, outBytes, outOffset);
                    outOffset += bwxCCtr;
                }
            }
            catch (Exception ex)
            {
                return null;
            }

            return outBytes;
        }

        /// <summary>
        /// True only while the serving thread runs and the socket reports connected. Reclaim uses
        /// this to find handlers to clean up.
        /// </summary>
        public bool Alive
        {
            get { return ClientThread != null && ClientThread.IsAlive && ClientSocket != null && ClientSocket.Connected; }
        }

        /// <summary>
        /// Polls the socket for 100 microseconds. Readable with no bytes available means the peer
        /// has closed, so the result is false. Any exception also gives false.
        /// </summary>
        public bool SockAlive
        {
            get {
                try
                {
                    if (ClientSocket == null || ClientSocket.Connected == false)
                        return false;

                    return !(ClientSocket.Client.Poll(100, SelectMode.SelectRead) && ClientSocket.Client.Available == 0);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        public string Point
        {
            get { return cliPoint; }
        }

        public int UserID
        {
            get { return userID; }
        }

        /// <summary>
        /// Empty string while no user has been resolved. RemoveUserByName compares against this
        /// value.
        /// </summary>
        public string UserName
        {
            get {
                if(cliUser == null)
                {
                    return string.Empty;
                }
                return cliUser.Name;
            }
        }

        public string ProductName
        {
            get {
                return this.productName;
            }
            set {
                this.productName = value;
            }
        }

        /// <summary>
        /// Writes the two ASCII bytes "KA" directly to the stream, with no header or encryption,
        /// when the time since the last reply passes the threshold. Write failures are ignored.
        /// </summary>
        internal void keepAlive()
        {
            // Sending "KA" to check if the user is still alive.
            try
            {
                TimeSpan noSending = DateTime.Now.Subtract(lastSendingTime);
                if (noSending.Seconds > 20)
                {
                    ClientSocket.GetStream().Write(Encoding.ASCII.GetBytes("KA"), 0, 2);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the host ID message and its result flag under the host service's read lock, so
        /// both values come from the same update. The lock is released in finally even if a read
        /// throws.
        /// </summary>
        internal bool getHostid(out string msgResponse)
        {
            hostSrv.Locker.EnterReadLock();
            try
            {
                msgResponse = hostSrv.HostIdMessage;
                return hostSrv.HostIdResponse;
            }
            finally
            {
                hostSrv.Locker.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns true (allowed) when there is no XML config, no module name or no user, when the
        /// module is not in ModList, or when the user's group is null. A group of empty string
        /// denies access. Otherwise the answer is whether the group, looked up by its lower-case
        /// name, lists the module.
        /// </summary>
        internal bool checkUsersGroupModules(string modName)
        {
            if (xmlSrv == null || string.IsNullOrEmpty(modName) || cliUser == null)
            {
                return true;
            }

            if (xmlSrv.ModList == null || !xmlSrv.ModList.Contains(modName))
            {
                return true;
            }

            string group = xmlSrv.getUserGroup(cliUser.Name);
            if (group == null)
            {
                return true;
            }

            if (group == string.Empty)
            {
                return false;
            }

            return xmlSrv.GroupDict[group.ToLower()].hasModule(modName);
        }

        /// <summary>
        /// Returns the module string recorded for the connected user's name. It returns null when
        /// there is no XML config, the user name is empty, or there is no module list or no entry.
        /// The lookup holds a lock on xmlSrv.
        /// </summary>
        internal string GetUsersModules(string userName)
        {
            if (xmlSrv == null || string.IsNullOrEmpty(cliUser.Name))
            {
                return null;
            }

            lock (xmlSrv)
            {
                if (xmlSrv.ModList == null)
                {
                    return null;
                }

                string modsStr = xmlSrv.getUserModules(cliUser.Name);
                if(modsStr == null)
                {
                    return null;
                }

                return modsStr;
            }
        }

    }
}
