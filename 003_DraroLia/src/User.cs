/*
 * Tracks one client host and the applications it has joined, keyed by the port of each
 * application's endpoint. Endpoint strings of the form "ip:port" are split by SpiltIp to pick the
 * application's AppDetails in JoinedUsers. A user-level table, moduleList, holds one usage record
 * per "item@product" key, and that record is shared by all of the host's applications.
 * IncrGrabItems, DcrmGrabItems, ClearGrabItems and RemoveUser keep the per-application module
 * lists and this shared table in step, and they recompute userItemCnt. An application must first
 * be registered through AddNewUser, because calls for an unknown port do nothing or return empty
 * results.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace DraroLia
{
    public class User
    {
        internal int userId;
        /// <summary>
        /// Holds the sum of UsageCount over all entries in moduleList. It is recomputed after every
        /// grab and every removal, so it is never adjusted by small steps.
        /// </summary>
        internal int userItemCnt;

        internal string userIP;
        internal string userName;
        internal string userStatus;
        internal DateTime startTime;
        internal DateTime lastMsgTime;
        /// <summary>
        /// Keyed by "itemName@prodName". A borrowed flag and a usage count live here once per key
        /// for the whole host, not once per application.
        /// </summary>
        private ConcurrentDictionary<string, ModuleUsageDetails> moduleList;
        /// <summary>
        /// Keyed by the port parsed from the caller's "ip:port" endpoint. A port of -1 or 0 from a
        /// bad endpoint string is simply never found here.
        /// </summary>
        internal ConcurrentDictionary<int, AppDetails> JoinedUsers;

        public string Status
        {
            get
            {
                return userStatus;
            }
            set
            {
                userStatus = value;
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

        public string IP
        {
            get
            {
                return userIP;
            }
        }

        public string Name
        {
            get
            {
                return String.IsNullOrEmpty(userName) ? userIP : userName;
            }
            set
            {
                userName = value;
            }
        }

        internal string ModuleListText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Builds one "Name-count;" pair per entry. For example, module A used twice and
                // module B used once give "A-2;B-1;", in the dictionary's enumeration order.
                foreach (var module in moduleList)
                {
                    if (module.Value != null)
                        sb.AppendFormat("{0}-{1};", module.Value.ModuleName, module.Value.UsageCount);
                }
                return sb.ToString();
            }
        }

        public string[] ModuleKeys
        {
            get
            {
                // Returns null rather than an empty array when there are no modules.
                if (!moduleList.IsNullOrEmpty())
                {
                    return moduleList.Values.Select(module => module.ModuleName).ToArray();
                }
                return null;
            }
        }

        private static string ExtractItemName(string key)
        {
            // For the key "A@P" this returns "A". A key without '@' still yields a single part,
            // which is the whole key.
            var keyParts = key.Split('@');
            if (keyParts.Length > 0)
            {
                return keyParts[0];
            }
            throw new ArgumentException("Invalid key format");
        }


        private static string ExtractProductName(string key)
        {
            // For the key "A@P" this returns "P". A key with no '@' has one part and throws.
            var keyParts = key.Split('@');
            if (keyParts.Length > 1)
            {
                return keyParts[1]; // Return the second part as the product name
            }
            throw new ArgumentException("Invalid key format");
        }

        public List<string> BorrowedModules
        {
            get
            {
                // Returns null, not an empty list, when the table is empty.
                if (moduleList.IsNullOrEmpty())
                    return null;

                return moduleList.Where(mdlObj => mdlObj.Value.IsBorrowed)
                                         .Select(mdlObj => mdlObj.Value.ModuleName)
                                         .ToList();
            }
        }

        public List<string> GetBorrowedModules(string licenseFilename)
        {
            if (moduleList.IsNullOrEmpty())
                return null;

            // The stored LicenseFilename is compared with the argument stripped of its folder and
            // extension, ignoring case. For example, an argument of "C:\lic\Prod.lic" becomes
            // "Prod", which matches a stored "prod".
            return moduleList.Where(mdlObj => mdlObj.Value.IsBorrowed
                                              && String.Compare(mdlObj.Value.LicenseFilename, Path.GetFileNameWithoutExtension(licenseFilename), StringComparison.OrdinalIgnoreCase) == 0)
                             .Select(mdlObj => mdlObj.Value.ModuleName)
                             .ToList();
        }


        // Contains the core of the multiple IPs. 
        internal string coreIP = String.Empty;
        /// <summary>
        /// Overwritten by every grab, release and clear call with the product of that call, so it
        /// reflects the last request rather than any single module.
        /// </summary>
        internal string productName = String.Empty;

        public User(int pid, int id, string ip, string name, string stat)
        {
            userId = id;
            userItemCnt = 0;
            userName = name;
            userIP = ip;
            lastMsgTime = startTime = DateTime.Now;

            // Keeps the host part of the endpoint: "H:4000" gives a coreIP of "H". Without a
            // colon, coreIP stays empty, and ToString and fillIpList then print ":port".
            var portIndex = userIP.IndexOf(':');
            if (portIndex >= 0)
            {
                coreIP = userIP.Substring(0, portIndex);
            }

            moduleList = new ConcurrentDictionary<string, ModuleUsageDetails>();
            JoinedUsers = new ConcurrentDictionary<int, AppDetails>();
            userStatus = stat;
        }

        public void UpdateUser(string status)
        {
            lastMsgTime = DateTime.Now;
            userStatus = status;
        }

        // GrabItem counter increment/decrement
        public void IncrGrabItems(string CliPoint, string itemName, string prodName, string licenseFilename, bool isBorrowRequest = false)
        {
            // Flow: find the caller's application by port. If the application already holds the
            // item, only flag the shared record as borrowed. Otherwise create the shared record or
            // count one more use of it, then add the item to the application.
            productName = prodName;

            int callerPort;
            string Ip;

            SpiltIp(CliPoint, out Ip, out callerPort);

            AppDetails appDetails;
            // The application must have joined through AddNewUser. An unknown port, including -1
            // from a malformed endpoint, leaves everything unchanged.
            if (!JoinedUsers.TryGetValue(callerPort, out appDetails))
                return; // This occurs when requesting for "ALL"

            ModuleUsageDetails moduleObj = null;
            if (appDetails.IsModuleExist(itemName))
            {
                // we are trying to borrow a module for which the module is taken within the same application
                // Mark it as borrowed without altering the usage count.
                ModuleUsageDetails mdlDtls = GetModuleDetails(itemName, productName, licenseFilename);
                if (mdlDtls != null)
                {
                    if (isBorrowRequest)
                        mdlDtls.IsBorrowed = isBorrowRequest;
                }

                return;
            }

            // An empty licenseFilename matches a record from any license file, while the product
            // must match exactly and is case-sensitive.
            moduleObj = GetModuleDetails(itemName, productName, licenseFilename);
            if (moduleObj != null)
            {
                // Borrowing or return borrow, will not alter the usage counters.
                if (!moduleObj.IsBorrowed && !isBorrowRequest)
                {
                    // Example: an application on port 4000 holds the item with a count of 1, and
                    // another application on port 4001 grabs it, so the count becomes 2. If the
                    // record is already borrowed, or this call is a borrow, the count stays the
                    // same.
                    moduleObj.IncrUsage();
                }
                if (isBorrowRequest)
                {
                    moduleObj.IsBorrowed = isBorrowRequest;
                }
            }
            else
            {
                // A new record gets one IncrUsage even for a borrow request, unlike an existing
                // record, which a borrow leaves uncounted.
                moduleObj = new ModuleUsageDetails();
                moduleObj.ModuleName = itemName;
                moduleObj.IncrUsage();
                moduleObj.Checkout = DateTime.Now;
                moduleObj.IsBorrowed = isBorrowRequest;
                moduleObj.ProductName = prodName;
                moduleObj.LicenseFilename = licenseFilename;

                string key = String.Format("{0}@{1}", itemName, prodName);
                moduleList.TryAdd(key, moduleObj);
            }

            appDetails.AddModule(itemName, prodName);

            // to be used on an ALL request
            userItemCnt = moduleList.Where(x => x.Value != null).Sum(x => x.Value.UsageCount);
        }


        /// <summary>
        /// Unless borrowReturn is set, the port must already be joined, because the JoinedUsers
        /// indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        public void DcrmGrabItems(string CliPoint, string itemName, string prodName, string licenseFilename, bool borrowReturn)
        {
            productName = prodName;

            int callerPort;
            string Ip;

            SpiltIp(CliPoint, out Ip, out callerPort);

            // A borrow return skips the per-application check and leaves the application's own
            // module list untouched, so only the shared count changes.
            if (!borrowReturn && !JoinedUsers[callerPort].IsModuleExist(itemName))
                return; // This occurs when requesting for "ALL"

            RemoveModuleFromList(itemName, prodName, licenseFilename, borrowReturn);

            if (!borrowReturn)
                JoinedUsers[callerPort].RemoveModule(itemName);
        }


        /// <summary>
        /// A borrowed record is decremented only when borrowReturn is true. For example, an
        /// unborrowed record at a count of 2 drops to 1, and at 1 it drops to 0 and is removed
        /// under "itemName@productName".
        /// </summary>
        private void RemoveModuleFromList(string itemName, string productName, string licenseFilename, bool borrowReturn)
        {
            ModuleUsageDetails moduleObj = GetModuleDetails(itemName, productName, licenseFilename);
            if (moduleObj != null)
            {
                if (borrowReturn || !moduleObj.IsBorrowed)
                {
                    moduleObj.DcrmUsage();
                    if (moduleObj.UsageCount == 0)
                    {
                        string key = String.Format("{0}@{1}", itemName, productName);
                        moduleList.TryRemove(key, out moduleObj);
                    }
                }

                // to be used on an ALL request
                userItemCnt = moduleList.Where(x => x.Value != null).Sum(x => x.Value.UsageCount);
            }
        }


        /// <summary>
        /// Releases every module held by the application except coreItem; an empty coreItem
        /// releases them all. String.Empty is passed as the license filename, so each module
        /// matches a record from any license file.
        /// </summary>
        public void ClearGrabItems(string CliPoint, string coreItem, string prodName)
        {
            int callerPort;
            bool hasCore = false;

            productName = prodName;
            string Ip;

            SpiltIp(CliPoint, out Ip, out callerPort);

            AppDetails appDetails;
            if (!JoinedUsers.TryGetValue(callerPort, out appDetails))
                return; // This occurs when requesting for "ALL"

            if (!appDetails.HasModules())
                return;

            // RemoveModuleFromList changes only moduleList and userItemCnt, never appModules, so
            // this loop's enumeration is not disturbed. The per-application list is emptied only
            // after the loop.
            foreach (string value in appDetails.appModules)
            {
                if (String.IsNullOrEmpty(coreItem) || value != coreItem)
                {
                    RemoveModuleFromList(value, prodName, String.Empty, false);
                }
                else
                {
                    hasCore = true;
                }
            }
            appDetails.RemoveAllModules();
            if (hasCore)
            {
                // The core item is added back with the product of this call, which may differ from
                // the product it was first recorded under.
                appDetails.AddModule(coreItem, prodName);
            }
        }

        /// <summary>
        /// Produces "name,ip:port,status,count,lastTime,start,appId,product" for one application,
        /// or an empty string if the port has not joined.
        /// </summary>
        public string ToString(string callerIp, int callerPort)
        {
            AppDetails appDetails;
            if (!JoinedUsers.TryGetValue(callerPort, out appDetails))
                return String.Empty;

            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", userName,
                                 JoinIp(callerIp, callerPort),
                                 userStatus, appDetails.GetCount(),
                                 lastMsgTime.TimeOfDay,
                                 startTime,
                                 appDetails.AppId, productName);
        }

        /// <summary>
        /// Gives one record per joined port, each followed by ';', always using coreIP as the host
        /// part.
        /// </summary>
        public virtual string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (int callerPort in JoinedUsers.Keys)
            {
                sb.AppendFormat("{0};", ToString(coreIP, callerPort));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Matches the first record with this item name under any product; with two products, which
        /// record is found depends on dictionary order. The count returned is the shared user-level
        /// count, not a per-application count.
        /// </summary>
        public int GetModuleCount(string itemName, StringBuilder sb = null)
        {
            ModuleUsageDetails moduleObj = GetModuleDetails(itemName);
            if (moduleObj == null)
            {
                return 0;
            }

            if (sb != null)
            {
                foreach (int callerPort in JoinedUsers.Keys)
                {
                    AppDetails appDetails;
                    if (JoinedUsers.TryGetValue(callerPort, out appDetails)
                    && appDetails.HasModules()
                    && appDetails.IsModuleExist(itemName))
                    {
                        // Appends "name,coreIP:port,appId;" for each application whose own list
                        // holds the item.
                        sb.AppendFormat("{0},{1}:{2},{3};", userName, coreIP, callerPort, appDetails.AppId);
                    }
                }
            }
            return moduleObj.UsageCount;
        }

        public int GetModuleCount(string itemName, string productName, string licenseFilename, StringBuilder sb = null)
        {
            if (moduleList == null)
            {
                return 0;
            }

            ModuleUsageDetails moduleObj = GetModuleDetails(itemName, productName, licenseFilename);

            if (moduleObj == null)
            {
                return 0;
            }

            if (sb != null)
            {
                foreach (int callerPort in JoinedUsers.Keys)
                {
                    AppDetails appDetails;
                    // An application is listed only when the product it recorded for the item
                    // equals productName (ignoring case) and the application still holds the item.
                    if (JoinedUsers.TryGetValue(callerPort, out appDetails)
                    && String.Compare(productName, appDetails.ModuleProductName(itemName), StringComparison.OrdinalIgnoreCase) == 0
                    && (String.IsNullOrEmpty(productName) || moduleObj.ProductName == productName)
                    && (String.IsNullOrEmpty(licenseFilename) || moduleObj.LicenseFilename == licenseFilename)
                    && appDetails.IsModuleExist(itemName))
                    {
                        sb.AppendFormat("{0},{1}:{2},{3};", userName, coreIP, callerPort, appDetails.AppId);
                    }
                }
            }
            return moduleObj.UsageCount;
        }
        // GrabItem data

        public ModuleUsageDetails GetModuleDetails(string itemName)
        {
            // The dictionary key is "item@product", so a bare item name is matched on ModuleName.
            if (moduleList == null)
            {
                return null;
            }
            // Returns null when no record has that name.
            return moduleList.Values.FirstOrDefault(module => module.ModuleName == itemName);
        }


        public ModuleUsageDetails GetModuleDetails(string itemName, string productName, string licenseFilename)
        {
            // This query will return null if no obj is found
            ModuleUsageDetails returnObj = moduleList.FirstOrDefault(kvp =>
                kvp.Value.ModuleName == itemName &&
                kvp.Value.ProductName == productName &&
                (string.IsNullOrEmpty(licenseFilename) || kvp.Value.LicenseFilename == licenseFilename)).Value;
            return returnObj;
        }

        public void fillIpList(ref StringBuilder sb)
        {
            foreach (int port in JoinedUsers.Keys)
            {
                // Appends "coreIP:port;" for each joined application.
                sb.AppendFormat("{0};", JoinIp(coreIP, port));
            }
        }


        public static string JoinIp(string Ip, int callerPort)
        {
            return string.Format("{0}:{1}", Ip, callerPort);
        }

        public static void SpiltIp(string CliPoint, out string Ip, out int callerPort)
        {
            // "H:4000" gives Ip "H" and port 4000. A null or empty string, or one that does not
            // split into exactly two parts, leaves Ip null and the port at -1. A non-numeric port
            // parses to 0, because TryParse writes 0 on failure.
            Ip = null;
            callerPort = -1;
            if (String.IsNullOrEmpty(CliPoint))
            {
                return;
            }
            string[] tempData = CliPoint.Split(':');
            if (tempData == null || tempData.Length != 2)
            {
                return;
            }
            Ip = tempData[0];
            int.TryParse(tempData[1], out callerPort);
        }

        public void AddNewUser(string CliPoint, int appId, string uName)
        {
            // the opcode message ESTA_CLIENT_JOIN is repeated everytime, a new licenser.exe is started, and if only, we restart the same 
            // app that is running, the admin ends up having multiple entries for the same IP & Port combination, which can be fixed if we check for duplicates here & remove them
            int callerPort;
            string Ip;

            SpiltIp(CliPoint, out Ip, out callerPort);

            userName = uName;
            try
            {
                // Only the first join on a port creates AppDetails. A repeated join keeps the
                // existing entry, its appId and its modules, even when a different appId is
                // passed, and the name, status and time are still refreshed.
                if (!JoinedUsers.ContainsKey(callerPort))
                {
                    JoinedUsers.TryAdd(callerPort, new AppDetails(appId));
                }
            }
            catch
            {
            }
            UpdateUser("Joined");
        }

        public int GetAppId(int callerPort)
        {
            AppDetails appDetails;
            // Returns -1 for a port that has not joined.
            if (!JoinedUsers.TryGetValue(callerPort, out appDetails))
                return -1;

            return appDetails.AppId;
        }

        public static int UNDEFINED_APPID = -100;

        /// <summary>
        /// Releases each module through the product the application recorded for it, then drops the
        /// port. It returns true when the host has no applications left, and also when the port was
        /// never joined.
        /// </summary>
        internal bool RemoveUser(int callerPort)
        {
            AppDetails appDetails;
            if (!JoinedUsers.TryGetValue(callerPort, out appDetails))
                return true;

            if (appDetails.HasModules())
            {
                foreach (string value in appDetails.appModules)
                {
                    // Uses the product recorded for this module by the app.
                    RemoveModuleFromList(value, appDetails.ModuleProductName(value), string.Empty, false);
                }
            }
            appDetails.RemoveAllModules();

            JoinedUsers.TryRemove(callerPort, out appDetails);
            return (JoinedUsers.Count == 0);
        }

        public bool IsModuleExist(string CliPoint, string modName, string productName, string licenseFilename, bool borrowReturn = false)
        {
            int callerPort;
            string Ip;

            SpiltIp(CliPoint, out Ip, out callerPort);

            // For a borrow return, only the shared table is searched and the caller's port is
            // ignored. Otherwise only the application's own list is checked, by item name alone.
            if (borrowReturn)
            {
                // We are checking for an already borrowed module required by an user.
                // Search it out in the ModuleDetails under this user obj
                // We need to check for the existance of the module in the main moduleList

                ModuleUsageDetails mdlDtls = GetModuleDetails(modName, productName, licenseFilename);
                if (moduleList == null || mdlDtls == null)
                {
                    // The main module list does not have this module.
                    return false;
                }
                return true;
            }

            // This is a technical method and does not depend or take into consideration app level modules
            return JoinedUsers.ContainsKey(callerPort) && JoinedUsers[callerPort].IsModuleExist(modName);
        }


        public string[] GetModuleKeys(string CliPoint)
        {
            // Returns null for an unknown port, for an application with no modules, or if any
            // exception is thrown.
            try
            {
                int callerPort;
                string Ip;

                SpiltIp(CliPoint, out Ip, out callerPort);

                AppDetails appDetails;
                if (!JoinedUsers.TryGetValue(callerPort, out appDetails))
                    return null;

                if (!appDetails.HasModules())
                    return null;

                return appDetails.ModulesArray;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
