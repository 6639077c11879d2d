/*
 * Parses a request received from a client and carries it out against the licence library
 * (SelteviaLmInterface), the per-user grab records on User and the borrow store behind
 * cliHandler.xmlSrv. The expected call order is: construct with the received bytes, call BuildMsg
 * to decrypt the bytes (unless WIN2000_DEFINED is set) and split them into a type and parameters,
 * then call handleMsg. handleMsg switches on the type and builds msgResponse from the
 * OK./ERR./EXP. prefixes, then appends a seconds timestamp. Each licence call fills a 16-element
 * long array, and parseResponse reads the status byte out of it at a position derived from the
 * tick that was placed in resp[0]. The module-list cache is static, so every message instance
 * shares it.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.Net.Sockets;
using System.Configuration.Install;
using System.Globalization;
using Lormefen;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Principal;
using DraroLia;

namespace Lormefen
{
    /// <summary>
    /// Message received from the client
    /// </summary>
    internal class SelteviaMessage
    {
        #region Static Memebrs

        /// <summary>
        /// Public static switch shared by every instance. When true, BuildMsg reads the payload as
        /// plain ASCII and skips Blowfish decryption.
        /// </summary>
        public static bool WIN2000_DEFINED = false;

        /// <summary>
        /// Reply prefixes. FAILURE_RESPONSE and EXCEPTION_RESPONSE end in a space so that an error
        /// code or exception message can be appended straight after them.
        /// </summary>
        public static string SUCCESS_RESPONSE = "OK.";
        public static string FAILURE_RESPONSE = "ERR. ";
        public static string EXCEPTION_RESPONSE = "EXP. ";

        /// <summary>
        /// Used by GRABMODULESLIST. The requested item list is split on "|", and each result is
        /// written as name;response, with "|" between results.
        /// </summary>
        private static string GRAB_DELIMITER = "|";
        private static string ITEM_NAME_DELIMITER = ";";
        private static string ITEM_INFO_DELIMITER = ",";

        #endregion

        #region Members

        /// <summary>
        /// Number of leading bytes of msgBytes that BuildMsg decodes. The decrypt loop runs until
        /// it has consumed exactly this many bytes.
        /// </summary>
        private int msgLength;
        private int msgVersion;
        /// <summary>
        /// Shared status slot. parseResponse, the borrow checks and the MODLIST calls all overwrite
        /// it, so it only reflects the most recent licence call made through this instance.
        /// </summary>
        private int msgErrorStatus;
        private byte[] msgBytes;
        private string msgHeader;
        private string msgType;
        private string msgResponse;
        private int productVersion;
        private string productName;        
        private string prodLogFile;    // The log-file of a product run
        private List<string> msgParam;        
        private TraceSrv traceSrv;
        ServiceObj serviceObj;
        /// <summary>
        /// Stays -1 unless a GRAB, GRABMODULESLIST, UNGRAB or UNGRAB_ALL/DISCONNECT request carries
        /// an id. It is only written to the log.
        /// </summary>
        private int msgId = -1;
        private ClientHandler cliHandler;
        /// <summary>
        /// Taken only inside BuildMsg, so concurrent calls that parse the same instance do not
        /// interleave.
        /// </summary>
        private object _syncObj = new object();
        private DateTime msgStart;
        private DateTime msgEnd;
        private TimeSpan msgElapsed = new TimeSpan(0);
        /// <summary>
        /// Static cache shared by all messages and threads. It maps the name in msgParam[0] to the
        /// module list that MODLIST returned with reserved modules. Entries are added or replaced
        /// but never removed here, so a cached list is reused until the process restarts.
        /// </summary>
        private static ConcurrentDictionary<string, string> moduleDic = new ConcurrentDictionary<string, string>();
        #endregion

        #region Properties

        public int MsgLength { get; internal set; }
        public int MsgVersion { get; internal set; }
        public string MsgResponse { get { return msgResponse; } }
        /// <summary>
        /// Appended to the CONNECT reply as ";Stamp=&lt;AsmVersion&gt;" when the client sends a "v"
        /// parameter.
        /// </summary>
        public string AsmVersion { get; internal set; }

        #endregion

        /// <summary>
        /// Creates a message that is not parsed from bytes, with an optional product context.
        /// traceSrv is assigned before ToInt runs because ToInt logs through it. If prodVer is not
        /// numeric, productVersion becomes 0.
        /// </summary>
        public SelteviaMessage(ClientHandler _handler, TraceSrv _traceSrv, string prodName = null, string prodVer = null)
        {
            cliHandler = _handler;
            traceSrv = _traceSrv;
            // Reads ServiceObject from the trace service, so _traceSrv must be non-null.
            serviceObj = _traceSrv.ServiceObject;
            if(!string.IsNullOrEmpty(prodName))
            {
                productName = prodName;
            }
            if(!string.IsNullOrEmpty(prodVer))
            {
                productVersion = ToInt(prodVer);
            }
        }

        /// <summary>
        /// Creates a message from raw received bytes. BuildMsg must succeed before handleMsg is
        /// used, because msgType and msgParam are only set there.
        /// </summary>
        public SelteviaMessage(ClientHandler _handler, byte[] _msgBytes, int _msgLength, TraceSrv _traceSrv)
        {
            cliHandler = _handler;
            msgLength = _msgLength;
            msgBytes = _msgBytes;
            traceSrv = _traceSrv;
            serviceObj = _traceSrv.ServiceObject;
        }

        /// <summary>
        /// Expects text of the form header:&lt;TYPE&gt;&lt;p1&gt;&lt;p2&gt;..., where the header
        /// contains "REQUEST" in any case. For example,
        /// "Request:&lt;GRAB&gt;&lt;prodX&gt;&lt;12&gt;&lt;modA&gt;" yields type GRAB and
        /// parameters [prodX, 12, modA]. It returns false if decryption throws, if there is no
        /// colon, if the header is bad, or if no token follows the colon.
        /// </summary>
        public bool BuildMsg()
        {
            lock (_syncObj)
            {
                string msg = string.Empty;
                if (WIN2000_DEFINED)
                {
                    msg = Encoding.ASCII.GetString(msgBytes, 0, msgLength);
                }
                else
                {
                    // Blowfish is initialised with false, which puts the engine in decrypt mode,
                    // and uses a fixed ASCII key. The output buffer has the same length as the
                    // input.
                    BlowfishEngine bfe = new BlowfishEngine();
                    byte[] key = Encoding.ASCII.GetBytes("BLOWFISH_KEY_PLACEHOLDER");

                    bfe.Init(false, key);
                    byte[] outBytes = new byte[msgLength];
                    try
                    {
                        int ptr = 0;
                        // byteCount advances by the block size that ProcessBlock returns. If any
                        // block call throws, for example because too few bytes remain for a full
                        // block, the whole message is rejected.
                        for (int byteCount = 0; byteCount < outBytes.Length; )
                        {
                            ptr = bfe.ProcessBlock(msgBytes, byteCount, outBytes, byteCount);
                            byteCount += ptr;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    msg = Encoding.ASCII.GetString(outBytes, 0, outBytes.Length);
                    // Surrounding whitespace is trimmed before the header is searched for.
                    msg = msg.Trim();
                }
                int index = msg.IndexOf(':');
                if (index < 0)
                {
                    return false;
                }
                msgHeader = msg.Substring(0, index);
                // The check is a substring test on the upper-cased header, so "MYREQUEST" or
                // "request" is also accepted.
                if (string.IsNullOrEmpty(msgHeader) || !msgHeader.ToUpper().Contains("REQUEST"))
                {
                    return false;
                }
                msg = msg.Substring(index + 1);
                // Both angle brackets act as separators and empty pieces are dropped, so "<A><B>"
                // and "A<B>" both give [A, B]. Text between brackets that contains neither bracket
                // stays one parameter.
                string[] str = msg.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
                if (str.Length < 1)
                {
                    return false;
                }
                msgType = str[0];
                msgParam = new List<string>(str.Length - 1);
                for (int i = 1; i < str.Length; i++)
                {
                    msgParam.Add(str[i]);
                }

                traceSrv.write2LogFile("data received : " + msgType);

                return true;
            }
        }

        /// <summary>
        /// Return the user-name sent by the client
        /// </summary>
        /// <returns></returns>
        public string ExtractUserName()
        {
            // Delegates to the handler using the first parameter. BuildMsg must have produced at
            // least one parameter, otherwise msgParam[0] throws.
            return cliHandler.ExtractUserName(msgParam[0]);
        }

        /// <summary>
        /// Handle a client message
        /// </summary>
        /// <returns></returns>
        internal bool handleMsg(User SelteviaUser, string userIp)
        {
            // ret stays true unless a case sets it to false. resp is the 16-slot array shared by
            // the licence calls in this request, and currTick seeds the status position that
            // parseResponse reads.
            bool ret = true;
            msgErrorStatus = 0;

            string handleMsgLog = string.Empty;
            long[] resp = new long[16];

            int currTick = Math.Abs(HiPerfTimer.GetTickCount());

            if (SelteviaUser != null)
            { SelteviaUser.UpdateUser(msgType); }
            // When no user is known yet, the first parameter, which is the user name in CONNECT,
            // is logged as the sender.
            traceSrv.write2LogFile(string.Format("Msg Type:{0} From:{1} Arrived.", msgType, (SelteviaUser == null) ? msgParam[0] : SelteviaUser.Name));
            int port = ParsePortFromIp(userIp);
            // The application id is looked up per client port. For example, "host:51234" gives
            // port 51234; without a port, 0 is used.
            int APPid = (SelteviaUser == null) ? User.UNDEFINED_APPID : SelteviaUser.GetAppId(port);

            bool bForce = false;
            bool bSkip = false;
            // bDiffIP is never set to true in this method, so GrabItem's same-IP check is never
            // required from here.
            bool bDiffIP = false; //skip and forceToBorrow
            switch (msgType)
            {
                // Parameters are [user, product, version, ...]. The version check runs only when
                // more than three parameters are present, the version is non-empty and the product
                // is not "0".
                case "CONNECT":
                    if (string.IsNullOrEmpty(msgParam[0]))
                    {
                        msgResponse = FAILURE_RESPONSE;
                        break;
                    }
                    if (msgParam.Count > 3 && !string.IsNullOrEmpty(msgParam[2]) && msgParam[1] != "0")
                    {
                        SelteviaLmInterface.SelteviaLmCheckVersionNumber(ToInt(msgParam[2]), msgErrorStatus);
                    }

                    bool withAsmVersion = msgParam.Any(x => x == "v");
                    
                    // Registers the user on the handler and records the product name on both the
                    // handler and this message. APPid is then recomputed from the User passed in.
                    cliHandler.buildNewUser((string)msgParam[0]);
                    cliHandler.ProductName = productName = msgParam[1];

                    APPid = SelteviaUser.GetAppId(port);

                    if (!string.IsNullOrEmpty(msgParam[1]) && msgParam[1] != "0")
                    {
                        handleMsgLog = string.Format(LogFormat.LOGFMT_CONNECTION_START, DateTime.Now, SelteviaUser.Name, APPid, msgParam[1], msgParam[2], APPid);
                    }
                    // For example, "OK." becomes "OK.;Stamp=<AsmVersion>" when any parameter
                    // equals "v".
                    msgResponse = SUCCESS_RESPONSE + (withAsmVersion ? ";Stamp=" + AsmVersion : string.Empty);
                    break;

                case "ECHO":
                case "TIME":
                    // Both ECHO and TIME reply with the bare success prefix. The timestamp
                    // appended after the switch is the useful payload.
                    msgResponse = SUCCESS_RESPONSE;
                    break;

                case "GRAB":
                    {
                        // Parameters are [product, version, item, flag3, unused, flag5, msgId].
                        // Note the positional mapping into GrabItem: bSkip (param 3) is passed as
                        // isGrab and bForce (param 5) as isSkip. So param 3 decides whether a seat
                        // is actually taken or only queried.
                        productName = msgParam[0];
                        productVersion = ToInt(msgParam[1]);
                        bSkip = ToBool(msgParam[3]);
                        if (msgParam.Count > 5 && !string.IsNullOrEmpty(msgParam[5]))
                        {
                            bForce = ToBool(msgParam[5]);
                        }
                        if (msgParam.Count > 6 && !string.IsNullOrEmpty(msgParam[6]))
                        {
                            msgId = ToInt(msgParam[6]);
                        }

                        string _picFolder;
                        string _errInfo;
                        bool isSucceeded = GrabItem(SelteviaUser, userIp, msgParam[2], currTick, resp, bSkip, bForce, bDiffIP, false, out _picFolder, out _errInfo);
                        if (!string.IsNullOrEmpty(_picFolder))
                        {
                            // The reply becomes a 12-digit zero-padded tick, the 16 resp values
                            // each followed by ';', and then GrabItem's own OK./ERR. text. The
                            // client receives the raw status array along with the result.
                            msgResponse = RespToString(currTick, resp, _picFolder);
                        }

                        try
                        {
                            // The grab is written to the trace log only when a real grab (flag 3)
                            // was requested. Formatting failures are logged rather than failing
                            // the request.
                            if (bSkip)
                            {
                                handleMsgLog = string.Format(LogFormat.LOGFMT_GRAB_MODULE, DateTime.Now, SelteviaUser.Name, APPid, msgParam[2], msgParam[0], msgParam[1]);
                                handleMsgLog += Environment.NewLine;
                                handleMsgLog += string.Format(LogFormat.LOGFMT_MODULE_DETAILS, DateTime.Now, msgParam[2], isSucceeded ? "Success" : "Failure", _errInfo);
                            }
                        }
                        catch (Exception ex)
                        {
                            traceSrv.write2LogFile(string.Format("Exception in formating GRAB msg , value = {0}.", ex.Message));
                        }

                        break;
                    }
                
                case "GRABMODULESLIST":
                    {
                        // Uses the same parameter layout as GRAB, but parameter 2 is a "|"
                        // separated list. Each item is grabbed in turn with the same tick and resp
                        // array.
                        productName = msgParam[0];
                        productVersion = ToInt(msgParam[1]);
                        bSkip = ToBool(msgParam[3]);
                        if (msgParam.Count > 5 && !string.IsNullOrEmpty(msgParam[5]))
                        {
                            bForce = ToBool(msgParam[5]);
                        }
                        if (msgParam.Count > 6 && !string.IsNullOrEmpty(msgParam[6]))
                        {
                            msgId = ToInt(msgParam[6]);
                        }

                        StringBuilder _moduleDetails = new StringBuilder();
                        StringBuilder _resultsToSend = new StringBuilder();
                        string[] _tokens = msgParam[2].Split(new string[] { GRAB_DELIMITER }, StringSplitOptions.RemoveEmptyEntries);
                        int itemsGrabbedCount = 0;

                        for (int token = 0; token < _tokens.Length; ++token)
                        {
                            string _picFolder;
                            string _errInfo;
                            bool isSucceeded = GrabItem(SelteviaUser, userIp, _tokens[token], currTick, resp, bSkip, bForce, bDiffIP, false, out _picFolder, out _errInfo);
                            if (isSucceeded)
                            {
                                itemsGrabbedCount++;
                            }
                            if (!string.IsNullOrEmpty(_picFolder))
                            {
                                // For example, "modA|modB" can produce "modA;OK.<info>|modB;ERR.
                                // 36". Unlike GRAB, the resp array is not included in this reply.
                                _resultsToSend.AppendFormat("{0}{1}{2}{3}", token > 0 ? GRAB_DELIMITER : string.Empty, _tokens[token], ITEM_NAME_DELIMITER, _picFolder);
                            }

                            // Each detail line is logged with the whole requested list in
                            // parameter 2, not just the current item.
                            _moduleDetails.AppendFormat(LogFormat.LOGFMT_MODULE_DETAILS, DateTime.Now, msgParam[2], isSucceeded ? "Success" : "Failure", _errInfo);
                            _moduleDetails.Append(Environment.NewLine);

                        }

                        msgResponse = _resultsToSend.ToString();
                        handleMsgLog = string.Format(LogFormat.LOGFMT_GRAB_MODULE_LIST, DateTime.Now, SelteviaUser.Name, APPid, msgParam[2], msgParam[0], msgParam[1]);
                        handleMsgLog += Environment.NewLine;
                        handleMsgLog += _moduleDetails.ToString();

                        break;
                    }

                case "UNGRAB":
                    {
                        // Parameters are [product, version, item, unused, msgId]. The reply is OK.
                        // whatever ungrabResult holds. Only an exception from UnGrabItem turns the
                        // reply into EXP. and makes handleMsg return false.
                        int ungrabResult = 0;
                        try
                        {
                            if (msgParam.Count > 4 && !string.IsNullOrEmpty(msgParam[4]))
                            {
                                msgId = ToInt(msgParam[4]);
                            }
                        }
                        catch (Exception) { }
                        traceSrv.write2LogFile(string.Format("UnGrab Module: {0}, MsgId = {1}.", msgParam[2], msgId));
                        try
                        {
                            UnGrabItem(SelteviaUser, userIp, msgParam[0], msgParam[1], msgParam[2], false, ref ungrabResult);

                            msgResponse = SUCCESS_RESPONSE;
                            string _errorInfoToPrint = UngrabResultToString(ungrabResult);
                            handleMsgLog = string.Format(LogFormat.LOGFMT_UNGRAB_MODULE, DateTime.Now, SelteviaUser.Name, APPid, msgParam[2], msgParam[0], msgParam[1], _errorInfoToPrint);
                        }
                        catch (Exception ex)
                        {
                            msgResponse = EXCEPTION_RESPONSE + ex.Message;
                            ret = false;
                            handleMsgLog = string.Format(LogFormat.LOGFMT_UNGRAB_MODULE, DateTime.Now, SelteviaUser.Name, APPid, msgParam[2], msgParam[0], msgParam[1], string.Empty);
                        }

                        break;
                    }
                    
                case "DISCONNECT":
                case "UNGRAB_ALL":
                    // Parameters are [product, version, core name, msgId]. Every module the user
                    // holds from this IP is released except the named core and any borrowed
                    // modules. The local records for that IP, core and product are cleared only if
                    // the release loop succeeded.
                    if (msgParam.Count > 3 && !string.IsNullOrEmpty(msgParam[3]))
                    {
                        msgId = ToInt(msgParam[3]);
                    }
                    traceSrv.write2LogFile(string.Format("UnGrab All Modules: MsgId = {0}.", msgId));
                    ret = handle_UnGrabAll(userIp, SelteviaUser, msgParam[0], (int)ToInt(msgParam[1]), msgParam[2], out msgResponse);
                    if (ret)
                    {
                        SelteviaUser.ClearGrabItems(userIp, msgParam[2], msgParam[0]);
                    }
                    handleMsgLog = string.Format(LogFormat.LOGFMT_UNGRAB_ALL, DateTime.Now, SelteviaUser.Name, APPid, msgParam[0], msgParam[1]);
                    break;

                case "HOSTID":
                    // The handler writes the reply and decides the return value.
                    ret = cliHandler.getHostid(out msgResponse);
                    break;

                case "USERSLIST":
                    // The user list is requested with parameter 1 first, then parameter 0, then an
                    // optional password. Any exception is swallowed, which leaves the string
                    // empty.
                    string usersStr = "";
                    try
                    {
                        string pwd = msgParam.Count > 2 ? (string)msgParam[2] : string.Empty;
                        usersStr = serviceObj.getUsersListText((string)msgParam[1], (string)msgParam[0], pwd);
                    }
                    catch { }
                    if (usersStr.Length > 0)
                        msgResponse = SUCCESS_RESPONSE + usersStr;
                    else
                    {
                        msgResponse = FAILURE_RESPONSE;
                        // This early return skips the timestamp suffix and the trace log that
                        // every other path gets.
                        return false;
                    }
                    break;

                case "USERSGROUP":
                    // An exception leaves the string empty rather than null, so the reply becomes
                    // "OK.Grouping;" with no data. Only a null result from GetUsersModules gives
                    // ERR. and an early return without the timestamp.
                    string userGrpStr = "";
                    try
                    {
                        userGrpStr = cliHandler.GetUsersModules((string)msgParam[1]);
                    }
                    catch { }
                    if (userGrpStr != null)
                        msgResponse = SUCCESS_RESPONSE + "Grouping;" + userGrpStr;
                    else
                    {
                        msgResponse = FAILURE_RESPONSE;
                        return false;
                    }
                    break;

                case "MODLIST":
                    // Parameters are [name, index, needReserved, isPackageCore, isPackage,
                    // isGrabable]. needReserved defaults to true and the others to false. Flags
                    // are parsed in order, so if a parameter is missing the indexer throws inside
                    // the swallowed try, and the remaining flags keep their defaults.
                    int listLen = 0;
                    StringBuilder listStr = null;
                    bool needReservedModules = true;
                    bool isPackageCore = false;
                    bool isPackage = false;
                    bool isGrabable = false;

                    try
                    {
                        if (msgParam.Count > 0 && !string.IsNullOrEmpty(msgParam[2]))
                        {
                            needReservedModules = ToBool(msgParam[2]);
                        }
                        if (msgParam.Count > 1 && !string.IsNullOrEmpty(msgParam[3]))
                        {
                            isPackageCore = ToBool(msgParam[3]);
                        }
                        if (msgParam.Count > 2 && !string.IsNullOrEmpty(msgParam[4]))
                        {
                            isPackage = ToBool(msgParam[4]);
                        }
                        if (msgParam.Count > 3 && !string.IsNullOrEmpty(msgParam[5]))
                        {
                            isGrabable = ToBool(msgParam[5]);
                        }
                    }
                    catch { }

                    try
                    {
                        if (needReservedModules)
                        {
                            // Names starting with "All" (case-insensitive) always bypass the cache
                            // and are never stored in it.
                            bool hasAll = msgParam[0].StartsWith("All", StringComparison.InvariantCultureIgnoreCase);

                            if (moduleDic.ContainsKey(msgParam[0]) && !hasAll)
                            {
                                listStr = new StringBuilder(moduleDic[msgParam[0]]);
                            }
                            else
                            {
                                // The first call, with a null buffer, returns the required length.
                                // A buffer of length + 1 is then allocated and the second call
                                // fills it. If the first call returns 0 or less, listStr stays
                                // null and the second call also gets null.
                                listLen = SelteviaLmInterface.SelteviaLmGetAllModules(msgParam[0], null, out msgErrorStatus);

                                if (listLen > 0)
                                {
                                    listStr = new StringBuilder(listLen + 1);
                                }

                                listLen = SelteviaLmInterface.SelteviaLmGetAllModules(msgParam[0], listStr, out msgErrorStatus);
                                // The result is cached only for names not starting with "All",
                                // when the second call did not return -1 and a buffer was
                                // allocated.
                                if (!hasAll && listLen != -1 && listStr != null)
                                {
                                    moduleDic[msgParam[0]] = listStr.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Flag table: core+package gives sub-packages, core alone gives
                            // sub-cores, package alone gives sub-manifolds, grabbable alone gives
                            // grabbable modules, and no flags gives groups. isPackageCore is
                            // tested first, so it takes priority.
                            SelteviaLM_METHD_ID listType;
                            if (isPackageCore)
                            {
                                if (isPackage)
                                {
                                    listType = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_GetSubPackages;
                                }
                                else
                                {
                                    listType = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_GetSubCores;
                                }
                            }
                            else if (isPackage)
                            {
                                listType = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_GetSubManifolds;
                            }
                            else if (isGrabable)
                            {
                                listType = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_GetGrabableModules;
                            }
                            else
                            {
                                listType = SelteviaLM_METHD_ID.SelteviaLM_METHD_ID_GetGroups;
                            }
                            int grabIndex = 0;
                            // A non-numeric index falls back to 0.
                            if (!int.TryParse(msgParam[1], out grabIndex))
                            {
                                grabIndex = 0;
                            }

                            listLen = SelteviaLmInterface.SelteviaLmGeneralMethod(listType, msgParam[0], grabIndex, null, out msgErrorStatus);

                            if (listLen > 0)
                            { listStr = new StringBuilder(listLen + 1); }

                            listLen = SelteviaLmInterface.SelteviaLmGeneralMethod(listType, msgParam[0], grabIndex, listStr, out msgErrorStatus);
                            if (listStr != null)
                            {
                                traceSrv.write2LogFile("List Of: " + msgParam[0] + ", Curr List:" + listStr.ToString());
                            }
                            // Modules assigned to the user's group are merged into the
                            // "name,count;" list as "name,1;" when not already present. With
                            // isPackageCore, only names not starting with "pkg" are added;
                            // otherwise only "pkg" names. For example, "pkgA,2;" with group [pkgA,
                            // pkgB, core1] and isPackageCore false becomes "pkgA,2;pkgB,1;".
                            string[] packageModules = serviceObj.getGroupModules(SelteviaUser);
                            if (packageModules == null || packageModules.Length == 0)
                            {
                                // do nothing, should not flow to else, or the list will be empty
                            }
                            else
                            {
                                string tmpList = "";
                                if (listStr != null)
                                {
                                    tmpList = listStr.ToString();
                                }

                                foreach (string groupModule in packageModules)
                                {
                                    bool isGroupModulePackage = groupModule.StartsWith("pkg", StringComparison.InvariantCultureIgnoreCase);
                                    if ((isPackageCore && !isGroupModulePackage) || (!isPackageCore && isGroupModulePackage))
                                    {
                                        // Presence is tested as "name," at the start of the list
                                        // or ";name," inside it. This matches whole entries rather
                                        // than prefixes of longer names.
                                        if (!tmpList.StartsWith(groupModule + ",") && !tmpList.Contains(";" + groupModule + ","))
                                        {
                                            tmpList = tmpList + groupModule + ",1;";
                                        }
                                    }
                                }

                                listStr = new StringBuilder(tmpList);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Breaking here still lets the timestamp be appended after the switch.
                        msgResponse = EXCEPTION_RESPONSE + ex.Message;
                        ret = false;
                        break;
                    }

                    if (listStr != null)
                    { msgResponse = SUCCESS_RESPONSE + listStr.ToString(); }
                    else
                    {
                        // When no list came back, status 0 still counts as success with an empty
                        // payload. Otherwise the numeric library status follows "ERR. ".
                        if (msgErrorStatus == 0)
                        {
                            msgResponse = SUCCESS_RESPONSE;
                        }
                        else
                        {
                            msgResponse = FAILURE_RESPONSE + (int)(msgErrorStatus);
                        }
                    }
                    break;

                case "BORROW":
                    // Parameters are [product, version, user@domain, licence, expDate,
                    // checkoutOnly, add, userKey]. The product and version are stored before
                    // validation, and RemoveBorrowLicence later reads them.
                    productName = msgParam[0];
                    productVersion = ToInt(msgParam[1]);
                    if (msgParam.Count < 3 || string.IsNullOrEmpty(msgParam[1]) || string.IsNullOrEmpty(msgParam[2]))
                    {
                        msgResponse = FAILURE_RESPONSE;
                        break;
                    }
                    string userDomain = ParseUserDomainStr(msgParam[2]);
                    // Check-only mode runs when more than five parameters are present, the licence
                    // is non-empty and parameter 5 is true. It validates without borrowing and
                    // returns the maximum borrow days: the registry value, or "7" when that is
                    // unset.
                    if (msgParam.Count > 5 && !string.IsNullOrEmpty(msgParam[3]) && ToBool(msgParam[5]))
                    {//checkout
                        string borrowDays = ModifyRegistry.Read("SelteviaLmServerBorrowingMaxDays");
                        if (borrowDays.IsNullOrEmpty())
                        {
                            borrowDays = "7";
                        }
                        if (CheckBorrow(SelteviaUser, msgParam[3], userDomain, out msgErrorStatus))
                        {
                            msgResponse = SUCCESS_RESPONSE + borrowDays;
                        }
                        else
                        {
                            msgResponse = FAILURE_RESPONSE + msgErrorStatus.ToString();
                        }

                        break;
                    }

                    // Parameter 6 selects add (true, or absent) or return (false). The add path
                    // passes an optional user key from parameter 7 to the stored record.
                    if (msgParam.Count > 6 ? ToBool(msgParam[6]) : true)
                    {//add borrow
                        string userKey = msgParam.Count > 7 ? (string)msgParam[7] : string.Empty;

                        if (AddBorrowLicence(SelteviaUser, userIp, msgParam[3], msgParam[4], userDomain, userKey, out msgErrorStatus))
                        {
                            msgResponse = SUCCESS_RESPONSE;
                        }
                        else
                        {
                            msgResponse = FAILURE_RESPONSE + msgErrorStatus.ToString();
                        }
                        handleMsgLog = string.Format(LogFormat.LOGFMT_BORROW, DateTime.Now, SelteviaUser.Name, APPid, msgParam[1], msgResponse);
                    }
                    else
                    {//return
                        if (RemoveBorrowLicence(SelteviaUser, userIp, msgParam[3], out msgErrorStatus))
                        {
                            msgResponse = SUCCESS_RESPONSE;
                        }
                        else
                        {
                            msgResponse = FAILURE_RESPONSE + msgErrorStatus.ToString();
                        }
                        handleMsgLog = string.Format(LogFormat.LOGFMT_RETURN, DateTime.Now, SelteviaUser.Name, APPid, msgParam[1], msgResponse);
                    }
                    break;
            }

            // Every reply that reaches this point gets " [seconds]" appended. The seconds are
            // fractional and counted from 1970-01-01 using local DateTime.Now. An unknown type
            // leaves msgResponse null, so the reply is just the bracketed timestamp and ret stays
            // true.
            TimeSpan ts1 = DateTime.Now.Subtract(new DateTime(1970, 1, 1));
            msgResponse = msgResponse + " [" + (ts1.TotalSeconds).ToString() + "]";

            // Only cases that filled handleMsgLog produce a trace entry.
            if (!string.IsNullOrEmpty(handleMsgLog))
            { traceSrv.trace2LogFile(handleMsgLog); }
            return ret;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure sets the status. Borrowing must be
        /// enabled in the registry ("1" or "true"). If all users may not borrow, userDomain must
        /// appear in the authorised list, compared case-insensitively. There must be licence items
        /// that can be borrowed for this product and licence. The user must not belong to a group
        /// and must not already hold this licence.
        /// </summary>
        private bool CheckBorrow(User selteviaUser, string licenceName, string userDomain, out int borrowErrorStatus)
        {
            borrowErrorStatus = 0;
            string AllowBorrowing = ModifyRegistry.Read("SelteviaLmServerAllowBorrowing");
            if (string.IsNullOrEmpty(AllowBorrowing) || !ToBool(AllowBorrowing))
            {
                borrowErrorStatus = (int)SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_SERVER_NOT_SUPPORT_BORROW;
                return false;
            }

            string AllUsersAllowedBorrowing = ModifyRegistry.Read("SelteviaLmServerAllUsersAllowedBorrowing");
            // An unset registry value means every user may borrow.
            if (AllUsersAllowedBorrowing.IsNullOrEmpty())
            {
                AllUsersAllowedBorrowing = "true";
            }
            if (!string.Equals(AllUsersAllowedBorrowing, "true", StringComparison.InvariantCultureIgnoreCase))
            {
                if (cliHandler.xmlSrv.AuthorizedBag.IsNullOrEmpty())
                {
                    borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_ALLOW_BORROWING_BUT_NOT_AUTHORIZED_LIST);
                    return false;
                }

                if (cliHandler.xmlSrv.AuthorizedBag.FirstOrDefault(obj => string.Compare(obj.UserName, userDomain, StringComparison.OrdinalIgnoreCase) == 0) == null)
                {
                    borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_ALLOW_BORROWING_BUT_NOT_AUTHORIZED_LIST);
                    return false;
                }
            }

            if (serviceObj.LicUsageItems.IsNullOrEmpty())
            {
                borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_NO_ITEM_ALLOCATED);
                return false;
            }

            //check xml
            if (!serviceObj.HasAvailableItemsToBorrow(selteviaUser, productName, licenceName))
            {
                borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_NO_ITEM_ALLOCATED);
                return false;
            }
            
            //check hasItemBorrow for group
            var groupName = cliHandler.xmlSrv.getUserGroup(selteviaUser.Name);
            if (!string.IsNullOrEmpty(groupName))
            {
                borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_USER_IS_GROUP);
                return false;
            }

            if (cliHandler.xmlSrv.ContainsBorrowedUser(selteviaUser.Name, licenceName))
            {
                borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_USER_ALREADY_BORROW_ITEM);
                return false;
            }

            return true;
        }

        /// <summary>
        /// All matching licence items are first checked with a dry-run grab, and the seats are
        /// taken in a second pass. Nothing is grabbed unless every matching item passes. Items
        /// match when the file-name part of LicenseFilename equals licenceName, ignoring case.
        /// </summary>
        private bool AddBorrowLicence(User selteviaUser, string productIp, string licenceName, string expDate, string userDomain, string userKey, out int borrowErrorStatus)
        {
            bool ret = CheckBorrow(selteviaUser, licenceName, userDomain, out borrowErrorStatus);

            if (!ret)
            {
                return ret;
            }

            if (!serviceObj.LicUsageItems.IsNullOrEmpty())
            {
                foreach (var licItem in serviceObj.LicUsageItems)
                {
                    if (string.Compare(licenceName, Path.GetFileName(licItem.LicenseFilename), StringComparison.OrdinalIgnoreCase) != 0)
                    { continue; }
                    if (!CheckBorrowedItem(selteviaUser, productIp, licItem))
                    {
                        borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_NO_ITEM_ALLOCATED);
                        return false;
                    }
                }

                foreach (var licItem in serviceObj.LicUsageItems)
                {
                    if (string.Compare(licenceName, Path.GetFileName(licItem.LicenseFilename), StringComparison.OrdinalIgnoreCase) != 0)
                    { continue; }
                    GrabBorrowedItem(selteviaUser, productIp, licItem);
                }
            }

            // The stored record keeps the user name before the first ';', the licence after the
            // last '\\' and the IP before the first ':'.
            EndPoint u = new EndPoint();
            string[] names = null;
            if (!string.IsNullOrEmpty(selteviaUser.Name))
            {
                names = selteviaUser.Name.Split(new char[] { ';' });
                u.UserName = (names.IsNullOrEmpty() ? string.Empty : names[0]);
            }
            if (!string.IsNullOrEmpty(licenceName))
            {
                names = licenceName.Split(new char[] { '\\' });
                u.Licence = (names.IsNullOrEmpty() ? string.Empty : names.Last());
            }
            if (!string.IsNullOrEmpty(selteviaUser.IP))
            {
                names = selteviaUser.IP.Split(new char[] { ':' });
                u.UserIP = (names.IsNullOrEmpty() ? string.Empty : names[0]);
            }
            u.UserKey = userKey;
            u.ProdName = productName;
            u.ProdVersion = productVersion.ToString();
            DateTime dt;
            // An unparsable expiry date leaves ExpDate unset. A parsed date is converted to UTC.
            if (DateTime.TryParse(expDate, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out dt))
            {
                u.ExpDate = dt;
            }
            // After the record is added, the auto-return timer is started and the result of saving
            // the borrow file becomes the return value. A failed add reports SAVE_FILE_FAILED.
            if (cliHandler.xmlSrv.AddBorrowedItem(u))
            {
                traceSrv.StartAutoReturnTimer(cliHandler.xmlSrv);
                return cliHandler.xmlSrv.SaveBorrowedXml(out borrowErrorStatus);
            }
            else
            {
                borrowErrorStatus = (int)(SelteviaLM_BORROW_STATUS.SelteviaLM_BORROW_STATUS_SERVER_SAVE_FILE_FAILED);
            }

            return false;

        }

        /// <summary>
        /// Releases every module the user borrowed under this licence, using the product name and
        /// version held by this message (set by the BORROW case). It then removes the record and
        /// saves. Because of &amp;&amp;, the save is skipped when the removal fails, and the status
        /// then stays 0.
        /// </summary>
        public bool RemoveBorrowLicence(User selteviaUser, string productIp, string licenceName, out int borrowErrorStatus)
        {
            borrowErrorStatus = 0;
            int dmy = 0;
            if (!selteviaUser.BorrowedModules.IsNullOrEmpty())
            {
                foreach (string module in selteviaUser.GetBorrowedModules(licenceName))
                {
                    UnGrabItem(selteviaUser, productIp, productName, productVersion.ToString(), module, true, ref dmy);
                }
            }
            return cliHandler.xmlSrv.RemoveBorrowedItem(selteviaUser.Name, licenceName) && cliHandler.xmlSrv.SaveBorrowedXml(out borrowErrorStatus);
        }

        /// <summary>
        /// For example, "host:51234" gives 51234. With no port, or a non-numeric one, the result is
        /// 0 because TryParse writes 0 on failure.
        /// </summary>
        private static int ParsePortFromIp(string userIp)
        {
            string[] tok4 = userIp.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            int port = 0;
            if (tok4.Length > 1)
            {
                int.TryParse(tok4[1], out port);
            }
            return port;
        }

        /// <summary>
        /// 0 gives an empty string and 1 gives "Already grabbed by &lt;user&gt;". Any other value
        /// is split into thousands and remainder. For example, 5002 gives aa = 2 and bb = 5,
        /// producing "3 of 5".
        /// </summary>
        private string GrabResultToString(int grabResult, User SelteviaUser)
        {
            string result = string.Empty;
            if (grabResult == 0)
            {
                result = string.Empty;
            }
            else if (grabResult == 1)
            {
                result = string.Format("Already grabbed by {0}", SelteviaUser.Name);
            }
            else
            {
                int aa = grabResult % 1000;
                int bb = (grabResult - aa) / 1000;
                result = string.Format("{0} of {1}", bb - aa, bb);
            }


            return result;
        }

        /// <summary>
        /// 0 and 1 give an empty string. Otherwise the remainder mod 1000 is reported; for example,
        /// 3004 gives "4 instances left."
        /// </summary>
        private string UngrabResultToString(int ungrabResult)
        {
            string result = string.Empty;

            if (ungrabResult == 0 || ungrabResult == 1)
            {
                result = string.Empty;
            }
            else
            {
                int aa = ungrabResult % 1000;
                result = string.Format("{0} instances left.", aa);
            }

            return result;
        }

        /// <summary>
        /// Dry run: GrabItem is called with isGrab false, so no seat is taken and no local count
        /// changes. A non-activation package is checked module by module (blank names skipped);
        /// anything else is checked by its package name. An empty module list passes.
        /// </summary>
        public bool CheckBorrowedItem(User SelteviaUser, string productIp, LicItemInfo licItem)
        {
            long[] resp = new long[16];
            string dmyReasonToResult;
            string dmyPicFolder;
            int currTick = Math.Abs(HiPerfTimer.GetTickCount());

            if (!licItem.ModuleNames.IsNullOrEmpty())
            {
                if (licItem.IsPackage && !licItem.IsActivation)
                {
                    for (int i = 0; i < licItem.ModuleNames.Length; ++i)
                    {
                        if (string.IsNullOrEmpty(licItem.ModuleNames[i]))
                        { continue; }
                        if (!GrabItem(SelteviaUser, productIp, licItem.ModuleNames[i], currTick, resp, false, false, false, false, out dmyPicFolder, out dmyReasonToResult))
                        { return false; }
                    }
                }
                else
                {
                    if (!GrabItem(SelteviaUser, productIp, licItem.PackageName, currTick, resp, false, false, false, false, out dmyPicFolder, out dmyReasonToResult))
                    { return false; }
                }
            }
            return true;
        }

        /// <summary>
        /// Same traversal as CheckBorrowedItem, but with isGrab and isBorrowRequest true, so seats
        /// are taken and marked as borrowed. Individual results are ignored and the method always
        /// returns true.
        /// </summary>
        public bool GrabBorrowedItem(User SelteviaUser, string productIp, LicItemInfo licItem)
        {
            long[] resp = new long[16];
            string dmyReasonToResult;
            string dmyPicFolder;
            int currTick = Math.Abs(HiPerfTimer.GetTickCount());
            if (!licItem.ModuleNames.IsNullOrEmpty())
            {
                if (licItem.IsPackage && !licItem.IsActivation)
                {
                    for (int i = 0; i < licItem.ModuleNames.Length; ++i)
                    {
                        if (string.IsNullOrEmpty(licItem.ModuleNames[i]))
                        { continue; }
                        GrabItem(SelteviaUser, productIp, licItem.ModuleNames[i], currTick, resp, true, false, false, true, out dmyPicFolder, out dmyReasonToResult);
                    }
                }
                else
                {
                    GrabItem(SelteviaUser, productIp, licItem.PackageName, currTick, resp, true, false, false, true, out dmyPicFolder, out dmyReasonToResult);
                }
            }
            return true;
        }

        /// <summary>
        /// Makes a query call first, then a real grab only when needed. The comma-separated package
        /// info from the query supplies field 8 (the version key for the user records), field 7 and
        /// field 9 (the containing package). A user who already holds the item only has the local
        /// count increased. Every return path sets a non-empty response.
        /// </summary>
        public bool GrabItem(User SelteviaUser, string userIp, string itemName, int currTick,
            long[] resp, bool isGrab, bool isSkip, bool isDiffIP, bool isBorrowRequest, out string response, out string resultReason)
        {
            response = string.Empty;
            resultReason = string.Empty;
            int itemCount = 0;
            int result = 0;
            resp[0] = currTick;
            StringBuilder packageInfoStr = new StringBuilder(16 * 1024);
            try
            {
                if (cliHandler != null)
                {
                    // The item must be assigned to the user's group, otherwise the reply is ERR.
                    // 39.
                    if (!cliHandler.checkUsersGroupModules(itemName))
                    {
                        traceSrv.write2LogFile(string.Format("Grab EModule: {0}, MsgId = {1}.", itemName, msgId));
                        response = FAILURE_RESPONSE + "39";
                        resultReason = string.Format("The module {0} is not assigned to your group", itemName);
                        return false;
                    }
                }

                string userModules = (cliHandler != null) ? cliHandler.GetUsersModules(SelteviaUser.Name) : string.Empty;
                // Query call with the grab flag false. The status is decoded from resp using the
                // tick stored in resp[0].
                result = SelteviaLmInterface.SelteviaLmGrabItem(productName, productVersion, itemName, false, isSkip, resp, packageInfoStr, userModules);
                parseResponse(currTick, resp, out msgErrorStatus);
                string[] _tmpResult = packageInfoStr.ToString().Split(new char[] { ',' });
                string _dmpVerNum = (_tmpResult.Length > 8) ? _tmpResult[8] : string.Empty;

                StringBuilder _sb = new StringBuilder();
                itemCount = SelteviaUser.GetModuleCount(itemName, productName, _dmpVerNum, _sb);

                traceSrv.write2LogFile(string.Format("Grab Module: {0}, ModuleExist = {1}, MsgId = {2}.", itemName, itemCount >= 1, msgId));

                // Empty package info means the library does not know the item, so the reply is
                // ERR. 33.
                if (packageInfoStr.Length == 0)
                {
                    response = FAILURE_RESPONSE + "33";
                    resultReason = string.Format("The Module {0} does not exist", itemName);
                    return false;
                }

                if (msgErrorStatus == (int)SelteviaLmError.NONE)
                {
                    // If the user already holds the item and no IP match is required, or it is
                    // held from this IP, only the local count rises and no second library grab is
                    // made.
                    if (isGrab && itemCount >= 1)
                    {
                        if (!isDiffIP || (SelteviaUser.IsModuleExist(userIp, itemName, productName, _dmpVerNum)))
                        {
                            SelteviaUser.IncrGrabItems(userIp, itemName, productName, _dmpVerNum, isBorrowRequest);
                            response = SUCCESS_RESPONSE + (packageInfoStr == null ? "" : packageInfoStr.ToString());
                            resultReason = GrabResultToString(result, SelteviaUser);
                            return true;
                        }
                    }

                    string[] splPackageInfo = packageInfoStr.ToString().Split(new char[] { ',' });
                    if (splPackageInfo.Length > 9 && cliHandler != null && !cliHandler.checkUsersGroupModules(splPackageInfo[9]))
                    {
                        response = FAILURE_RESPONSE + "39";
                        resultReason = string.Format("The module {0} is not assigned to your group", itemName);
                        return false;
                    }
                    // The item belongs to a different "pkg" package with field 7 set to "1". The
                    // grab is allowed only if the user holds that package or it is part of the
                    // user's group. It then succeeds without a library grab or a count increase;
                    // otherwise the reply is ERR. 32.
                    if (!isSkip && !string.IsNullOrEmpty(splPackageInfo[9]) && itemName != splPackageInfo[9] && splPackageInfo[7] == "1" && splPackageInfo[9].StartsWith("pkg", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (SelteviaUser.GetModuleCount(splPackageInfo[9], productName, _dmpVerNum) == 0 && !serviceObj.CheckIfItemInGroup(SelteviaUser, splPackageInfo[9], productName, _dmpVerNum))
                        {
                            response = FAILURE_RESPONSE + "32";
                            resultReason = string.Format("The Module {0} is found only within a Base-Package", itemName);
                            return false;
                        }

                        response = SUCCESS_RESPONSE + (packageInfoStr == null ? "" : packageInfoStr.ToString());
                        resultReason = GrabResultToString(result, SelteviaUser);
                        return true;
                    }

                    if (isGrab)
                    {
                        // resp[0] is reset to the same tick before the real grab, so parseResponse
                        // reads the new status from the expected position.
                        resp[0] = currTick;
                        result = SelteviaLmInterface.SelteviaLmGrabItem(productName, productVersion, itemName, true, isSkip, resp, packageInfoStr, userModules);
                        parseResponse(currTick, resp, out msgErrorStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                response = EXCEPTION_RESPONSE + ex.Message;
                resultReason = ex.Message;
                return false;
            }

            if (msgErrorStatus == (int)SelteviaLmError.NONE)
            {
                // A local record is added only for a real grab, so a dry run leaves the user's
                // counts unchanged.
                if (SelteviaUser != null && isGrab)
                {
                    string[] _tmpResult = packageInfoStr.ToString().Split(new char[] { ',' });
                    string _dmpVerNum = (_tmpResult.Length > 8) ? _tmpResult[8] : string.Empty;
                    SelteviaUser.IncrGrabItems(userIp, itemName, productName, _dmpVerNum, isBorrowRequest);
                }

                response = SUCCESS_RESPONSE + (packageInfoStr == null ? "" : packageInfoStr.ToString());
                resultReason = GrabResultToString(result, SelteviaUser);
                return true;
            }
            else
            {
                packageInfoStr = null;
                response = FAILURE_RESPONSE + msgErrorStatus.ToString();
                if (string.IsNullOrEmpty(resultReason) && msgErrorStatus != (int)SelteviaLmError.NONE)
                {
                    // Status 36 means no seat is free. Every other code is reported as a missing
                    // module.
                    switch (msgErrorStatus)
                    {
                        case 33:
                            resultReason = string.Format("The Module {0} does not exist", itemName);
                            break;

                        case 36:
                            resultReason = string.Format("The license does not have a seat available to use for Module {0}. One or more PCs are occupying all of the seats", itemName);
                            break;

                        default:
                            resultReason = string.Format("The Module {0} does not exist", itemName);
                            break;
                    }
                }
                else
                {
                    resultReason = string.Format("The Module {0} does not exist", itemName);
                }

                return false;
            }
        }

        /// <summary>
        /// A query call finds the version field used to key the user's records. The library release
        /// happens only when this is the user's last local instance (ItemCountOne) held from this
        /// IP. In every case the local count is then decreased. ungrabResult changes only when the
        /// library release runs.
        /// </summary>
        private void UnGrabItem(User SelteviaUser, string prodIp, string prodName, string prodVer, string itemName, bool borrowReturn, ref int ungrabResult)
        {
            StringBuilder _packageInfoStr = new StringBuilder(16 * 1024);
            long[] resp = new long[16];
            int currTick = Math.Abs(HiPerfTimer.GetTickCount());

            if (SelteviaUser != null)
            {
                string _userModules = string.Empty;
                SelteviaLmInterface.SelteviaLmGrabItem(prodName, ToInt(prodVer), itemName, false, false, resp, _packageInfoStr, _userModules);
                parseResponse(currTick, resp, out msgErrorStatus);
                string[] _tmpResult = _packageInfoStr.ToString().Split(new char[] { ',' });
                string _dmpVerNum = (_tmpResult.Length > 8) ? _tmpResult[8] : string.Empty;

                StringBuilder _sb = new StringBuilder();
                int itemCount = SelteviaUser.GetModuleCount(itemName, prodName, _dmpVerNum, _sb);

                if (SelteviaUser.IsModuleExist(prodIp, itemName, prodName, _dmpVerNum, borrowReturn))
                {
                    resp[0] = currTick;
                    if (itemCount == (int)eUnGrabItemStat.ItemCountOne)
                    {
                        ModuleUsageDetails ud = SelteviaUser.GetModuleDetails(itemName, prodName, _dmpVerNum);
                        string licFileName = ud != null ? ud.LicenseFilename : string.Empty;
                        ungrabResult = SelteviaLmInterface.SelteviaLmUnGrabItem(prodName, ToInt(prodVer), itemName, resp, licFileName);
                    }
                    // The status is reread even when no release was made, so msgErrorStatus
                    // reflects the query call in that case.
                    parseResponse(currTick, resp, out msgErrorStatus);
                }

                SelteviaUser.DcrmGrabItems(prodIp, itemName, prodName, _dmpVerNum, borrowReturn);
            }
        }

        /// <summary>
        /// For example, tick 4821 gives "000000004821", then "v0;v1;...;v15;", then the response
        /// text. The capacity is only an initial size.
        /// </summary>
        private string RespToString(long currTick, long[] resp, string msgResponse)
        {
            StringBuilder sb = new StringBuilder(340 + msgResponse.Length);
            string tm = (currTick.ToString()) ?? "";
            sb.Append(tm.PadLeft(12, '0'));

            foreach (long v in resp)
            {
                sb.Append(v).Append(';');
            }
            sb.Append(msgResponse);

            return sb.ToString();
        }

        /// <summary>
        /// Finds one status byte inside the 16 longs. For example, tick 5000 gives 5000 % 1015 =
        /// 940, word 940 / 64 = 14, and shift 940 % 64 = 44, so status = (resp[14] &gt;&gt; 44)
        /// &amp; 0xff. Shifts of 55 or more fold down; for example, 60 becomes 55 - 4 = 51. This
        /// keeps the 8 bits within 64 bits, and the word index stays at most 1014 / 64 = 15.
        /// </summary>
        private void parseResponse(int currTick, long[] resp, out int msgErrorStatus)
        {
            int idx = currTick % 1015;
            int arIdx = idx / 64;
            idx = idx % 64;
            if (idx >= 55)
                idx = 55 - (idx % 8);
            msgErrorStatus = (int)((resp[arIdx] >> idx) & 0xff);
        }

        #region Handle All-UnGrab

        /// <summary>
        /// Handle all_ungrab message
        /// </summary>
        /// <returns></returns>
        public bool handle_UnGrabAll(string userIp, User _user, string _prodName, int _verNum, string _coreName, out string msgResult)
        {
            // All releases share one tick, written to resp[0] once. The loop releases each module
            // the user holds from userIp, except the named core and any borrowed module. Module
            // details are looked up with an empty version string.
            long[] resp = new long[16];
            int currTick = Math.Abs(HiPerfTimer.GetTickCount());
            resp[0] = currTick;

            string[] _arrModules = null;
            if (_user != null)
                _arrModules = _user.GetModuleKeys(userIp);

            if (_arrModules != null && _arrModules.Length > 0)
            {
                foreach (string modKey in _arrModules)
                {
                    if (string.IsNullOrEmpty(_coreName) || modKey != _coreName)
                    {
                        ModuleUsageDetails ud = _user.GetModuleDetails(modKey, _prodName, string.Empty);
                        if (ud == null || !ud.IsBorrowed)
                        {
                            try
                            {
                                var itemCount = _user.GetModuleCount(modKey, _prodName, string.Empty);
                                // The status is reset for each module. A release is made only when
                                // the user holds a single instance, and its status does not affect
                                // the reply.
                                msgErrorStatus = 0;
                                if (itemCount == (int)eUnGrabItemStat.ItemCountOne)
                                {
                                    string licFileName = ud != null ? ud.LicenseFilename : string.Empty;
                                    SelteviaLmInterface.SelteviaLmUnGrabItem(_prodName, _verNum, modKey, resp, licFileName);
                                    parseResponse(currTick, resp, out msgErrorStatus);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception stops the loop, so modules after the failing one
                                // are not released. Local counts are not changed here; the caller
                                // clears them only on success.
                                msgResult = EXCEPTION_RESPONSE + ex.Message;
                                return false;
                            }
                        }
                    }
                }
            }

            msgResult = SUCCESS_RESPONSE;
            return true;
        }

        #endregion

        #region ToString and ToInt functions

        /// <summary>
        /// Convert a given string to a boolean
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private bool ToBool(string strValue)
        {
            // "1" and "0" are handled first. Anything else goes through bool.TryParse, which
            // accepts "true" and "false" in any case. Null, empty or other text returns false and
            // is logged.
            bool retVal = false;
            if ((strValue == "1") || (strValue == "0"))
            {
                retVal = (strValue == "1");
            }
            else if (!bool.TryParse(strValue, out retVal))
            {
                traceSrv.write2LogFile(string.Format("Failed to convert the specified string to Bool , value = {0}.", strValue));
            }
            return retVal;
        }

        /// <summary>
        /// Convert a given string to an Int
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private int ToInt(string strValue)
        {
            // The -1 initial value does not survive a failure, because TryParse writes 0 on
            // failure. For example, "12" gives 12, while "abc" or null gives 0 and a log line.
            int retVal = -1;
            if (!int.TryParse(strValue, out retVal))
            {
                traceSrv.write2LogFile(string.Format("Failed to convert the specified string to Int , value = {0}.", strValue));
            }
            return retVal;
        }


        private static string ParseUserDomainStr(string userWithDomain)
        {
            if (userWithDomain.IsNullOrEmpty())
            {
                return string.Empty;
            }
            //Domain\UserName@ObjectID
            return userWithDomain.Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries)[0];
        }
        #endregion

        /// <summary>
        /// Returns the type parsed by BuildMsg, which is null before BuildMsg has succeeded.
        /// </summary>
        internal string GetMsgType()
        {
            return msgType;
        }
    }
}
