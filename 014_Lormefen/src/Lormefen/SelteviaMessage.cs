/*
 * Parses one client request and answers it. The request bytes are either plain ASCII or
 * Blowfish-decrypted, and must read as "...REQUEST...:TYPE<param><param>...". handleMsg then
 * dispatches on TYPE to connect, grab or ungrab licence items, list modules, users or groups,
 * return a host id, or borrow and return licences, mostly through SelteviaLmInterface calls. Grab
 * and ungrab calls share a 16-long response array, and parseResponse reads a status byte from it
 * into the shared msgErrorStatus field. BuildMsg must succeed before handleMsg, because it fills
 * msgType and msgParam. Each handler sets msgResponse, which handleMsg stamps with epoch seconds
 * and pairs with an optional log line.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using DraroLia;
using System.IO;
using System.Globalization;
using System.Reflection;

namespace Lormefen
{
    /// <summary>
    /// One instance holds either an incoming request or a response being built. The request side
    /// fills msgType and msgParam once in BuildMsg, and later calls read and overwrite the status
    /// and product fields as each handler runs.
    /// </summary>
    class SelteviaMessage
    {
        /// <summary>
        /// Static and public, so it switches every instance between the plain-ASCII path and the
        /// decrypt path of BuildMsg at once.
        /// </summary>
        public static bool WIN2000_DEFINED = false;

        /// <summary>
        /// Used for user creation, product name, host id, user-group checks and the borrowed-item
        /// XML store. GrabItem checks it for null before each use.
        /// </summary>
        private ClientHandler cliHandler;

        private int msgLength;
        private int msgVersion;
        /// <summary>
        /// Stays -1 unless an optional parameter of GRAB, GRABMODULESLIST, UNGRAB, DISCONNECT or
        /// UNGRAB_ALL sets it. It only appears in trace lines.
        /// </summary>
        private int msgId = -1;
        /// <summary>
        /// Zero means success. parseResponse, the borrow helpers and the MODLIST library calls
        /// overwrite it, so its value after a handler reflects the last step that wrote it.
        /// </summary>
        private int msgErrorStatus;
        private byte[] msgBytes;
        private string msgHeader;
        private string msgType;
        private string msgResponse;

        private int productVersion;
        private string productName;
        private string prodLogFile;

        /// <summary>
        /// The bracketed values that follow the type, in order. Handlers index it by position.
        /// </summary>
        private List<string> msgParam;

        /// <summary>
        /// The failure and exception prefixes end in a space, because a numeric code or an
        /// exception message is appended to them.
        /// </summary>
        public static string SUCCESS_RESPONSE = "OK.";
        public static string FAILURE_RESPONSE = "ERR. ";
        public static string EXCEPTION_RESPONSE = "EXP. ";

        /// <summary>
        /// GRABMODULESLIST takes its module names joined by "|". It answers with "name;response"
        /// items joined by "|".
        /// </summary>
        static string GRAB_DELIMITER = "|";
        static string ITEM_NAME_DELIMITER = ";";
        static string ITEM_INFO_DELIMITER = ",";

        /// <summary>
        /// Only BuildMsg takes this lock, so concurrent BuildMsg calls on one instance do not
        /// interleave. handleMsg runs without it.
        /// </summary>
        object _syncObj = new object();

        TraceSrv traceSrv;
        ServiceObj serviceObj;

        TimeSpan msgElapsed = new TimeSpan(0);
        DateTime msgStart;
        DateTime msgEnd;

        /// <summary>
        /// Caches MODLIST results keyed by the list name in msgParam[0]. It is static and
        /// concurrent, so all messages and threads share it. Entries are only added or overwritten
        /// here.
        /// </summary>
        static private ConcurrentDictionary<string, string> moduleDic = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// create new seltevia msg for response
        /// </summary>
        public SelteviaMessage(ClientHandler _handler, TraceSrv _traceSrv, string prodName = null, string prodVer = null)
        {
            // Response-side constructor. Product name and version are only set when the strings
            // are non-empty. An unparsable version becomes 0 through ToInt.
            cliHandler = _handler;
            traceSrv = _traceSrv;
            serviceObj = _traceSrv.ServiceObject;
            if (!String.IsNullOrEmpty(prodName))
            {
                productName = prodName;
            }
            if (!String.IsNullOrEmpty(prodVer))
            {
                productVersion = ToInt(prodVer);
            }
        }

        /// <summary>
        /// create new seltevia msg for request
        /// </summary>
        public SelteviaMessage(ClientHandler _handler, byte[] _msgBytes, int _msgLength, TraceSrv _traceSrv)
        {
            // Request-side constructor. It only stores the raw bytes and their length; nothing is
            // decoded until BuildMsg runs.
            cliHandler = _handler;
            msgLength = _msgLength;
            msgBytes = _msgBytes;
            traceSrv = _traceSrv;
            serviceObj = _traceSrv.ServiceObject;
        }

        /// <summary>
        /// Auto-properties with their own storage; they do not read the msgLength and msgVersion
        /// fields.
        /// </summary>
        public int MsgLength { get; internal set; }
        public int MsgVersion { get; internal set; }
        public string MsgResponse
        {
            get
            {
                return msgResponse;
            }
        }

        /// <summary>
        /// Sent back after ";Stamp=" in the CONNECT reply when the client includes a "v" parameter.
        /// </summary>
        public string AsmVersion { get; internal set; }

        /// <summary>
        /// Decodes msgBytes into header, type and parameters. It returns false when decryption
        /// throws, when there is no colon, when the header lacks "REQUEST" (compared in upper
        /// case), or when no type remains.
        /// </summary>
        public bool BuildMsg()
        {
            lock (_syncObj)
            {
                string msg = String.Empty;

                if (WIN2000_DEFINED)
                {
                    // The plain path reads the first msgLength bytes as ASCII and does no
                    // trimming.
                    msg = System.Text.Encoding.ASCII.GetString(msgBytes, 0, msgLength);
                }
                else
                {
                    byte[] key = System.Text.Encoding.ASCII.GetBytes("12345678");
                    BlowfishEngine cipher = new BlowfishEngine();
                    // Passing false to Init puts the engine in decrypt mode.
                    cipher.Init(false, key);
                    // The output buffer is msgLength bytes, and the loop advances by whatever each
                    // ProcessBlock call consumed. A length that is not a whole number of cipher
                    // blocks makes the last call throw, which lands in the catch and returns
                    // false.
                    byte[] decBuff = new byte[msgLength];
                    try
                    {
                        int processed = 0;
                        int curr = 0;
                        while (curr < decBuff.Length)
                        {
                            processed = cipher.ProcessBlock(msgBytes, curr, decBuff, curr);
                            curr += processed;
                        }
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }

                    msg = System.Text.Encoding.ASCII.GetString(decBuff, 0, decBuff.Length);
                    // Trim strips white space around the decrypted text so the header and the last
                    // bracket are not padded.
                    msg = msg.Trim();
                }


                // The header is everything before the first colon. For example,
                // "REQUEST:GRAB<prod><5><mod><1>" gives header "REQUEST", type "GRAB" and params
                // prod, 5, mod, 1.
                int locColon = msg.IndexOf(':');
                if (locColon < 0)
                {
                    return false;
                }

                msgHeader = msg.Substring(0, locColon);
                if (String.IsNullOrEmpty(msgHeader) || !msgHeader.ToUpper().Contains("REQUEST"))
                {
                    return false;
                }
                msg = msg.Substring(locColon + 1);

                // Splitting on both brackets and dropping empty entries removes empty parameters
                // completely. "GRAB<a><><b>" yields params a, b, so later positions shift down by
                // one.
                string[] parts = msg.Split(new char[] { '<', '>' },
                               StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 1)
                {
                    return false;
                }

                msgType = parts[0];
                msgParam = new List<string>(parts.Length - 1);
                for (int i = 1; i < parts.Length; i++)
                {
                    msgParam.Add(parts[i]);
                }

                traceSrv.write2LogFile("data received : " + msg);
                return true;
            }
        }

        /// <summary>
        /// Runs the handler for msgType and returns true unless a handler reports failure.
        /// USERSLIST and USERSGROUP failures return early, which skips the timestamp and the log
        /// line.
        /// </summary>
        internal bool handleMsg(User SelteviaUser, string userIp)
        {
            bool res = true; // success

            // Resets the status so a value left by an earlier call on this instance cannot leak
            // into this reply.
            msgErrorStatus = 0 /* BasConst::BasErrorSuccess */;

            string msgName;
            string msgLog = string.Empty;
            // 16 longs give 1024 bits. parseResponse picks one 8-bit status field from them.
            long[] respData = new long[16];

            // Round counter and guard against negtive value 
            int currTick = Math.Abs(HiPerfTimer.GetTickCount());

            // An already known user is told which message type arrived before any handler runs.
            if (SelteviaUser != null)
            {
                //Update User
                SelteviaUser.UpdateUser(msgType);
            }

            // With no user object, the first parameter stands in as the sender name in the trace.
            traceSrv.write2LogFile($"Msg Type:{msgType} From:{(ReferenceEquals(SelteviaUser, null) ? msgParam[0] : SelteviaUser.Name )} Arrived.");

            // The port part of "host:port" picks which application id of the user this request
            // belongs to.
            int port = ParsePortFromIp(userIp);
            int appId = ReferenceEquals(SelteviaUser, null) ? User.UNDEFINED_APPID : SelteviaUser.GetAppId(port);

            bool isGrab = false;
            bool isSkip = false;
            bool isDiffIP = false;

            // Unknown types fall to default and leave msgResponse untouched, so a fresh request
            // gets only the timestamp suffix.
            switch (msgType)
            {
                case "CONNECT":
                    // CONNECT params are: 0 user name, 1 product name, 2 assembly version, and
                    // optionally "v" anywhere to request the stamp.
                    if (String.IsNullOrEmpty(msgParam[0]))
                    {
                        // User name is NOT provided
                        msgResponse = FAILURE_RESPONSE;
                        break;
                    }
                    // The version check runs only with more than three params, a non-empty version
                    // and a product other than "0". Its result is ignored.
                    if (msgParam.Count > 3 && !String.IsNullOrEmpty(msgParam[2]) && msgParam[1] != "0")
                    {
                        int asmVersion = ToInt(msgParam[2]);
                        if (!SelteviaLmInterface.SelteviaLmCheckVersionNumber(asmVersion, msgErrorStatus))
                        {
                            // Recommend to update the version (do nothing ...)  
                        }
                    }

                    msgName = msgParam[0];

                    bool useVersion = msgParam.Any(x => x == "v");

                    // Builds the user from param 0. The product name from param 1 is then stored
                    // both here and on the handler, so later GRAB calls on the handler side see
                    // it.
                    cliHandler.buildNewUser(msgName);

                    msgName = productName = msgParam[1];
                    cliHandler.ProductName = msgName;

                    appId = SelteviaUser.GetAppId(port);

                    // A connection-start log line is written only for a real product, meaning
                    // non-empty and not "0".
                    if (!String.IsNullOrEmpty(msgParam[1]) && msgParam[1] != "0")
                    {
                        msgLog = String.Format(LogFormat.LOGFMT_CONNECTION_START,
                                               DateTime.Now, SelteviaUser.Name, appId, msgParam[1], msgParam[2], appId);
                    }

                    // For example, with "v" present the reply reads "OK.;Stamp=" followed by
                    // AsmVersion, before the timestamp is added.
                    msgResponse = SUCCESS_RESPONSE + (useVersion ? $";Stamp={AsmVersion}" : String.Empty);
                    break;

                case "ECHO":
                case "TIME":
                    msgResponse = SUCCESS_RESPONSE;
                    break;

                    

                // GRAB params are: 0 product, 1 version, 2 item, 3 grab flag, then optional 4
                // different-IP flag, 5 skip flag and 6 message id. Params 0 to 3 must exist.
                case "GRAB":
                    productName = msgParam[0];
                    productVersion = ToInt(msgParam[1]);

                    isGrab = ToBool(msgParam[3]);
                    if (msgParam.Count > 4 && !String.IsNullOrEmpty(msgParam[4])) { isDiffIP = ToBool(msgParam[4]); }
                    if (msgParam.Count > 5 && !String.IsNullOrEmpty(msgParam[5])) { isSkip = ToBool(msgParam[5]); }
                    if (msgParam.Count > 6 && !String.IsNullOrEmpty(msgParam[6])) { msgId = ToInt(msgParam[6]); }

                    string response;
                    string resultReason;

                    bool grabRes = GrabItem(SelteviaUser, userIp, msgParam[2], currTick, respData, isGrab, isSkip, isDiffIP, false, out response, out resultReason);
                    // The reply is replaced only when GrabItem produced text. It then carries the
                    // padded tick and all 16 response values ahead of GrabItem's text.
                    if (!String.IsNullOrEmpty(response))
                    {
                        msgResponse = RespToString(currTick, respData, response);
                    }

                    // Log formatting sits in its own try so a formatting error is only traced and
                    // never changes the reply.
                    try
                    {
                        if (isGrab)
                        {
                            msgLog = String.Format(LogFormat.LOGFMT_GRAB_MODULE,
                                                   DateTime.Now, SelteviaUser.Name, appId, msgParam[2], msgParam[0], msgParam[1]);
                            msgLog += Environment.NewLine;
                            msgLog += String.Format(LogFormat.LOGFMT_MODULE_DETAILS,
                                                    DateTime.Now, msgParam[2], (grabRes ? "Success" : "Failure"), resultReason);
                        }
                    }
                    catch(Exception e)
                    {
                        traceSrv.write2LogFile($"Exception in formating GRAB msg , value = {e.Message}.");
                    }



                    break;


                // Takes the same params as GRAB, but param 2 holds several "|"-joined items. Every
                // item reuses the same tick and response array.
                case "GRABMODULESLIST":
                    productName = msgParam[0];
                    productVersion = ToInt(msgParam[1]);

                    isGrab = ToBool(msgParam[3]);
                    if (msgParam.Count > 4 && !String.IsNullOrEmpty(msgParam[4])) { isDiffIP = ToBool(msgParam[4]); }
                    if (msgParam.Count > 5 && !String.IsNullOrEmpty(msgParam[5])) { isSkip = ToBool(msgParam[5]); }
                    if (msgParam.Count > 6 && !String.IsNullOrEmpty(msgParam[6])) { msgId = ToInt(msgParam[6]); }

                    StringBuilder sLog = new StringBuilder();
                    StringBuilder sMsg = new StringBuilder();

                    string[] modList = msgParam[2].Split(new string[] { GRAB_DELIMITER }, StringSplitOptions.RemoveEmptyEntries);

                    int cnt = 0;

                    for (int i = 0; i < modList.Length; i++)
                    {
                        bool grab;

                        grab = GrabItem(SelteviaUser, userIp, modList[i], currTick, respData, isGrab, isSkip, isDiffIP, false, out response, out resultReason);

                        if (grab)
                        {
                            cnt++;
                        }
                        if (!String.IsNullOrEmpty(response))
                        {
                            // Items are joined with "|" only from the second index on. For "a|b"
                            // with answers r1 and r2 this gives "a;r1|b;r2", and an item with an
                            // empty answer is left out.
                            sMsg.AppendFormat("{0}{1}{2}{3}", (i > 0 ? GRAB_DELIMITER : String.Empty), modList[i], ITEM_NAME_DELIMITER, response);
                        }
                        sLog.AppendFormat(LogFormat.LOGFMT_MODULE_DETAILS,
                                               DateTime.Now, msgParam[2], (grab ? "Success" : "Failure"), resultReason);
                        sLog.Append(Environment.NewLine);
                    }

                    // The reply is the joined list alone, with no OK prefix and no RespToString
                    // framing.
                    msgResponse = sMsg.ToString();

                    msgLog = String.Format(LogFormat.LOGFMT_GRAB_MODULE_LIST,
                                           DateTime.Now, SelteviaUser.Name, appId, msgParam[2], msgParam[0], msgParam[1]);
                    msgLog += Environment.NewLine;
                    msgLog += sLog.ToString();

                    break;

                // UNGRAB params are: 0 product, 1 version, 2 item, then optional 3 different-IP
                // flag and 4 message id. Parse errors in the optional ones are swallowed.
                case "UNGRAB":
                    int ungrabResult = 0;
                    bool isDiffIp = false;

                    try
                    {
                        if (msgParam.Count > 3 && !String.IsNullOrEmpty(msgParam[3])) { isDiffIp = ToBool(msgParam[3]); };
                        if (msgParam.Count > 4 && !String.IsNullOrEmpty(msgParam[4])) { msgId = ToInt(msgParam[4]); };
                    }
                    catch (Exception e) { ; }

                    traceSrv.write2LogFile(String.Format("UnGrab Module: {0}, MsgId = {1}.", msgParam[2], msgId));

                    try
                    {
                        // ungrabResult stays 0 unless the library ungrab actually runs, and then
                        // the logged result text is empty.
                        UnGrabItem(SelteviaUser, msgParam[0], msgParam[1], msgParam[2], false, ref ungrabResult);
                        msgResponse = SUCCESS_RESPONSE;
                        string unGrabResult = UngrabResultToString(ungrabResult);
                        
                        msgLog = String.Format(LogFormat.LOGFMT_UNGRAB_MODULE,
                                               DateTime.Now, SelteviaUser.Name, appId, msgParam[2], msgParam[0], msgParam[1], unGrabResult);
                    }
                    catch (Exception exg)
                    {
                        // An exception gives an EXP. reply with its message and makes handleMsg
                        // return false. The log line is still written, with an empty result.
                        msgResponse = EXCEPTION_RESPONSE + exg.Message;
                        res = false;

                        msgLog = String.Format(LogFormat.LOGFMT_UNGRAB_MODULE,
                                               DateTime.Now, SelteviaUser.Name, appId, msgParam[2], msgParam[0], msgParam[1], String.Empty);
                    }

                    break;

                // Params are: 0 product, 1 version, 2 core item to keep, and optional 3 message
                // id.
                case "DISCONNECT":
                case "UNGRAB_ALL":
                    if (msgParam.Count > 3 && !String.IsNullOrEmpty(msgParam[3]))
                    {
                        msgId = ToInt(msgParam[3]);
                    }
                    traceSrv.write2LogFile(String.Format("UnGrab All Modules: MsgId = {0}.", msgId));

                    // The user's local grab records for this IP are cleared only when the
                    // library-side ungrab-all succeeded.
                    res = handle_UnGrabAll(userIp, SelteviaUser, msgParam[0], ToInt(msgParam[1]), msgParam[2], out msgResponse);

                    if (res)
                    {
                        SelteviaUser.ClearGrabItems(userIp, msgParam[2], msgParam[0]);
                    }

                    msgLog = String.Format(LogFormat.LOGFMT_UNGRAB_ALL,
                                           DateTime.Now, SelteviaUser.Name, appId, msgParam[0], msgParam[1]);
                    break;

                case "HOSTID":
                    res = cliHandler.getHostid(out msgResponse);
                    break;

                // The dealer filter is taken from param 2 only when there are more than three
                // params. Any exception leaves the list empty, which becomes a failure reply.
                case "USERSLIST":

                    string lst = "";

                    try
                    {
                        var msgDealer = (msgParam.Count > 3) ? msgParam[2] : string.Empty;
              
                        lst = serviceObj.getUsersListText(msgParam[1], msgDealer);
                    }
                    catch { }

                    if (lst.Length <= 0)
                    {
                        msgResponse = FAILURE_RESPONSE;
                        return false;
                    }
                    msgResponse = SUCCESS_RESPONSE + lst;
                    break;


                case "USERSGROUP":
                    string userGrp = "";

                    try
                    {
                        userGrp = cliHandler.GetUsersModules(msgParam[1]);
                    }
                    catch { }

                    // Only null counts as failure here. An empty group string still gives
                    // "OK.Grouping;".
                    if (userGrp == null)
                    {
                        msgResponse = FAILURE_RESPONSE;
                        return false;
                    }
                    msgResponse = SUCCESS_RESPONSE + "Grouping" + ";" + userGrp;
                    break;


                // MODLIST params are: 0 list name, 1 numeric argument, then optional flags 2
                // consumed (default true), 3 package, 4 activation and 5 stamped.
                case "MODLIST":
                    int grpRes = 0;
                    StringBuilder modListBuff = null;
                    bool consumed = true;
                    bool isPackage = false;
                    bool isActivation = false;
                    bool isStamped = false;

                    // The flags are read in order inside one try. The first index that does not
                    // exist throws out of the block and leaves that flag and every later one at
                    // its default.
                    try
                    {
                        if (msgParam.Count > 0 && !String.IsNullOrEmpty(msgParam[2])) { consumed = ToBool(msgParam[2]); }
                        if (msgParam.Count > 1 && !String.IsNullOrEmpty(msgParam[3])) { isPackage = ToBool(msgParam[3]); }
                        if (msgParam.Count > 2 && !String.IsNullOrEmpty(msgParam[4])) { isActivation = ToBool(msgParam[4]); }
                        if (msgParam.Count > 3 && !String.IsNullOrEmpty(msgParam[5])) { isStamped = ToBool(msgParam[5]); }
                    }
                    catch { }

                    try
                    {
                        if (consumed)
                        {
                            // Names starting with "All" skip the cache both when reading and when
                            // writing.
                            bool consumeAllFlag = msgParam[0].StartsWith("All", StringComparison.InvariantCultureIgnoreCase);

                            if (moduleDic.ContainsKey(msgParam[0]) && !consumeAllFlag)
                            {
                                modListBuff = new StringBuilder(moduleDic[msgParam[0]]);
                            }
                            else
                            {
                                // Two-call pattern: the call with a null buffer returns the needed
                                // length, and the second call fills a buffer one larger. If the
                                // first call returns 0 or less, the buffer stays null and the
                                // second call gets null.
                                grpRes = DraroLia.SelteviaLmInterface.SelteviaLmGetAllModules(msgParam[0], null, ref msgErrorStatus);
                                if (grpRes > 0)
                                {
                                    modListBuff = new StringBuilder(grpRes + 1);
                                }
                                grpRes = SelteviaLmInterface.SelteviaLmGetAllModules(msgParam[0], modListBuff, ref msgErrorStatus);
                                // Only a non-"All" result whose fill call did not return -1 and
                                // that has a buffer is cached.
                                if (!consumeAllFlag && grpRes != -1 && modListBuff != null)
                                {
                                    moduleDic[msgParam[0]] = modListBuff.ToString();
                                }
                            }



                        }
                        else
                        {
                            // Method choice: package with activation picks car_Packages, package
                            // alone picks ppkg_Packages, activation alone picks car_Modules,
                            // stamped picks stamped modules, and otherwise it picks the grabbable
                            // list.
                            SelteviaLM_METHD_ID id;

                            if (isPackage)
                            {
                                if (isActivation)
                                {
                                    id = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_car_Packages;
                                }
                                else
                                {
                                    id = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_ppkg_Packages;
                                }
                            }
                            else
                            {
                                if (isActivation)
                                {
                                    id = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_car_Modules;
                                }
                                else if (isStamped)
                                {
                                    id = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_SelteviaLmGetStampedModules;
                                }
                                else
                                {
                                    id = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_gma1_GrabableModulesList;
                                }
                            }

                            int arg1 = 0;

                            if (!int.TryParse(msgParam[1], out arg1))
                            {
                                arg1 = 0;
                            }

                            grpRes = SelteviaLmInterface.SelteviaLmGeneralMethod(id, msgParam[0], arg1, null, ref msgErrorStatus);

                            if (grpRes > 0)
                            {
                                modListBuff = new StringBuilder(grpRes + 1);
                            }

                            grpRes = SelteviaLmInterface.SelteviaLmGeneralMethod(id, msgParam[0], arg1, modListBuff, ref msgErrorStatus);

                            if (modListBuff != null)
                            {
                                traceSrv.write2LogFile("List Of: " + msgParam[0] + ", Curr List:" + modListBuff.ToString());
                            }

                            // Adds the user's group entries of the opposite kind to the list:
                            // pkg-prefixed names for a module request, non-pkg names for a package
                            // request. Each one is appended as "name,1;" unless it already starts
                            // the list or follows a ";". For example, "m1,2;" plus "pkgA" gives
                            // "m1,2;pkgA,1;".
                            var per_user_group_info = serviceObj.getGroupModules(SelteviaUser);
                            if (per_user_group_info != null && per_user_group_info.Length > 0)
                            {
                                string buff = "";

                                if (modListBuff != null)
                                {
                                    buff = modListBuff.ToString();
                                }
                                foreach (string info in per_user_group_info)
                                {
                                    bool isPkgType = info.StartsWith("pkg", StringComparison.InvariantCultureIgnoreCase);

                                    if ((isPackage == true && isPkgType == false) || (isPackage == false && isPkgType == true))
                                    {
                                        if (!buff.StartsWith(info + ",") && !buff.Contains(";" + info + ","))
                                        {
                                            buff += String.Concat(info, ",1", ";");
                                        }
                                    }
                                }
                                modListBuff = new StringBuilder(buff);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        msgResponse = EXCEPTION_RESPONSE + ex.Message;
                        res = false;
                        break;
                    }



                    // Reply order: list text if a buffer exists, plain OK if the status is zero,
                    // otherwise ERR. with the status code.
                    if (!ReferenceEquals(modListBuff, null))
                    {
                        msgResponse = SUCCESS_RESPONSE + modListBuff.ToString();
                    }
                    else if (msgErrorStatus == 0)
                    {
                        msgResponse = SUCCESS_RESPONSE;
                    }
                    else
                    {
                        msgResponse = FAILURE_RESPONSE + msgErrorStatus;
                    }
                    break;

                // BORROW params are: 0 product, 1 version, 2 required, 3 licence name, 4 expiry
                // date, 5 check-only flag, 6 borrow (true) or return (false) flag.
                case "BORROW":
                    productName = msgParam[0];
                    productVersion = ToInt(msgParam[1]);

                    if (msgParam.Count < 3 || String.IsNullOrEmpty(msgParam[1]) || String.IsNullOrEmpty(msgParam[2]))
                    {
                        msgResponse = FAILURE_RESPONSE;
                        break;
                    }

                    // Check-only mode applies when param 3 is non-empty and param 5 is true;
                    // short-circuiting means param 5 is read only in that case. Otherwise the
                    // request borrows when param 6 is true or when there are at most four params,
                    // and returns the licence in the remaining case.
                    if (msgParam.Count > 3 && !String.IsNullOrEmpty(msgParam[3]) && ToBool(msgParam[5])) // Only check if borrowing is allowed 
                    {
                        msgResponse = CheckBorrow(SelteviaUser, msgParam[3], out msgErrorStatus) ? SUCCESS_RESPONSE : FAILURE_RESPONSE + msgErrorStatus;
                    }
                    else if (msgParam.Count > 4 ? ToBool(msgParam[6]) : true) // Borrow by default
                    {
                        msgResponse = AddBorrowLicence(SelteviaUser, msgParam[3], msgParam[4], out msgErrorStatus) ? SUCCESS_RESPONSE : FAILURE_RESPONSE + msgErrorStatus;
                        msgLog = String.Format(LogFormat.LOGFMT_BORROW,
                                               DateTime.Now, SelteviaUser.Name, appId, msgParam[1], msgResponse);
                    }
                    else
                    {
                        msgResponse = RemoveBorrowLicence(SelteviaUser, msgParam[3], out msgErrorStatus) ? SUCCESS_RESPONSE : FAILURE_RESPONSE + msgErrorStatus;
                        msgLog = String.Format(LogFormat.LOGFMT_RETURN,
                                               DateTime.Now, SelteviaUser.Name, appId, msgParam[1], msgResponse);
                    }

                    break;

                default:
                    break;
            }

            // Every reply that reaches here gets " [seconds]", with fractional seconds since the
            // Unix epoch counted from the local clock. For example, "OK." becomes "OK.
            // [<seconds>]".
            TimeSpan ts = DateTime.Now.Subtract(new DateTime(1970, 1, 1));
            msgResponse = $"{msgResponse} [{ts.TotalSeconds}]"; 

            // Only handlers that built a log line cause a trace entry.
            if (!String.IsNullOrEmpty(msgLog))
            {
                traceSrv.trace2LogFile(msgLog);
            }

            return res;
        }

        /// <summary>
        /// Runs the borrow checks in a fixed order, and the first failing check sets the error
        /// code. The checks are: the registry setting allows borrowing, usage items exist, the
        /// service has items available, the user is not in a user group, and the licence is not
        /// already borrowed by this user.
        /// </summary>
        private bool CheckBorrow(User selteviaUser, string licenceName, out int borrowErrorStatus)
        {
            borrowErrorStatus = 0;

            // A missing value, or one that ToBool does not read as true, refuses borrowing.
            var allowBorrow = ModifyRegistry.Read("SelteviaLmServerAllowBorrowing");
            if (String.IsNullOrEmpty(allowBorrow) || !ToBool(allowBorrow))
            {
                borrowErrorStatus = (int)SelteviaServiceErrors.BorrowingNotAllowed;
                return false;
            }

            if (serviceObj.LicUsageItems.IsNullOrEmpty())
            {
                borrowErrorStatus = (int)SelteviaServiceErrors.NoMatchedItemsToBorrow;
                return false;
            }

            if (!serviceObj.HasAvailableItemsToBorrow(selteviaUser, licenceName))
            {
                borrowErrorStatus = (int)SelteviaServiceErrors.NoMatchedItemsToBorrow;
                return false;
            }

            if (!String.IsNullOrEmpty(cliHandler.xmlSrv.getUserGroup(selteviaUser.Name)))
            {
                borrowErrorStatus = (int)SelteviaServiceErrors.BorrowNotAllowedForUserGroup;
                return false;
            }

            if (cliHandler.xmlSrv.ContainsBorrowedUser(selteviaUser.Name, licenceName))
            {
                borrowErrorStatus = (int)SelteviaServiceErrors.LicenceAlreadyBorrowed;
                return false;
            }
            return true;
        }

        /// <summary>
        /// After CheckBorrow, every usage item whose file name matches the licence
        /// case-insensitively is first test-grabbed without recording. Items are actually grabbed
        /// only when all of them passed, so one unavailable item stops the borrow before anything
        /// is taken.
        /// </summary>
        private bool AddBorrowLicence(User selteviaUser, string licenceName, string expDate, out int borrowErrorStatus)
        {
            if (!CheckBorrow(selteviaUser, licenceName, out borrowErrorStatus))
            {
                return false;
            }

            if (!serviceObj.LicUsageItems.IsNullOrEmpty())
            {
                foreach (LicItemInfo licItem in serviceObj.LicUsageItems)
                {
                    if (String.Compare(licenceName, Path.GetFileName(licItem.LicenseFilename), StringComparison.OrdinalIgnoreCase) == 0 &&
                        !CheckBorrowedItem(selteviaUser, licItem))
                    {
                        borrowErrorStatus = (int)SelteviaServiceErrors.NoMatchedItemsToBorrow;
                        return false;
                    }
                }

                foreach (LicItemInfo licItem in serviceObj.LicUsageItems)
                {
                    if (String.Compare(licenceName, Path.GetFileName(licItem.LicenseFilename), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        GrabBorrowedItem(selteviaUser, licItem);
                    }
                }
            }

            // The stored record keeps the user name before the first ";", the last "\\" segment of
            // the licence name and the IP before ":". For example, "host:5000" is stored as
            // "host".
            EndPoint endPoint = new EndPoint();
            string[] values = null;

            if (!String.IsNullOrEmpty(selteviaUser.Name))
            {
                values = selteviaUser.Name.Split(';');
                endPoint.UserName = values.IsNullOrEmpty() ? String.Empty : values[0];
            }

            if (!String.IsNullOrEmpty(licenceName))
            {
                values = licenceName.Split('\\');
                endPoint.Licence = values.IsNullOrEmpty() ? String.Empty : values.Last();
            }

            if (!String.IsNullOrEmpty(selteviaUser.IP))
            {
                values = selteviaUser.IP.Split(':');
                endPoint.UserIP = values.IsNullOrEmpty() ? String.Empty : values[0];
            }

            endPoint.ProdName = productName;
            endPoint.ProdVersion = productVersion.ToString();

            DateTime dt;
            // The expiry is parsed with the current culture and converted to UTC. An unparsable
            // date leaves ExpDate at whatever EndPoint sets by default.
            if (DateTime.TryParse(expDate, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out dt))
            {
                endPoint.ExpDate = dt;
            }

            bool result = false;
            // Once the record is added, the auto-return timer is started and the borrowed-item XML
            // is saved. The method's result is the outcome of that save.
            if (cliHandler.xmlSrv.AddBorrowedItem(endPoint))
            {
                traceSrv.StartAutoReturnTimer(cliHandler.xmlSrv);
                result = cliHandler.xmlSrv.SaveBorrowedXml(ref borrowErrorStatus);
            }
            else
            {
                borrowErrorStatus = (int)SelteviaServiceErrors.CannotAddBorrowInfo;
            }
            return result;
        }

        /// <summary>
        /// Ungrabs the first borrowed module repeatedly as a borrow return. The loop ends only when
        /// BorrowedModules becomes empty, so it depends on UnGrabItem's DcrmGrabItems call removing
        /// each entry.
        /// </summary>
        public bool RemoveBorrowLicence(User selteviaUser, string licenceName, out int borrowErrorStatus)
        {
            borrowErrorStatus = 0;

            int ungrabResult = 0;

            if (!selteviaUser.BorrowedModules.IsNullOrEmpty())
            {
                while(!selteviaUser.BorrowedModules.IsNullOrEmpty())
                {
                    string moduleName = selteviaUser.BorrowedModules.First();
                    UnGrabItem(selteviaUser, productName, productVersion.ToString(), moduleName, true, ref ungrabResult);
                }
            }

            // Short-circuit: the XML is saved only if removing the borrowed record succeeded.
            return (cliHandler.xmlSrv.RemoveBorrowedItem(selteviaUser.Name, licenceName) &&
                    cliHandler.xmlSrv.SaveBorrowedXml(ref borrowErrorStatus));
        }

        /// <summary>
        /// "host:5123" gives 5123. With no port part, or one that does not parse, the result is 0.
        /// </summary>
        static private int ParsePortFromIp(string userIp)
        {
            string[] parts = userIp.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            int port = 0;
            if (parts.Length > 1)
            {
                Int32.TryParse(parts[1], out port);
            }

            return port;
        }

        /// <summary>
        /// Convert decimal grabResult to string representation
        /// </summary>
        private string GrabResultToString(int grabResult, User SelteviaUser)
        {
            // 0 gives empty text and 1 gives "Already grabbed by" plus the user name. Any other
            // value splits into its low three decimal digits (total) and the rest divided by 1000
            // (used), printed as used minus total "of" used. For example, 12005 gives total 5,
            // used 12 and "7 of 12".
            string grabResultString = string.Empty;

            if (grabResult == 0)
            {
                grabResultString = string.Empty;
            }
            else if (grabResult == 1)
            {
                grabResultString = String.Format("Already grabbed by {0}", SelteviaUser.Name);
            }
            else
            {
                int total = grabResult % 1000;
                int used = (grabResult - total) / 1000;

                grabResultString = String.Format("{0} of {1}", used - total, used);
            }

            return grabResultString;
        }

        /// <summary>
        /// Convert decimal ungrabResult to string representation
        /// </summary>
        private string UngrabResultToString(int ungrabResult)
        {
            string grabResultString = string.Empty;

            // 0 and 1 give empty text. Otherwise the low three decimal digits are reported, so
            // 4003 gives "3 instances left.".
            if (ungrabResult == 0 || ungrabResult == 1)
            {
                grabResultString = string.Empty;
            }
            else
            {
                int left = ungrabResult % 1000;
                grabResultString = String.Format("{0} instances left.", left);
            }

            return grabResultString;
        }

        /// <summary>
        /// Test-grabs without recording (isGrab false). It tries each non-empty module of a package
        /// that is not an activation, or the package name otherwise, and fails on the first item
        /// that cannot be granted. Items with no module names pass.
        /// </summary>
        public bool CheckBorrowedItem(User SelteviaUser, LicItemInfo licItem)
        {
            long[] respData = new long[16];

            string response;
            string resultReason;

            int currTick = Math.Abs(HiPerfTimer.GetTickCount());


            if (!licItem.ModuleNames.IsNullOrEmpty())
            {
                if (licItem.IsPackage && !licItem.IsActivation)
                {
                    for (int i = 0; i < licItem.ModuleNames.Length; i++)
                    {
                        if (String.IsNullOrEmpty(licItem.ModuleNames[i])) { continue; }
                        if (!GrabItem(SelteviaUser, SelteviaUser.IP, licItem.ModuleNames[i], currTick, respData, false, false, false, false, out response, out resultReason))
                        {
                            return false;
                        }
                    }
                }
                else if (!GrabItem(SelteviaUser, SelteviaUser.IP, licItem.PackageName, currTick, respData, false, false, false, false, out response, out resultReason))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same selection as CheckBorrowedItem, but it really grabs and records each item as
        /// borrowed. Individual results are ignored and it always returns true.
        /// </summary>
        public bool GrabBorrowedItem(User SelteviaUser, LicItemInfo licItem)
        {
            long[] respData = new long[16];

            string response;
            string resultReason;

            int currTick = Math.Abs(HiPerfTimer.GetTickCount());

            if (!licItem.ModuleNames.IsNullOrEmpty())
            {
                if (licItem.IsPackage && !licItem.IsActivation)
                {
                    for (int i = 0; i < licItem.ModuleNames.Length; i++)
                    {
                        if (String.IsNullOrEmpty(licItem.ModuleNames[i])) { continue; }
                        GrabItem(SelteviaUser, SelteviaUser.IP, licItem.ModuleNames[i], currTick, respData, true, false, false, true, out response, out resultReason);
                    }
                }
                else
                {
                    GrabItem(SelteviaUser, SelteviaUser.IP, licItem.PackageName, currTick, respData, true, false, false, true, out response, out resultReason);
                }
            }
            return true;
        }


        /// <summary>
        /// First queries the item with a non-grab library call and reads the status. An item the
        /// user already holds on this IP (or any IP when isDiffIP is false) is only counted
        /// locally. A module found only inside a pkg is refused unless the user holds or is grouped
        /// with that package. Only then does a grab call with true run, and success records the
        /// item on the user.
        /// </summary>
        public bool GrabItem(User SelteviaUser, string userIp, string itemName, int currTick, long[] resp, bool isGrab, bool isSkip, bool isDiffIP, bool isBorrowRequest, out string response, out string resultReason)
        {
            response = String.Empty;
            resultReason = String.Empty;

            int moduleCount = 0;
            int grabResult = 0;

            // The tick is written into slot 0 before each library call; the same tick later
            // selects the status bits in parseResponse.
            resp[0] = currTick;

            StringBuilder modulesBuff = new StringBuilder(4096);

            try
            {

                if (!ReferenceEquals(cliHandler, null))
                {
                    // The requested name is checked against the user's group before any library
                    // call.
                    if (!cliHandler.checkUsersGroupModules(itemName))
                    {
                        traceSrv.write2LogFile($"Grab EModule: {itemName}, MsgId = {msgId}.");
                        response = FAILURE_RESPONSE + (int)SelteviaServiceErrors.ModuleNotAllowedForUserGroup;
                        resultReason = "MODULE_NOT_ALLOWED_FOR_USER_GROUP";
                        return false;
                    }
                }

                moduleCount = SelteviaUser.GetModuleCount(itemName, null);

                traceSrv.write2LogFile(String.Format("Grab Module: {0}, ModuleExist = {1}, MsgId = {2}.",
                                                     itemName, (moduleCount >= 1), msgId));

                // The user's group modules string is passed to the library as the dealer value; it
                // is empty when there is no handler.
                var msgDealer = !ReferenceEquals(cliHandler, null) ? cliHandler.GetUsersModules(SelteviaUser.Name) : String.Empty;

                grabResult = SelteviaLmInterface.SelteviaLmGrabItem(productName,
                                                          productVersion,
                                                          itemName,
                                                          false,
                                                          isSkip,
                                                          resp,
                                                          modulesBuff,
                                                          msgDealer);

                parseResponse(currTick, resp, ref msgErrorStatus);

                // An empty module buffer after the query means the item does not exist, whatever
                // the status says.
                if (modulesBuff.Length == 0)
                {
                    response = FAILURE_RESPONSE + (int)SelteviaServiceErrors.ModulesOrPackagesNotExist;
                    resultReason = "MODULE_OR_PACKAGE_NOT_EXIST";
                    return false;
                }

                if (msgErrorStatus == 0)
                {
                    // Short path: when the user already holds the item, the local count is raised
                    // without a second library grab. Field 8 of the comma-separated buffer is kept
                    // as the uuid.
                    if (isGrab && moduleCount >= 1 && (!isDiffIP || SelteviaUser.IsModuleExist(userIp, itemName)))
                    {
                        string[] modulesInfo = modulesBuff.ToString().Split(new char[] { ',' });
                        string uuid = (modulesInfo.Length > 8) ? modulesInfo[8] : String.Empty;
                        SelteviaUser.IncrGrabItems(userIp, itemName, productName, uuid, isBorrowRequest);

                        response = SUCCESS_RESPONSE + (!ReferenceEquals(modulesBuff, null) ? modulesBuff.ToString() : "");
                        resultReason = GrabResultToString(grabResult, SelteviaUser);
                        return true;
                    }

                    // Field 9 of the buffer names another item. That item must also pass the
                    // user-group check.
                    string[] modulesParts = modulesBuff.ToString().Split(new char[] { ',' });
                    if (modulesParts.Length > 9 && !ReferenceEquals(cliHandler, null))
                    {
                        if (!cliHandler.checkUsersGroupModules(modulesParts[9]))
                        {
                            response = FAILURE_RESPONSE + (int)SelteviaServiceErrors.ModuleNotAllowedForUserGroup;
                            resultReason = "MODULE_NOT_ALLOWED_FOR_USER_GROUP";
                            return false;
                        }
                    }

                    // When field 9 is a different pkg-prefixed item and field 7 is "1", the module
                    // is served through that package. The method then returns without a library
                    // grab and without recording the item.
                    if (!isSkip &&
                        !String.IsNullOrEmpty(modulesParts[9]) &&
                        itemName != modulesParts[9] &&
                        modulesParts[7] == "1" &&
                        modulesParts[9].StartsWith("pkg", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (SelteviaUser.GetModuleCount(modulesParts[9], null) == 0 &&
                            !serviceObj.CheckIfItemInGroup(SelteviaUser, modulesParts[9]))
                        {
                            response = FAILURE_RESPONSE + (int)SelteviaServiceErrors.ModuleFoundOnlyWithinPackage;
                            resultReason = "MODULE_FOUND_ONLY_WITHIN_PACKAGE";
                            return false;
                        }

                        response = SUCCESS_RESPONSE + (!ReferenceEquals(modulesBuff, null) ? modulesBuff.ToString() : "");
                        resultReason = GrabResultToString(grabResult, SelteviaUser);
                        return true;
                    }

                    // Only a real grab makes the second library call with the grab flag set, and
                    // its status replaces the query status.
                    if (isGrab)
                    {
                        resp[0] = currTick; // Round counter and guard against negtive value 

                        grabResult = SelteviaLmInterface.SelteviaLmGrabItem(productName,
                                                                  productVersion,
                                                                  itemName,
                                                                  true,
                                                                  isSkip,
                                                                  resp,
                                                                  modulesBuff,
                                                                  msgDealer);

                        parseResponse(currTick, resp, ref msgErrorStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                response = EXCEPTION_RESPONSE + ex.Message;
                resultReason = ex.Message;
                return false;
            }

            // A grab is recorded on the user only when the final status is zero and a user object
            // exists.
            if (msgErrorStatus == 0)
            {
                if (!ReferenceEquals(SelteviaUser, null))
                {
                    if (isGrab)
                    {
                        string[] modulesInfo = modulesBuff.ToString().Split(new char[] { ',' });
                        string uuid = (modulesInfo.Length > 8) ? modulesInfo[8] : String.Empty;
                        SelteviaUser.IncrGrabItems(userIp, itemName, productName, uuid, isBorrowRequest);
                    }
                }

                response = SUCCESS_RESPONSE + (!ReferenceEquals(modulesBuff, null) ? modulesBuff.ToString() : "");
                resultReason = GrabResultToString(grabResult, SelteviaUser);
                return true;
            }

            modulesBuff = null;
            // Any non-zero status becomes ERR. plus that code, with the reason always reported as
            // not existing.
            response = FAILURE_RESPONSE + msgErrorStatus;
            resultReason = "MODULE_OR_PACKAGE_NOT_EXIST";
            return false;
        }

        /// <summary>
        /// The library ungrab runs only when the user holds the item on their own IP and this is
        /// the last instance (count exactly 1). The local count is decreased for any non-null user,
        /// whether or not the item was found.
        /// </summary>
        private void UnGrabItem(User SelteviaUser, string prodName, string prodVer, string itemName, bool borrowReturn, ref int ungrabResult)
        {
            long[] respData = new long[16];

            int currTick = Math.Abs(HiPerfTimer.GetTickCount()); // Round counter and guard against negtive value 

            if (!ReferenceEquals(SelteviaUser, null))
            {
                int moduleCount = SelteviaUser.GetModuleCount(itemName, null);
                bool moduleExistInfo = SelteviaUser.IsModuleExist(SelteviaUser.IP, itemName);

                if (moduleExistInfo)
                {
                    respData[0] = currTick;
                    if (moduleCount == 1)
                    {
                        ungrabResult = SelteviaLmInterface.SelteviaLmUnGrabItem(prodName, ToInt(prodVer), itemName, respData);
                    }
                    parseResponse(currTick, respData, ref msgErrorStatus);
                }

                SelteviaUser.DcrmGrabItems(SelteviaUser.IP, itemName, prodName, borrowReturn);
            }
        }

        /// <summary>
        /// Builds the tick left-padded with zeros to 12 digits, then each of the 16 values followed
        /// by ";", then the text. For example, tick 12345 gives "000000012345" followed by the
        /// values.
        /// </summary>
        private string RespToString(long currTick, long[] resp, string msgResponse)
        {
            StringBuilder sBlder = new StringBuilder(340 + msgResponse.Length);

            String strCurrTick = "" + currTick;
            sBlder.Append(strCurrTick.PadLeft(12, '0'));
            foreach (long response in resp)
            {
                sBlder.Append(response);
                sBlder.Append(';');
            }
            sBlder.Append(msgResponse);
            return sBlder.ToString();
        }

        /// <summary>
        /// The tick modulo 1015 picks a bit position. Dividing it by 64 gives the array slot and
        /// the remainder gives the bit offset, and offsets of 55 or more fold down to 55 minus
        /// (offset mod 8) so the 8-bit read stays inside the long. For example, tick 123 gives slot
        /// 1, offset 59, folded to 52; tick 1000 gives slot 15, offset 40.
        /// </summary>
        private void parseResponse(int currTick, long[] resp, ref int msgErrorStatus)
        {
            int logpos = currTick % 1015;
            int longpos = logpos / 64;
            logpos %= 64;
            if (logpos >= 55)
            {
                logpos = 55 - (logpos % 8);
            }
            msgErrorStatus = (int)((resp[longpos] >> logpos) & 0xFF);
        }

        /// <summary>
        /// Ungrabs every module the user holds on this IP except the core item and borrowed
        /// modules. The library is called only for single-instance modules. The first exception
        /// aborts with an EXP. reply, and otherwise the reply is OK even when individual statuses
        /// were non-zero.
        /// </summary>
        public bool handle_UnGrabAll(string userIp, User _user, string _prodName, int _verNum, string _coreName, out string msgResult)
        {
            long[] respData = new long[16];

            int currTick = Math.Abs(HiPerfTimer.GetTickCount()); // Round counter and guard against negtive value 
            // Slot 0 is set once, and the same array and tick serve every module in the loop.
            respData[0] = currTick;

            string[] userModulesKeys = null;
            if (!ReferenceEquals(_user, null))
            {
                userModulesKeys = _user.GetModuleKeys(userIp);
            }

            if (userModulesKeys != null && userModulesKeys.Length > 0)
            {
                foreach (string module in userModulesKeys)
                {
                    if (!String.IsNullOrEmpty(_coreName) && module == _coreName) { continue; }

                    //if 'borrowed' skip the unGrab operation
                    ModuleUsageDetails muInfo = _user.GetModuleDetails(module);
                    if (!ReferenceEquals(muInfo, null) && muInfo.IsBorrowed) { continue; }

                    try
                    {
                        int moduleCount = _user.GetModuleCount(module, null);
                        // The status is reset per module so each parseResponse reflects only its
                        // own ungrab.
                        msgErrorStatus = 0 /* BasConst::BasErrorSuccess */;

                        if (moduleCount == 1)
                        {
                            SelteviaLmInterface.SelteviaLmUnGrabItem(_prodName, _verNum, module, respData);
                            parseResponse(currTick, respData, ref msgErrorStatus);
                        }
                    }
                    catch (Exception exc)
                    {
                        msgResult = EXCEPTION_RESPONSE + exc.Message;
                        return false;
                    }
                }
            }

            msgResult = SUCCESS_RESPONSE;
            return true;
        }


        /// <summary>
        /// "1" and "0" map directly. Other text goes through Boolean.TryParse, which accepts "true"
        /// and "false" in any case. Anything else, including null, is logged and read as false.
        /// </summary>
        private bool ToBool(string strValue)
        {
            bool boolValue = false;
            if (strValue == "1" || strValue == "0")
            {
                boolValue = (strValue == "1");
            }
            else if (!Boolean.TryParse(strValue, out boolValue))
            {
                traceSrv.write2LogFile($"Failed to convert the specified string to Bool , value = {strValue}.");
            }

            return boolValue;
        }

        /// <summary>
        /// TryParse writes 0 to its out argument on failure, so unparsable or null input is logged
        /// and returns 0 rather than -1.
        /// </summary>
        private int ToInt(string strValue)
        {
            int intValue = -1;
            if (!Int32.TryParse(strValue, out intValue))
            {
                traceSrv.write2LogFile($"Failed to convert the specified string to Int , value = {strValue}.");
            }
            return intValue;
        }

        /// <summary>
        /// Stays null until BuildMsg has parsed a type.
        /// </summary>
        internal string GetMsgType()
        {
            return msgType;
        }
    }
}
