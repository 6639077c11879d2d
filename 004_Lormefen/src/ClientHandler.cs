/*
 * Serves one accepted TCP connection on its own thread: Start stores the shared endpoint-keyed
 * handler map and launches Process. Process loops reading a request, turning it into a
 * SelteviaMessage, handling it against the user bound to this connection, and writing back a
 * Blowfish-encrypted reply. A request either starts with an 18-byte ASCII header ("VER", 3-digit
 * version, 10-digit body length, 2 more chars), in which case exactly that many body bytes are
 * read and the reply gets a matching header, or it is treated as headerless. When the loop ends,
 * the socket is closed, the user is marked DISCONNECT, and removeUser releases the user's items
 * and drops this handler from the shared map.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DraroLia;

namespace Lormefen
{
    internal class ClientHandler
    {
        /// <summary>
        /// Header layout is 3 prefix chars + 3 version digits + 10 length digits + 2 trailing
        /// chars, which is why the parser below uses offsets 3 and 6.
        /// </summary>
        private const string HEADER_PREFIX = "VER";
        /// <summary>
        /// Must stay equal to the header width that Process parses and writes, 3+3+10+2 = 18; a
        /// different value shifts every header field.
        /// </summary>
        public static int HEADER_LENGTH = 18;
        
        private int cliPort;
        
        /// <summary>
        /// Loop flag for Process. It is cleared by Stop, by a DISCONNECT user status, after 30
        /// unreadable cycles, or by any exception.
        /// </summary>
        private bool ContinueProcess;

        /// <summary>
        /// Remote endpoint text passed in by the server (RemoteEndPoint.ToString()). It is the key
        /// in ClientSockets and in the service's user calls.
        /// </summary>
        private string cliPoint;
        private string cliIpAdress;
        private string productName;
        /// <summary>
        /// Filled in Start and stamped on every message built by Process.
        /// </summary>
        private string assemblyVersion = String.Empty;
        
        private User cliUser;
        private Thread ClientThread;
        private TraceSrv traceSrv;
        private HostIdSrv hostSrv;
        private TcpClient ClientSocket;
        private ConcurrentDictionary<string, ClientHandler> ClientSockets;
        private ServiceObj serviceObj;
        /// <summary>
        /// usrEnteringTime gives the session duration logged at the end; lastSendingTime is reset
        /// after each reply and read by keepAlive.
        /// </summary>
        private DateTime usrEnteringTime;
        private DateTime lastSendingTime;
        private int userID;

        /// <summary>
        /// Only stores its arguments and splits the endpoint; nothing runs until Start is called.
        /// </summary>
        public ClientHandler(TcpClient _clientSocket, TraceSrv _traceSrv,XmlBridge _xmlSrv, int _userId, HostIdSrv _hostSrv, string _clientIp)
        {
            xmlSrv = _xmlSrv;
            traceSrv = _traceSrv;
            hostSrv = _hostSrv;
            ClientSocket = _clientSocket;
            cliPoint = _clientIp;
            userID = _userId;
            serviceObj = traceSrv.ServiceObject;
            usrEnteringTime = lastSendingTime = DateTime.Now;
            User.SpiltIp(cliPoint, out cliIpAdress, out cliPort);
        }

        public void addReq(string ip, string stat, string type)
        {
        }

        #region UserInformation
        
        /// <summary>
        /// Malformed base64 yields an empty string instead of an exception. Example: "dXNlcg=="
        /// decodes to "user".
        /// </summary>
        public string base64Decode(string data)
        {
            try
            {
                var base64EncodedBytes = Convert.FromBase64String(data);
                return Encoding.UTF8.GetString(base64EncodedBytes);
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }
        
        /// <summary>
        /// A name is returned only when the text after the first ';' parses as an int.
        /// "~~~dXNlcg==;42" gives "~~~dXNlcg==", then the tildes are trimmed and the rest is
        /// decoded to "user". "abc" or "abc;x" gives an empty string.
        /// </summary>
        public string ExtractUserName(string message)
        {
            var userName = String.Empty;
            try
            {
                var usrid = -1;
                var split_name_usrId = message.IndexOf(';');
                if (split_name_usrId >= 0 && int.TryParse(message.Substring(split_name_usrId + 1), out usrid))
                {
                    // the message consists "user_name;userid"
                    userName = message.Substring(0, split_name_usrId);
                }

                if (userName.StartsWith("~~~"))
                {
                    userName = userName.TrimStart('~');
                    userName = base64Decode(userName);
                }
            }
            catch (Exception)
            {
                return String.Empty;
            }
            return userName;
        }

        /// <summary>
        /// Unlike ExtractUserName, this keeps the whole input as the name when there is no
        /// ";&lt;int&gt;" suffix, and usrId stays -1. The name is registered only once a user is
        /// bound and the name is non-empty; every exception is swallowed.
        /// </summary>
        public void buildNewUser(string userName)
        {
            try
            {
            int usrId = -1;
            var split_name_usrId = userName.IndexOf(';');
            if (split_name_usrId >= 0 && int.TryParse(userName.Substring(split_name_usrId + 1), out usrId))
            {
                // the message consists "user_name;userid"
                userName = userName.Substring(0, split_name_usrId);
            }

            if (userName.StartsWith("~~~"))
            {
                userName = userName.TrimStart('~');
                userName = base64Decode(userName);
            }

            if (cliUser != null && !String.IsNullOrEmpty(userName))
            {
                cliUser.AddNewUser(cliPoint, usrId, userName);
            }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called at the end of Process and by the server's reclaim loop. With no bound user, it
        /// only drops the map entry. Otherwise it releases items, removes the user from the
        /// service, removes the map entry, and then clears cliUser, so a repeat call takes the
        /// short path.
        /// </summary>
        internal void removeUser()
        {
            string errorCause = null;
            if (cliUser == null)
            {
                ClientSockets.TryRemove(cliPoint, out _);
                return;
            }
            try
            {
                var userName = cliUser.Name;
                var selteviaMsg = new SelteviaMessage(this, traceSrv, null, null);
                try
                {
                    // A false result only logs an error, and exceptions from the release are
                    // ignored, so the service removal and map removal below still run.
                    if (!selteviaMsg.handle_UnGrabAll(cliPoint, cliUser, productName, 0, null, out errorCause))
                    {
                        serviceObj.addError(new Error(userID, "Cannot release Client - " + cliPoint + " Items!", "", userName));
                    }
                }
                catch (Exception)
                {
                }
                if (serviceObj != null)
                {
                    serviceObj.removeUser(cliPoint);
                }
                ClientHandler removed;
                ClientSockets.TryRemove(cliPoint, out removed);
            }
            catch (Exception)
            {
            }
            cliUser = null;
        }
        #endregion

        #region StartStop
        /// <summary>
        /// Call once after construction. ContinueProcess and ClientSockets are set before the
        /// thread starts, because Process reads the flag at once and needs the map for removeUser
        /// on exit. The returned thread id is only used for logging.
        /// </summary>
        public int Start(ConcurrentDictionary<string, ClientHandler> clientSocks)
        {
            ContinueProcess = true;
            ClientSockets = clientSocks;
            assemblyVersion = ResourcesBridge.GetFullStampVersion();
            ClientThread = new Thread(Process);
            ClientThread.Start();
            return ClientThread.ManagedThreadId;
        }

        /// <summary>
        /// The flag is only checked between requests. Closing the socket is what interrupts a Read
        /// blocked inside Process, so the catch there ends the loop and cleanup runs on the handler
        /// thread.
        /// </summary>
        public void Stop()
        {
            this.ContinueProcess = false;
            this.ClientSocket.Close();
        }
        #endregion

        public void Process()
        {
            if (this.ClientSocket != null)
            {
                // A read idle for 16 minutes throws an IOException, which the catch below treats
                // as the end of the session.
                this.ClientSocket.ReceiveTimeout = 16 * 60 * 1000; // 16 Min


                // Counts consecutive iterations where the stream reports it cannot read. At 100 ms
                // per sleep, 30 of them make about 3 seconds before the loop gives up.
                int no_data_cycles = 0;
                byte[] rdBytes;
                NetworkStream ns = ClientSocket.GetStream();
                while (ContinueProcess)
                {
                    // A fresh buffer for each request. Versioned messages longer than this replace
                    // it below.
                    rdBytes = new byte[ClientSocket.ReceiveBufferSize];

                    try
                    {
                        var number_of_bytes_read = 0;
                        var message_length = 0;
                        var message_version = 0;
                        var message_header = string.Empty;

                        var header = new Byte[HEADER_LENGTH];

                        if (ns.CanRead)
                        {
                            var sizeOfReceived = 0;
                            var bytesPerRead = 0;
                            // Read may return fewer bytes than asked, so this keeps reading until
                            // 18 header bytes arrive or the peer closes (Read returns 0). In the
                            // second case sizeOfReceived can end below 18.
                            while (sizeOfReceived < HEADER_LENGTH)
                            {
                            bytesPerRead = ns.Read(header, sizeOfReceived, (HEADER_LENGTH - sizeOfReceived));
                            if (bytesPerRead <= 0)
                            {
                                break;
                            }

                            sizeOfReceived += bytesPerRead;
                        }

                            try
                            {
                                // Example header "VER0020000000120" + "00": version "002" = 2, and
                                // length "0000000120" = 120. Without the "VER" prefix, or if the
                                // digits don't parse, message_version stays 0 and the headerless
                                // path is taken.
                                message_header = Encoding.ASCII.GetString(header);
                                if (message_header.StartsWith(HEADER_PREFIX, StringComparison.OrdinalIgnoreCase))
                                {
                                    Int32.TryParse(message_header.Substring(3, 3), out message_version);
                                }
                            }
                            catch
                            {
                                message_version = 0;
                            }

                            if (message_version == 0)
                            {
                                // Headerless: the bytes already read are real payload, so they are
                                // copied to the front. One further Read appends whatever is
                                // available, and the total includes those first bytes.
                                Array.Copy(header, rdBytes, sizeOfReceived);
                                number_of_bytes_read = ns.Read(rdBytes, sizeOfReceived, ClientSocket.ReceiveBufferSize - sizeOfReceived);
                                number_of_bytes_read += sizeOfReceived;
                            }
                            else
                            {
                                // Versioned: the header is not stored in rdBytes, and the body is
                                // read in a loop until exactly message_length bytes arrive.
                                // Unparsable length digits leave message_length at 0, so nothing
                                // is read and the zero-length check below ends the session.
                                Int32.TryParse(message_header.Substring(6, 10), out message_length);
                                if (message_length > rdBytes.Length)
                                {
                                    rdBytes = new byte[message_length];
                                }
                                var bc = 0;
                                while (number_of_bytes_read < message_length)
                                {
                                    bc = ns.Read(rdBytes, number_of_bytes_read, message_length - number_of_bytes_read);
                                    if (bc <= 0)
                                    {
                                        break;
                                    }

                                    number_of_bytes_read += bc;
                                }
                            }

                            // Zero bytes means the peer closed. Throwing routes it into the catch
                            // so session-end logging and cleanup run.
                            if (number_of_bytes_read <= 0)
                            {
                                throw new SocketException((int)SocketError.ConnectionAborted);
                            }

                            no_data_cycles = 0;
                        }
                        else
                        {
                            // The stream is not readable: wait 100 ms and retry, without building
                            // a message.
                            no_data_cycles += 1;
                            traceSrv.write2LogFile("Server can not READ from -> " + cliPoint + ", waiting ... ");
                            System.Threading.Thread.Sleep(100);
                            if (no_data_cycles >= 30)
                            {
                                this.ContinueProcess = false;
                            }
                            continue;
                        }

                        var sw = new Stopwatch();
                        sw.Start();

                        if (number_of_bytes_read > 0)
                        {
                            // MsgLength is 0 for headerless requests; MsgLength and MsgVersion
                            // tell the message which format it came in.
                            var message = new SelteviaMessage(this, rdBytes, number_of_bytes_read, traceSrv);
                            message.AsmVersion = this.assemblyVersion;
                            message.MsgLength = message_length;
                            message.MsgVersion = message_version;

                            // An unbuildable request gets no reply. The continue also skips the
                            // timing log and the 50 ms pause.
                            if (!message.BuildMsg())
                            {
                                continue;
                            }

                            // The first built message binds the session's user. The user is looked
                            // up by the name the message carries, or created under this handler's
                            // UserID and endpoint with an undefined app id and no name.
                            if (cliUser == null)
                            {
                                var uName = message.ExtractUserName();
                                cliUser = serviceObj.getUserByName(uName);
                                if (cliUser == null)
                                {
                                    cliUser = serviceObj.CreateUser(DraroLia.User.UNDEFINED_APPID, UserID, cliPoint, null);
                                }
                            }

                            // On CONNECT, items this user already holds as borrowed are counted as
                            // grabbed again. The key is (user name, licence file name without
                            // directory), and only matching product names count. For example, a
                            // LicenseFilename ending in "a.lic" looks up "a.lic" and grabs under
                            // "a".
                            if (message.GetMsgType() == "CONNECT" && !serviceObj.LicUsageItems.IsNullOrEmpty() && xmlSrv.HasBorrowedItems())
                            {
                                foreach (LicItemInfo item in serviceObj.LicUsageItems)
                                {
                                    EndPoint endPoint = null;
                                    xmlSrv.BorrowedDict.TryGetValue(Tuple.Create(cliUser.Name, Path.GetFileName(item.LicenseFilename)), out endPoint);
                                    if (endPoint != null && item.ProdName == endPoint.ProdName)
                                    {
                                        cliUser.IncrGrabItems(cliPoint, item.PackageName, item.ProdName, Path.GetFileNameWithoutExtension(item.LicenseFilename), true);
                                    }
                                }
                            }

                            // A failed request adds an error entry labelled with the user name, or
                            // the endpoint if there is no name. A handled one refreshes the user
                            // in the service.
                            bool msgResult = message.handleMsg(cliUser, cliPoint);
                            if (!msgResult && serviceObj != null)
                            {
                                serviceObj.addError(new Error(userID, message.GetMsgType() + ": Request Process Failed", "", (cliUser != null && !String.IsNullOrEmpty(cliUser.Name)) ? cliUser.Name : cliPoint));
                            }
                            if (msgResult && serviceObj != null)
                            {
                                serviceObj.updateUser(cliPoint);
                            }


                            // The reply header must announce the encrypted size, so the same
                            // round-up to 8 as EncryptResponse is used. A 13-byte response gives
                            // 16 and the header "VER002000000001600".
                            if (message.MsgVersion > 0)
                            {
                                var msgLength = Encoding.ASCII.GetByteCount(message.MsgResponse);
                                var neededBuffLength = msgLength + (msgLength % 8 == 0 ? 0 : (8 - (msgLength % 8)));
                                var dataHeader = string.Format("{0,3}{1:D3}{2:D10}{3,2}", HEADER_PREFIX, message.MsgVersion, neededBuffLength, "00");
                                var buffHeader = Encoding.ASCII.GetBytes(dataHeader);
                                if (ns.CanWrite)
                                {
                                    ns.Write(buffHeader, 0, buffHeader.Length);
                                }
                            }

                            // A null result means encryption failed, so no body is sent for this
                            // request.
                            byte[] bufferEncrypted = EncryptResponse(message.MsgResponse);
                            if (bufferEncrypted == null)
                            {
                                continue;
                            }

                            if (ns.CanWrite)
                            {
                                ns.Write(bufferEncrypted, 0, bufferEncrypted.Length);
                            }
                            // Resets the idle timer that keepAlive checks.
                            lastSendingTime = DateTime.Now;

                            // The handled message can set the status to DISCONNECT. The reply is
                            // still sent, then the loop stops; ToUpper makes the comparison
                            // case-insensitive.
                            if (cliUser != null && cliUser.Status.ToUpper() == "DISCONNECT")
                            {
                                ContinueProcess = false;
                            }
                        }

                        sw.Stop();
                        traceSrv.write2LogFile(string.Format("Duration: {0:0.000} sec\n", sw.ElapsedMilliseconds));
                        System.Threading.Thread.Sleep(50);
                    }
                    catch (Exception e)
                    {
                        string usrName = cliPoint;
                        if (cliUser != null && !String.IsNullOrEmpty(cliUser.Name))
                            usrName = cliUser.Name;
                        if (serviceObj != null)
                        {
                            serviceObj.addError(new Error(userID, "Client Connection Broken!", "", usrName));
                        }
                        var enteringTime = DateTime.Now.Subtract(usrEnteringTime);
                        traceSrv.write2LogFile(string.Format("End Session - User:<{0}><{1}>, Duration:{2}, Reason:{3} ", userID, usrName, enteringTime.ToString(), e.Message));

                        // Trace Connection End
                        int appId = -1;
                        int clientPort = -1;
                        try
                        {
                            // The app id is looked up by the client's remote port. The
                            // connection-end trace is written only when the user has a product
                            // name.
                            if (ClientSocket.Client != null)
                            {
                                if (ClientSocket.Client.RemoteEndPoint is IPEndPoint remoteIpEndPoint)
                                {
                                    clientPort = remoteIpEndPoint.Port;
                                }
                                if (cliUser != null)
                                {
                                    appId = cliUser.GetAppId(clientPort);
                                    if (!String.IsNullOrEmpty(cliUser.ProductName))
                                    {
                                        traceSrv.trace2LogFile(string.Format(LogFormat.LOGFMT_CONNECTION_END, DateTime.Now, usrName ?? "No User", appId));
                                    }
                                }
                            }

                            // Extra detail for I/O and socket failures; any failure while writing
                            // it is caught below, so ContinueProcess is still cleared.
                            switch (e)
                            {
                                case IOException ioe:
                                    traceSrv.write2LogFile("InnerException Type = " + e.InnerException.GetType().FullName);
                                    traceSrv.write2LogFile("InnerException Msg  = " + e.InnerException.Message);
                                    traceSrv.write2LogFile("Source     = " + e.Source);
                                    traceSrv.write2LogFile("StackTrace = " + e.StackTrace);
                                    break;
                                case SocketException se:
                                    traceSrv.write2LogFile("InnerException Type = SocketException.");
                                    traceSrv.write2LogFile("InnerException Msg  = " + se.Message);
                                    traceSrv.write2LogFile("ErrorCode           = " + se.ErrorCode.ToString());
                                    traceSrv.write2LogFile("NativeErrorCode     = " + se.NativeErrorCode.ToString());
                                    traceSrv.write2LogFile("Source              = " + se.Source);
                                    traceSrv.write2LogFile("StackTrace          = " + se.StackTrace);
                                    break;
                            }
                        }
                        catch
                        {
                            traceSrv.write2LogFile("Failed to trace message inside Exception Handling");
                        }

                        // end tracing

                        this.ContinueProcess = false;
                    }
                }
                // The socket may already be closed by Stop, so errors here are ignored.
                try
                {
                    ns.Close();
                    ClientSocket.Close();
                }
                catch (Exception)
                {
                }
                try
                {
                    // The DISCONNECT status is pushed to the service before removeUser clears
                    // cliUser.
                    if (cliUser != null)
                    {
                        cliUser.Status = "DISCONNECT";
                        serviceObj.updateUser(cliPoint);
                    }
                    removeUser();
                    traceSrv.write2LogFile(string.Format("Client From #{0} Removed! ,UserID #{1} ThreadID #{2} UserList#{3}", cliPoint, this.UserID, Thread.CurrentThread.ManagedThreadId, ClientSockets.Count), "SelteviaLmUsers", true);
                }
                catch(Exception)
                {
                    traceSrv.write2LogFile(string.Format("Cannot Remove Client From #{0} ,UserID #{1} ThreadID #{2} UserList#{3}", cliPoint, UserID, Thread.CurrentThread.ManagedThreadId, ClientSockets.Count), "SelteviaLmUsers", true);
                }
            }
        }
        #region Encryption

        /// <summary>
        /// Pads the ASCII bytes with spaces (0x20) up to a multiple of 8, then encrypts each 8-byte
        /// Blowfish block on its own at the same offset. 13 bytes get 3 spaces and two ProcessBlock
        /// calls. An empty response gives an empty array, and any exception gives null.
        /// </summary>
        private byte[] EncryptResponse(string msgResponse)
        {
            // The engine is set up for encryption (true) with key bytes from a fixed ASCII string
            // on every call.
            byte[] keyBytes = Encoding.ASCII.GetBytes("YOUR_BLOWFISH_KEY");
            var blowfishEngine = new BlowfishEngine();
            blowfishEngine.Init(true, keyBytes);

            var msgLength = Encoding.ASCII.GetByteCount(msgResponse);
            var neededBuffLength = msgLength + (msgLength % 8 == 0 ? 0 : (8 - (msgLength % 8)));
            var inBuffer = new byte[neededBuffLength];
            System.Buffer.BlockCopy(Encoding.ASCII.GetBytes(msgResponse), 0, inBuffer, 0, msgLength);
            for (var i = msgLength; i < neededBuffLength; i++)
            {
                inBuffer[i] = 0x20;
            }

            var outBuffer = new byte[neededBuffLength];
            try
            {
                var dataLength = 0;
                for (var encLength = 0; encLength < inBuffer.Length;)
                {
                    dataLength = blowfishEngine.ProcessBlock(inBuffer, encLength, outBuffer, encLength);
                    encLength += dataLength;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return outBuffer;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True only while the handler thread runs and the socket reports connected.
        /// TcpClient.Connected reflects the last socket operation, so a silent drop can still read
        /// true.
        /// </summary>
        public bool Alive
        {
            get
            {
                return ((this.ClientThread != null) && (this.ClientThread.IsAlive) && (this.ClientSocket != null) && (this.ClientSocket.Connected));
            }
        }

        /// <summary>
        /// A socket that is readable within 100 microseconds but has 0 bytes available means the
        /// peer closed, so this returns false. It also returns false when disconnected or on any
        /// exception.
        /// </summary>
        public bool SockAlive
        {
            get
            {
                try
                {
                    if (ClientSocket == null || !ClientSocket.Connected)
                    {
                        return false;
                    }

                    return !(ClientSocket.Client.Poll(100, SelectMode.SelectRead) && ClientSocket.Client.Available == 0);
                }
                catch (Exception)
                {
                    return false;
                }
 
            }
        }

        public string Point
        {
            get
            {
                return cliPoint;
            }
        }
        public int UserID
        {
            get
            {
                return userID;
            }
        }
        /// <summary>
        /// Empty until Process binds a user; the server matches handlers by this value.
        /// </summary>
        public string UserName
        {
            get
            {
                if (cliUser == null)
                {
                    return string.Empty;
                }
                return cliUser.Name;
            }
        }

        public string ProductName
        {
            get
            {
                return productName;
            }

            set
            {
                productName = value;
            }
        }
        #endregion

        /// <summary>
        /// Sends two raw ASCII bytes "KA", with no header or encryption, once nothing has been sent
        /// for over 20 s. lastSendingTime is not updated, so each later call while idle sends
        /// again. Errors are ignored.
        /// </summary>
        internal void keepAlive()
        {
            try
            {
                var idle = DateTime.Now.Subtract(lastSendingTime);
                if (idle.TotalSeconds > 20)
                {
                    this.ClientSocket.GetStream().Write(Encoding.ASCII.GetBytes("KA"), 0, 2);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Holds the host-id service's read lock, so the message and the flag are read together.
        /// The finally releases the lock even if a getter throws.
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


        public XmlBridge xmlSrv;
        /// <summary>
        /// Returns true when there is nothing to check: no xmlSrv, an empty module name, no bound
        /// user, a module not in ModList, or a user with no group (null). An empty-string group is
        /// denied. Otherwise the group, lowercased, is looked up in GroupDict and asked about the
        /// module.
        /// </summary>
        internal bool checkUsersGroupModules(string modName)
        {
            if (xmlSrv == null || String.IsNullOrEmpty(modName) || cliUser == null)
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
        /// Reads under a lock on xmlSrv and returns null when there is no module list or no modules
        /// for the bound user's name.
        /// </summary>
        internal string GetUsersModules(string userName)
        {
            if (xmlSrv == null || String.IsNullOrEmpty(cliUser.Name))
            {
                return null;
            }

            lock (xmlSrv)
            {
                if (xmlSrv.ModList == null)
                {
                    return null;
                }
                string mods = xmlSrv.getUserModules(cliUser.Name);
                if (mods == null)
                {
                    return null;
                }
                return mods;
            }
        }
    }
}
