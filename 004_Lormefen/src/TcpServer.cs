/*
 * Accepts TCP connections and gives each one a ClientHandler on its own thread, stored in a
 * concurrent map keyed by remote endpoint text that the handlers also remove themselves from.
 * StartListening applies optional address and port settings and starts the accept thread
 * (DoListen) and the host-id service. About 100 ms later it starts a reclaim thread that every 46
 * s reconciles the service's user list with the map. Before accepting, DoListen restores users
 * recorded as borrowing licence items. StopListening stops every live handler, clears the map, and
 * stops the listener and the other threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DraroLia;
namespace Lormefen
{
    public class TcpServer
    {
        private IPAddress localIp = IPAddress.Any;
        /// <summary>
        /// Used when no port setting is present.
        /// </summary>
        private int portNum = 10106;
            
        public int Port { get { return portNum; }}

        private TcpListener listener;
        /// <summary>
        /// Static, so it is shared by all server instances and never reset. Each accepted client
        /// and each restored borrowed user takes the next value as its user id.
        /// </summary>
        private static int UserCnt = new int();
        /// <summary>
        /// Key is tcpClient.Client.RemoteEndPoint.ToString(), the same string each handler uses to
        /// remove itself.
        /// </summary>
        private ConcurrentDictionary<string, ClientHandler> ClientSockets = new ConcurrentDictionary<string, ClientHandler>();

        private bool ContinueListen = true;
        private bool ContinueReclaim = true;
        private Thread ThreadReclaim;
        private Thread listenerThread;
        private TraceSrv traceSrv; 
        private XmlBridge xmlSrv;
        private HostIdSrv hostIdSrv;

        public TcpServer(TraceSrv _traceSrv,XmlBridge _xmlSrv)
        {
            xmlSrv = _xmlSrv;
            traceSrv = _traceSrv;
            hostIdSrv = new HostIdSrv(traceSrv);
            // Lets the trace service disconnect a user by name through this server.
            traceSrv.RemoveUser = RemoveUserByName;
        }

        public void StartListening()
        {
            string local_ip = ModifyRegistry.Read("SelteviaLmLocalIp");
            string port_num = ModifyRegistry.Read("AlveNorPort");

            if (!String.IsNullOrEmpty(local_ip))
            {
                // TryParse sets its out value on failure too: an unparsable address leaves localIp
                // null, and an unparsable port leaves portNum 0.
                IPAddress.TryParse(local_ip, out localIp);
            }
            if (!String.IsNullOrEmpty(port_num))
            {
                Int32.TryParse(port_num, out portNum);
            }
            
            // A started Thread cannot be started again. StopListening nulls the field so that a
            // later call creates a new one.
            if (listenerThread == null)
            {
                listenerThread = new Thread(DoListen);
            }
            listenerThread.Start();

            hostIdSrv.startSrv();

            Thread.Sleep(100);

            ThreadReclaim = new Thread(Reclaim);
            ThreadReclaim.Start();
        }

        /// <summary>
        /// ContinueListen is cleared first so the accept loop exits once listener.Stop makes the
        /// blocked AcceptTcpClient throw.
        /// </summary>
        public void StopListening()
        {
            ContinueListen = false;
            traceSrv.write2LogFile("Stop All Tcp Clients ... ");
            foreach (ClientHandler client in this.ClientSockets.Values)
            {
                if (client.Alive)
                {
                    client.Stop();
                    if (client.Alive)
                    {
                        traceSrv.write2LogFile("Client #" + client.Point + " Failed To Stop!");
                    }
                    else
                    {
                        traceSrv.write2LogFile("Client #" + client.Point + " Stoped!");
                    }
                }
            }
            // Handlers that finish after this find no entry to remove.
            ClientSockets.Clear();
            if (listener != null)
            {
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
                // Interrupt wakes Reclaim from its 46 s sleep. Reclaim swallows that exception and
                // then sees ContinueReclaim false.
                ContinueReclaim = false;
                try
                {
                    ThreadReclaim.Interrupt();
                }
                catch (Exception)
                {
                }
                try
                {
                    if (ThreadReclaim.IsAlive)
                    {
                        ThreadReclaim.Abort();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The first attempt binds the port on all addresses. Only a SocketException triggers a
        /// second attempt on the configured localIp; other failures leave listener null.
        /// </summary>
        public void DoListen()
        {
            string listenErr = null;
            // Starts with an empty map, so no handler from an earlier run is looked up.
            this.ClientSockets.Clear();
            try
            {
                listener = new TcpListener(portNum);
                listener.Start();
            }
            catch (ArgumentOutOfRangeException a)
            {
                listener = null;
                listenErr = string.Format("#{0}) {1}!\nMsg - {2}\nActualValue - {3}\nParamName - {4}\nSource - {5}", 1, "ArgumentOutOfRangeException", a.Message, a.ActualValue, a.ParamName, a.Source);
                traceSrv.write2LogFile(listenErr);
            }
            catch (InvalidOperationException i)
            {
                listener = null;
                listenErr = string.Format("#{0}) {1}!\nMsg - {2}\nTargetSite - {3}\nHelpLink - {4}\nSource - {5}", 1, "InvalidOperationException", i.Message, i.TargetSite, i.HelpLink, i.Source);
                traceSrv.write2LogFile(listenErr);
            }
            catch (SocketException s)
            {
                listener = null;
                listenErr = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}\nPort - {8}.", 1, "SocketException", s.Message, s.ErrorCode, s.HelpLink, s.Source, s.NativeErrorCode, s.SocketErrorCode, this.portNum);
                traceSrv.write2LogFile(listenErr);

                try
                {
                    listener = new TcpListener(localIp, portNum);
                    listener.Start();
                }
                catch (SocketException s2)
                {
                    listener = null;
                    listenErr = string.Format("#{0}) {1}!\nMsg - {2}\nErrorCode - {3}\nHelpLink - {4}\nSource - {5}\nNativeErrorCode - {6}\nSocketErrorCode - {7}", 2, "SocketException", s2.Message, s2.ErrorCode, s2.HelpLink, s2.Source, s2.NativeErrorCode, s2.SocketErrorCode);
                    traceSrv.write2LogFile(listenErr);
                }
                catch (Exception e)
                {
                    listener = null;
                    listenErr = string.Format("#{0}) {1}!\nMsg - {2}\nHelpLink - {3}\nSource - {4}", 2, "Exception", e.Message, e.HelpLink, e.Source);
                    traceSrv.write2LogFile(listenErr);
                }
            }

            // Without a listener the accept loop never runs and no client is served.
            if (listener == null)
            {
                traceSrv.write2LogFile("Tcp Server Failed To Launch !");
                return;
            }
            else
            {
                if (listener.LocalEndpoint != null)
                {
                    this.traceSrv.setListenIP(listener.LocalEndpoint.ToString());
                }

                traceSrv.write2LogFile(string.Format("Waiting On {0} for a connection...", listener.LocalEndpoint.ToString()));
            }

            ServiceObj serviceObj = this.traceSrv.ServiceObject;
            // Each valid borrowed entry becomes a user keyed by the borrower's IP, with a fresh
            // UserCnt and id 99999. Its licence items are matched by file name, ignoring directory
            // and case.
            if (this.xmlSrv.HasBorrowedItems())
            {
                foreach (EndPoint endPoint in this.xmlSrv.BorrowedDict.Values)
                {
                    if (endPoint.IsValid)
                    {
                        UserCnt++;
                        DraroLia.User user = serviceObj.CreateUser(DraroLia.User.UNDEFINED_APPID, UserCnt, endPoint.UserIP, endPoint.UserName);
                        user.AddNewUser(endPoint.UserIP, 99999, endPoint.UserName);
                        List<LicItemInfo> relatedItems = (from x in serviceObj.LicUsageItems
                                                    where string.Compare(endPoint.Licence, Path.GetFileName(x.LicenseFilename), StringComparison.OrdinalIgnoreCase) == 0
                                                    select x).ToList();
                        if (!relatedItems.IsNullOrEmpty())
                        {
                            // All or nothing: every related item must pass CheckBorrowedItem
                            // before any is grabbed. The auto-return timer is started for each
                            // entry that succeeds.
                            bool ok = true;
                            foreach (LicItemInfo relatedItem in relatedItems)
                            {
                                SelteviaMessage msg = new SelteviaMessage(null, this.traceSrv, relatedItem.ProdName, relatedItem.ProdVersion);
                                ok = msg.CheckBorrowedItem(user, endPoint.UserIP, relatedItem);
                                if (!ok)
                                {
                                    break;
                                }
                            }
                            if (ok)
                            {
                                foreach (LicItemInfo relatedItem in relatedItems)
                                {
                                    SelteviaMessage msg = new SelteviaMessage(null, this.traceSrv, relatedItem.ProdName, relatedItem.ProdVersion);
                                    msg.GrabBorrowedItem(user, endPoint.UserIP, relatedItem);
                                }
                                this.traceSrv.StartAutoReturnTimer(this.xmlSrv);
                            }
                        }
                    }
                }
            }

            int errorCount = 0;
            while (ContinueListen)
            {
                try
                {
                    TcpClient tcpClient = listener.AcceptTcpClient();
                    if (tcpClient != null)
                    {
                        // A successful accept resets the consecutive-failure count used by the
                        // catches below.
                        errorCount = 0;
                        string remoteEndPt = tcpClient.Client.RemoteEndPoint.ToString();
                        ClientHandler clientHandler = null;
                        // If a handler already holds this endpoint key, the new connection is
                        // logged and closed, and the existing handler keeps the slot.
                        if (this.ClientSockets.ContainsKey(remoteEndPt))
                        {
                            if (this.ClientSockets.TryGetValue(remoteEndPt, out clientHandler))
                            {
                                int uid = (clientHandler != null) ? clientHandler.UserID : -1;
                                bool alive = clientHandler != null && clientHandler.Alive;
                                this.traceSrv.write2LogFile(string.Format("Client From #{0} Accepted & Already Exist !!! ,UserID #{1} UserAlive #{2} ClientObj#{3}", new object[] { remoteEndPt, uid, alive, clientHandler != null }), "SelteviaLmUsers", true);
                                tcpClient.Close();
                                continue;
                            }
                        }
                        else
                        {
                            UserCnt++;
                            clientHandler = new ClientHandler(tcpClient, this.traceSrv, this.xmlSrv, UserCnt, this.hostIdSrv, remoteEndPt);
                            // Registered before Start, so Reclaim and RemoveUserByName can see the
                            // handler as soon as its thread runs. A failed Start is only logged.
                            this.ClientSockets.TryAdd(remoteEndPt, clientHandler);
                            try
                            {
                                int managedThreadId = clientHandler.Start(this.ClientSockets);
                                this.traceSrv.write2LogFile(string.Format("Client From #{0} Accepted ,UserID #{1} ThreadID #{2} UserList#{3}", new object[] { remoteEndPt, UserCnt, managedThreadId, this.ClientSockets.Count }), "SelteviaLmUsers", true);
                            }
                            catch (Exception ex)
                            {
                                this.traceSrv.write2LogFile("(DoListen - client.Start) Exception:" + ex.ToString());
                            }
                            continue;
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
                    // Failures are counted across all three catches: the first three sleep 100 ms
                    // and increment errorCount to 3, and the fourth consecutive failure stops the
                    // loop.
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
                catch (SocketException ex)
                {
                    traceSrv.write2LogFile("(DoListen) Socket Connection Closed !!!");
                    traceSrv.write2LogFile("Message             = " + ex.Message);
                    traceSrv.write2LogFile("ErrorCode           = " + ex.ErrorCode.ToString());
                    traceSrv.write2LogFile("NativeErrorCode     = " + ex.NativeErrorCode.ToString());
                    traceSrv.write2LogFile("Source              = " + ex.Source);
                    traceSrv.write2LogFile("StackTrace          = " + ex.StackTrace);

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
                    {
                        ContinueListen = false;
                        continue;
                    }
                    else
                    {
                        errorCount++;
                        Thread.Sleep(100);
                        continue;
                    }
                }
            }
            // Releases the port when the loop ends after failures. After StopListening the field
            // is already null.
            if (listener != null)
            {
                try
                {
                    listener.Stop();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Every 46 s, each service user whose handler is no longer Alive gets that handler's
        /// removeUser. A service user with no handler in the map is removed from the service
        /// directly.
        /// </summary>
        private void Reclaim()
        {
            ServiceObj serviceObj = this.traceSrv.ServiceObject;
            while (this.ContinueReclaim)
            {
                string[] usersIpList = serviceObj.getUsersIpList();
                for (int i = 0; usersIpList != null && i < usersIpList.Length; i++)
                {
                    if (!string.IsNullOrEmpty(usersIpList[i]))
                    {
                        ClientHandler reclaimCli;
                        if (this.ClientSockets.TryGetValue(usersIpList[i], out reclaimCli))
                        {
                            if (!reclaimCli.Alive)
                            {
                                reclaimCli.removeUser();
                            }
                        }
                        else
                        {
                            serviceObj.removeUser(usersIpList[i]);
                        }
                    }
                }
                try
                {
                    Thread.Sleep(TimeSpan.FromSeconds(46.0));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Stops only the first handler whose UserName matches exactly (ordinal, case-sensitive).
        /// Stop closes its socket, so that handler's own loop runs the cleanup. The logged reason
        /// is "Success", "Failure:User Not Found." or "Failure:There are No Users."
        /// </summary>
        internal void RemoveUserByName(string userName)
        {
            string reason = "Failure";
            ClientHandler found_client = null;
            if(!ClientSockets.IsNullOrEmpty() && !ClientSockets.Values.IsNullOrEmpty())
            {
                foreach (ClientHandler client in ClientSockets.Values)
                {
                    if (client.UserName == userName)
                    {
                        found_client = client;
                        break;
                    }
                }
                if(found_client != null)
                {
                    found_client.Stop();
                    reason = "Success";
                }
                else
                {
                    reason += ":User Not Found.";
                }
            }
            else
            {
                reason += ":There are No Users.";
            }
            traceSrv.trace2LogFile(string.Format(LogFormat.LOGFMT_REMOVE_USER, DateTime.Now, userName, found_client != null ? found_client.Point : string.Empty, reason));
        }
    }
}
