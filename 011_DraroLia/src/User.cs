/*
 * Records one host's usage of licensed items. Each connection from the host is a port in
 * JoinedUsers with its own AppDetails list of item names, while moduleList keeps one record per
 * item for the whole host with a usage count, borrow flag, checkout time and licence file.
 * IncrGrabItems, DcrmGrabItems and ClearGrabItems change both structures together, keyed by the
 * port taken from an "ip:port" endpoint via SpiltIp. AddNewUser must join a port before its grabs
 * are counted, and the ToString and GetModuleCount methods turn the state into ';'-separated text.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace DraroLia
{
    public class User
    {
        #region User1 - Data members

        public static int UNDEFINED_APPID = -100;

        internal int userId;
        /// <summary>
        /// Sum of all usage counts in moduleList, recomputed after a grab and after
        /// RemoveModuleFromList.
        /// </summary>
        internal int userItemCnt;
        internal string userIP;
        internal string userName;
        internal string userStatus;
        internal DateTime startTime;
        internal DateTime lastMsgTime;

        /// <summary>
        /// Host part of userIP before the first ':'; stays empty when userIP has no ':'.
        /// </summary>
        internal string coreIP = string.Empty;
        internal string productName = string.Empty;
        /// <summary>
        /// One record per item for the whole host, so a count of 2 can mean two ports each holding
        /// it once.
        /// </summary>
        private ConcurrentDictionary<string, ModuleUsageDetails> moduleList;

        /// <summary>
        /// Keyed by the caller's port; each AppDetails holds the items that connection grabbed.
        /// </summary>
        internal ConcurrentDictionary<int, AppDetails> JoinedUsers;

        #endregion

        #region User2 - Properties
        public string Status
        {
            get { return this.userStatus; }
            set
            {
                this.userStatus = value;
            }
        }

        public string ProductName
        {
            get { return this.productName; }
            set
            {
                productName = value;
            }
        }



        public string IP
        {
            get { return userIP; }
        }

        public string Name
        {
            get
            {
                // Falls back to the full userIP, port included, when no name is set.
                return !string.IsNullOrEmpty(userName) ? userName : userIP;
            }
            set { userName = value; }
        }

        internal string ModuleListText
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach (var modRec in moduleList)
                {
                    if (modRec.Value != null)
                    {
                        // Entries look like "ABC-2;"; null records are skipped.
                        sb.AppendFormat("{0}-{1};", modRec.Key, modRec.Value.UsageCount);
                    }
                }
                return sb.ToString();
            }
        }

        public string[] ModuleKeys
        {
            get
            {
                // Null rather than an empty array when no items are held.
                return !moduleList.IsNullOrEmpty() ? moduleList.Keys.ToArray() : null;
            }
        }

        public List<string> BorrowedModules
        {
            get
            {
                // Null when no items are held at all, otherwise a possibly empty list of borrowed
                // item names.
                return moduleList.IsNullOrEmpty() ? null : moduleList.Where(mdlObj => (mdlObj.Value.IsBorrowed)).Select(mdlObj => mdlObj.Key).ToList();
            }
        }
        #endregion

        #region User3 - Constructors and Destructors

        public User(int pid, int id, string ip, string name, string stat)
        {
            userId = id;
            userItemCnt = 0;
            userName = name;

            userIP = ip;
            lastMsgTime = startTime = DateTime.Now;
            // ip is expected as "host:port", e.g. "host:4000" sets coreIP to "host"; no port is
            // joined here, AddNewUser does that.
            int spPos = userIP.IndexOf(':');
            if (spPos >= 0) { coreIP = userIP.Substring(0, spPos); }
            moduleList = new ConcurrentDictionary<string, ModuleUsageDetails>(); //modules used by this user
            JoinedUsers = new ConcurrentDictionary<int, AppDetails>();//Multi client-Connections sprted by one user
            userStatus = stat; //login status
        }

        #endregion

        #region User4 - Member Functions

        public void UpdateUser(string status)
        {
            // Refreshes the last-message time shown by ToString.
            lastMsgTime = DateTime.Now;
            this.userStatus = status;
        }

        #region Global Call from INET- Incr, Dcrm, Clear


        /// <summary>
        /// Counts one grab of itemName for the port in CliPoint; an unjoined port changes nothing
        /// but productName. If this port already holds the item the count stays and only a borrow
        /// request can set the flag, so repeat grabs from one connection count once. Example: port
        /// 4000 grabs X (count 1), port 4001 grabs X (count 2), port 4000 grabs X again (still 2).
        /// </summary>
        public void IncrGrabItems(string CliPoint, string itemName, string prodName, string licenseFilename, bool isBorrowRequest = false)
        {
            productName = prodName;
            int callerPort;
            string echoCliIp;
            SpiltIp(CliPoint, out echoCliIp, out callerPort);

            AppDetails app = null;
            if (!JoinedUsers.TryGetValue(callerPort, out app))
            {
                return;
            }

            if (app.IsModuleExist(itemName))
            {
                ModuleUsageDetails modRec = null;
                if (moduleList.TryGetValue(itemName, out modRec))
                {
                    if (isBorrowRequest)
                    {
                        modRec.IsBorrowed = isBorrowRequest;
                    }
                }
                return;
            }

            ModuleUsageDetails modRecord = null;
            if (moduleList.TryGetValue(itemName, out modRecord))
            {
                // Another connection's use is counted even when the module is borrowed, so its
                // release or clear gives back only its own count; a borrow request is not counted.
                if (!isBorrowRequest)
                {
                    modRecord.IncrUsage();
                }
                if (isBorrowRequest)
                {
                    modRecord.IsBorrowed = isBorrowRequest;
                }
            }
            else
            {
                // A new record starts at count 1 and keeps the licence file and checkout time of
                // its first grab, even when that grab is a borrow.
                modRecord = new ModuleUsageDetails();
                modRecord.IncrUsage();
                modRecord.Checkout = DateTime.Now;
                modRecord.IsBorrowed = isBorrowRequest;
                modRecord.LicenseFilename = licenseFilename;
                moduleList.TryAdd(itemName, modRecord);
            }

            // The port records the item only after counting, so the check above sees it on the
            // next call from this port.
            app.AddModule(itemName);
            userItemCnt = moduleList.Where(x => x.Value != null).Sum(x => x.Value.UsageCount);
        }

        /// <summary>
        /// Releases one port's grab of itemName. The port must already be joined, since the indexer
        /// throws for an unknown port; a port not holding the item changes nothing but productName.
        /// </summary>
        public void DcrmGrabItems(string CliPoint, string itemName, string prodName, bool borrowReturn)
        {
            productName = prodName;
            int callerPort;
            string callerIp;
            SpiltIp(CliPoint, out callerIp, out callerPort);

            if (!(JoinedUsers[callerPort].IsModuleExist(itemName)))
            {
                return;
            }

            RemoveModuleFromList(itemName, borrowReturn);
            JoinedUsers[callerPort].RemoveModule(itemName);
        }

        private void RemoveModuleFromList(string itemName, bool borrowReturn)
        {
            ModuleUsageDetails modRec = null;
            if (moduleList.TryGetValue(itemName, out modRec))
            {
                // An ordinary release lowers a borrowed module only while another use is counted
                // beside the borrow; the borrow's own count goes with an explicit borrow return.
                if (borrowReturn || !modRec.IsBorrowed || modRec.UsageCount > 1)
                {
                    modRec.DcrmUsage();
                    if (modRec.UsageCount == 0)
                    {
                        // Dropping the record at 0 removes the item from ModuleKeys and
                        // BorrowedModules; e.g. a borrowed item at count 1 stays after an ordinary
                        // release but goes with borrowReturn true.
                        moduleList.TryRemove(itemName, out modRec);
                    }
                }
                userItemCnt = moduleList.Where(x => x.Value != null).Sum(x => x.Value.UsageCount);
            }
        }

        /// <summary>
        /// Releases everything one port holds except coreItem, passing borrowReturn true so
        /// borrowed counts go too. coreItem keeps its count and is put back on the port after the
        /// list is emptied, so the connection still holds it once; an empty coreItem releases all.
        /// </summary>
        public void ClearGrabItems(string CliPoint, string coreItem, string prodName)
        {
            int callerPort;
            bool useCoreOnce = false;
            productName = prodName;
            string echoCliIp;

            SpiltIp(CliPoint, out echoCliIp, out callerPort);

            AppDetails app = null;
            if (!JoinedUsers.TryGetValue(callerPort, out app))
            {
                return;
            }
            if (!app.HasModules())
            {
                return;
            }

            foreach (string mod in app.appModules)
            {
                if (string.IsNullOrEmpty(coreItem) || mod != coreItem)
                {
                    RemoveModuleFromList(mod, true);
                }
                else
                {
                    useCoreOnce = true;
                }
            }

            app.RemoveAllModules();
            if (useCoreOnce)
            {
                app.AddModule(coreItem);
            }
        }
        #endregion

        /// <summary>
        /// Builds "name,ip:port,status,itemCount,lastMsgTimeOfDay,startTime,appId,product" for one
        /// port using the raw userName, which may be empty; an unknown port gives an empty string.
        /// </summary>
        public string ToString(string callerIp, int callerPort)
        {
            AppDetails appObj;
            if (!JoinedUsers.TryGetValue(callerPort, out appObj))
            {
                return String.Empty;
            }
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", this.userName, (JoinIp(callerIp, callerPort)), this.userStatus, appObj.GetCount(), this.lastMsgTime.TimeOfDay, this.startTime, appObj.AppId, productName);
        }

        /// <summary>
        /// One summary per joined port, each ended by ';', using coreIP as the host.
        /// </summary>
        public override string ToString() //Summary tooltip
        {
            StringBuilder sbu = new StringBuilder();
            foreach (int port in JoinedUsers.Keys)
            {
                sbu.AppendFormat("{0};", ToString(coreIP, port));
            }

            return sbu.ToString();
        }

        /// <summary>
        /// Returns the host's total count for itemName across all ports, not one port's count. When
        /// sb is given it also appends "name,host:port,appId;" for each port holding the item; an
        /// unknown item gives 0 and appends nothing.
        /// </summary>
        public int GetModuleCount(string itemName, System.Text.StringBuilder sb = null)
        {
            ModuleUsageDetails modDet = null;
            if (moduleList == null || !moduleList.TryGetValue(itemName, out modDet) || modDet == null)
            {
                return 0;
            }

            if (sb != null)
            {
                foreach (int port in JoinedUsers.Keys)
                {
                    AppDetails app;
                    if (JoinedUsers.TryGetValue(port, out app) && app.HasModules())
                    {
                        //process only if requested module available in this joined user 
                        if (app.IsModuleExist(itemName))
                        {
                            sb.AppendFormat("{0},{1}:{2},{3};", userName, coreIP, port, app.AppId);
                        }
                    }
                }
            }

            return modDet.UsageCount;
        }

        /// <summary>
        /// Like the overload above, but the listing is written only when licenseFilename is empty
        /// or equals the file stored at first checkout; the count is returned whatever the file.
        /// </summary>
        public int GetModuleCount(string itemName, string licenseFilename, System.Text.StringBuilder sb = null)
        {
            ModuleUsageDetails modDet = null;
            if (moduleList == null || !moduleList.TryGetValue(itemName, out modDet) || modDet == null)
            {
                return 0;
            }

            if (sb != null)
            {
                foreach (int port in JoinedUsers.Keys)
                {
                    AppDetails app;
                    if (JoinedUsers.TryGetValue(port, out app) && app.HasModules())
                    {
                        if (string.IsNullOrEmpty(licenseFilename) || modDet.LicenseFilename == licenseFilename)
                        {
                            //process only if requested module available in this joined user 
                            if (app.IsModuleExist(itemName))
                            {
                                sb.AppendFormat("{0},{1}:{2},{3};", userName, coreIP, port, app.AppId);
                            }
                        }
                    }
                }
            }

            return modDet.UsageCount;
        }

        public ModuleUsageDetails GetModuleDetails(string itemName)
        {
            ModuleUsageDetails modDet = null;
            // Null when the item is not held.
            return (moduleList != null && moduleList.TryGetValue(itemName, out modDet)) ? modDet : null;
        }

        /// <summary>
        /// Appends "coreIP:port;" for every joined port; sb is only appended to.
        /// </summary>
        public void fillIpList(ref StringBuilder sb)
        {
            foreach (int port in this.JoinedUsers.Keys)
            {
                sb.AppendFormat("{0};", JoinIp(this.coreIP, port));
            }
        }

        #endregion

        #region User5 -  Add & Remove Users
        /// <summary>
        /// ("host", 4000) gives "host:4000".
        /// </summary>
        public static string JoinIp(string Ip, int callerPort)
        {
            return (string.Format("{0}:{1}", Ip, callerPort));
        }

        /// <summary>
        /// Splits "host:4000" into "host" and 4000. Empty input or text without exactly one ':'
        /// leaves Ip null and port -1; a non-numeric port gives 0 because TryParse writes 0 on
        /// failure.
        /// </summary>
        public static void SpiltIp(string CliPoint, out string Ip, out int callerPort)
        {
            Ip = null; callerPort = -1;
            if (string.IsNullOrEmpty(CliPoint))
            {
                return;
            }

            string[] arrcliIpPort = CliPoint.Split(new char[] { ':' });
            if (arrcliIpPort == null || arrcliIpPort.Length != 2)
            {
                return;
            }

            Ip = arrcliIpPort[0];
            int.TryParse(arrcliIpPort[1], out callerPort);
        }
        /// <summary>
        /// Joins the port under appId only if it is new, so an already joined port keeps its
        /// earlier appId. The name is overwritten and the status becomes "Joined" in every case; a
        /// malformed endpoint joins under port -1.
        /// </summary>
        public void AddNewUser(string CliPoint, int appId, string uName)
        {
            int callerPort;
            string callerIp;

            SpiltIp(CliPoint, out callerIp, out callerPort);

            userName = uName;

            try
            {
                if (!JoinedUsers.ContainsKey(callerPort))
                {
                    JoinedUsers.TryAdd(callerPort, new AppDetails(appId));
                }
            }
            catch
            { }
            UpdateUser("Joined");
        }

        /// <summary>
        /// -1 for a port that has not joined.
        /// </summary>
        public int GetAppId(int callerPort)
        {
            AppDetails app;
            if (!JoinedUsers.TryGetValue(callerPort, out app))
            {
                return -1;
            }
            return app.AppId;
        }

        /// <summary>
        /// Drops one port, releasing each item it held as an ordinary release, so a borrowed item
        /// held once keeps its record. Returns true when no ports remain, which lets ServiceObj
        /// drop the whole user; an unknown port also returns true, even if other ports remain.
        /// </summary>
        internal bool RemoveUser(int callerPort)
        {
            AppDetails app;
            if (!JoinedUsers.TryGetValue(callerPort, out app))
            {
                return true;
            }

            if (app.HasModules())
            {
                foreach (string mod in app.appModules)
                {
                    RemoveModuleFromList(mod, false);
                }
            }
            app.RemoveAllModules();
            JoinedUsers.TryRemove(callerPort, out app);

            return JoinedUsers.Count == 0;
        }

        /// <summary>
        /// Checks only the port in CliPoint, not the host's other connections.
        /// </summary>
        public bool IsModuleExist(string CliPoint, string modName)
        {
            int callerPort;
            string echoCliIp;

            SpiltIp(CliPoint, out echoCliIp, out callerPort);

            return (JoinedUsers.ContainsKey(callerPort) && JoinedUsers[callerPort].IsModuleExist(modName));
        }

        /// <summary>
        /// Items held by the port's connection; null for an unknown port, a port with no items, or
        /// any exception.
        /// </summary>
        public string[] GetModuleKeys(string CliPoint)
        {
            try
            {
                int callerPort;
                string callerIp;

                SpiltIp(CliPoint, out callerIp, out callerPort);

                AppDetails app;
                if (!JoinedUsers.TryGetValue(callerPort, out app))
                {
                    return null;
                }
                if (!app.HasModules())
                {
                    return null;
                }
                return app.ModulesArray;
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion

    }
}
