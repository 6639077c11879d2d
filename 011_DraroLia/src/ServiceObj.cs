/*
 * Keeps the server-side registry of connected users and the licence items read from the licence
 * manager. Users are indexed by the host part of their "ip:port" endpoint, so one User holds every
 * port from that host, and the add, look-up and remove calls all split the endpoint the same way.
 * User changes and errors are queued in concurrent collections and announced through a
 * ManualResetEvent that exists only after InitSync(true); the Get* methods drain those queues.
 * Licence data is parsed lazily by CreateLicInfo into m_licItemList, which
 * HasAvailableItemsToBorrow and GetModuleInfo read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace DraroLia
{
    public class ServiceObj
    {
        #region SO: Data members
        private DateTime starttime;
        private ManualResetEvent monitorObject;
        private string localIp;

        /// <summary>
        /// Pending per-connection summaries, each ending in ';', added by updateUser and drained by
        /// GetUpdatedUsers; a ConcurrentBag keeps no order.
        /// </summary>
        private ConcurrentBag<string> UpdatedUsers;

        /// <summary>
        /// Keyed by the host part of the endpoint (text before ':'), not the full endpoint, so
        /// several ports from one host share one User.
        /// </summary>
        private ConcurrentDictionary<string, User> UserIdx;
        /// <summary>
        /// Errors queued by addError and drained oldest first by GetNextError.
        /// </summary>
        private ConcurrentQueue<Error> ErrorsQ;
        private string ActiveProducts;
        #endregion

        #region SO: Constructors and Destructors
        public ServiceObj()
        {
            starttime = DateTime.Now;

            UserIdx = new ConcurrentDictionary<string, User>();
            UpdatedUsers = new ConcurrentBag<string>();
            ErrorsQ = new ConcurrentQueue<Error>();
            ActiveProducts = "";
        }//ServiceObj

        ~ServiceObj()
        {
            ErrorsQ = null;
        }//~ServiceObj
         #endregion

        #region SO: Member Functions

        public void addProduct(string prodName)
        {
            // Appends without a duplicate check, so adding the same product twice lists it twice.
            ActiveProducts += prodName + ";";
        }

        /// <summary>
        /// The first User registered for a host stays; a later User for the same host is ignored
        /// and the caller's object is then not indexed.
        /// </summary>
        public void addUser(User u)
        {
            string[] strUserIp = u.userIP.Split(new char[] { ':' });
            if (!this.UserIdx.ContainsKey(strUserIp[0]))
            {
                this.UserIdx.TryAdd(strUserIp[0], u);
            }
        }

        /// <summary>
        /// Drains every queued summary into one string, so two updates give "a...;b...;"; returns
        /// null when nothing was queued.
        /// </summary>
        public string GetUpdatedUsers()
        {
            if (this.UpdatedUsers.IsNullOrEmpty())
            {
                return null;
            }
            var sb = new StringBuilder();
            string upUser = null;

            while (!this.UpdatedUsers.IsEmpty)
            {
                if (UpdatedUsers.TryTake(out upUser))
                {
                    sb.Append(upUser);
                }
            }
            return (sb.Length > 0) ? (sb.ToString()) : null;
        }

        /// <summary>
        /// Names of users holding no borrowed module, joined by ';'; a user with no modules at all
        /// is included because BorrowedModules is null for it.
        /// </summary>
        public string GetUserNameList()
        {
            if (UserIdx.IsNullOrEmpty() || UserIdx.Values.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var totExecUsers = from userObj in UserIdx.Values
                               where userObj.BorrowedModules.IsNullOrEmpty()
                               select userObj.Name;

            return (string.Join(";", totExecUsers));
        }

        /// <summary>
        /// Any port in ip is ignored; returns the whole host's usage as "item-count;" pairs, or
        /// null for an unknown host.
        /// </summary>
        public string getUsersModules(string ip)
        {
            string[] callerIp = ip.Split(new char[] { ':' });

            if (UserIdx.ContainsKey(callerIp[0]))
            {
                return UserIdx[callerIp[0]].ModuleListText;
            }

            return null;
        }

        /// <summary>
        /// Each user appends one "name,host:port,appId;" entry per port holding itemName, limited
        /// to records from licenseFilename when one is given; no match gives an empty string, while
        /// no users gives null.
        /// </summary>
        public string getUsersListText(string itemName, string licenseFilename)
        {
            if (UserIdx.IsNullOrEmpty())
            {
                return null;
            }
            var sb = new StringBuilder();

            foreach (var u in UserIdx.Values)
            {
                u.GetModuleCount(itemName, licenseFilename, sb);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Keeps users whose summed count for itemName across all their ports is above zero; null
        /// when no users are indexed.
        /// </summary>
        public List<User> GetUsersList(string itemName)
        {
            return (UserIdx.IsNullOrEmpty() || UserIdx.Values.IsNullOrEmpty()) ? null : UserIdx.Values.Where(usrObj => usrObj.GetModuleCount(itemName) > 0).ToList();
        }

        /// <summary>
        /// Flattens every user's ports into "host:port" strings; null when there are no users or no
        /// ports.
        /// </summary>
        public string[] getUsersIpList()
        {
            if (UserIdx.IsNullOrEmpty() || UserIdx.Values.IsNullOrEmpty())
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            foreach (User u in UserIdx.Values)
            {
                u.fillIpList(ref sb);
            }

            if (sb.Length == 0)
            {
                return null;
            }

            return sb.ToString().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        public User getUserByIp(string ip)
        {
            // ip must contain ':' because strIp[1] is read; the lookup uses only the host part, so
            // any port of a known host returns the same User.
            string[] strIp = ip.Split(new char[] { ':' });
            int portno = 0;
            int.TryParse(strIp[1], out portno);
            if (!(UserIdx.IsNullOrEmpty()) && UserIdx.ContainsKey(strIp[0]))
            {
                return UserIdx[strIp[0]];
            }

            return null;
        }

        public void removeUser(string ip)
        {
            User usr = null;

            string[] strIp = ip.Split(new char[] { ':' });
            int portno = 0;
            int.TryParse(strIp[1], out portno);
            // The && chain stops early, so User.RemoveUser runs only when the host holds no
            // borrowed module, and a borrowing host keeps every connection. The User leaves the
            // index only when RemoveUser reports that no ports remain.
            if (!(UserIdx.IsNullOrEmpty()) && UserIdx.ContainsKey(strIp[0]) && UserIdx[strIp[0]].BorrowedModules.IsNullOrEmpty() && UserIdx[strIp[0]].RemoveUser(portno))
            {
                UserIdx.TryRemove(strIp[0], out usr);
            }
        }

        public void addError(Error r)
        {
            // Queue first, then signal, so a waiter woken by the event already finds the error.
            this.ErrorsQ.Enqueue(r);
            this.SetSync();
        }

        /// <summary>
        /// Drains the whole queue, oldest first, into one "err1;err2;" string; null when nothing is
        /// queued.
        /// </summary>
        public string GetNextError()
        {
            if (this.ErrorsQ.IsNullOrEmpty())
            {
                return null;
            }

            var sb = new StringBuilder();

            while (ErrorsQ.Count > 0)
            {
                Error r;
                if (ErrorsQ.TryDequeue(out r))
                {
                    sb.AppendFormat("{0};", r.ToString());
                }
            }
            return sb.ToString();
        }

        public TimeSpan GetServerTime()
        {
            // Time elapsed since this object was constructed.
            return DateTime.Now.Subtract(starttime);
        }

        public string ListeningIp
        {
            set { localIp = value; }
            get { return localIp; }
        }

        /// <summary>
        /// ClientIP must be "ip:port"; for a known host the summary of that one port is queued with
        /// a trailing ';' and waiters are signalled. A port the host has not joined gives an empty
        /// summary, so only ";" is queued.
        /// </summary>
        public void updateUser(string ClientIP)
        {
            int callerPort;
            string Ip;
            User.SpiltIp(ClientIP, out Ip, out callerPort);

            if (UserIdx.ContainsKey(Ip)) //exists
            {
                string upUser = UserIdx[Ip].ToString(Ip, callerPort);
                this.UpdatedUsers.Add(upUser + ";");
                this.SetSync();
            }
        }

        /// <summary>
        /// true replaces the event with a new unsignalled one; false drops it so later SetSync
        /// calls do nothing. Both methods lock syncObj so the field is not swapped while being
        /// signalled.
        /// </summary>
        public void InitSync(bool set) //set=0 reReset it, 1 set it,
        {
            lock (this.syncObj)
            {
                this.monitorObject = set ? new ManualResetEvent(false) : null;
            }
        }

        /// <summary>
        /// The event is manual-reset, so it stays signalled until InitSync creates a new one.
        /// </summary>
        public void SetSync()
        {
            lock (this.syncObj)
            {
                if (this.monitorObject != null)
                {
                    this.monitorObject.Set();
                }//if
            }//lock
        }

        /// <summary>
        /// Returns the module keys of the indexed User for the caller's host, which may be a
        /// different object from the one passed if that host was registered earlier; any exception
        /// yields null.
        /// </summary>
        public string[] getGroupModules(User SelteviaUser)
        {
            try
            {
                StringBuilder retVal = new StringBuilder("");
                string[] callerIp = SelteviaUser.userIP.Split(new char[] { ':' });

                if (!this.UserIdx.ContainsKey(callerIp[0]))
                {
                    return null;
                }

                string[] modNames = this.UserIdx[callerIp[0]].ModuleKeys;

                if (modNames == null)
                {
                    return null;
                }

                return modNames;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// True when the user holds itemName on any of its ports; a null user gives false.
        /// </summary>
        public bool CheckIfItemInGroup(User SelteviaUser, string itemName)
        {
            if (SelteviaUser != null && SelteviaUser.GetModuleCount(itemName) > 0)
            {
                return true;
            }

            return false;
        }//CheckIfItemInGroup

        /// <summary>
        /// Creates the user with status "Started" and no joined ports; if the host is already
        /// indexed, the new object is returned but not stored, so changes to it don't reach the
        /// index.
        /// </summary>
        public User CreateUser(int appId, int userID, string userIp, string userName)
        {
            User usr = new User(appId, userID, userIp, userName, "Started");

            if (usr != null)
            {
                addUser(usr);
            }
            return usr;
        }

        #endregion

        #region SO: RefreshLicenseCount
        /// <summary>
        /// Distinct item names held by any user on any port; null when there are no users or no
        /// items.
        /// </summary>
        public IEnumerable<string> GetUsedModules()
        {
            if (UserIdx.IsNullOrEmpty()) return null;
            var usedItems = from user in UserIdx.Values
                            where user.ModuleKeys != null
                            from mod in user.ModuleKeys
                            select mod;

            return (usedItems.IsNullOrEmpty()) ? null : usedItems.Distinct();
        }
        #endregion
        #region SO: License Items Count
        /// <summary>
        /// Two-call pattern: the first call with a null buffer returns the size needed, and the
        /// second fills a buffer of that size plus one. A size of zero returns an empty string.
        /// </summary>
        public string GetAllLicModules()
        {
            int err;
            string searchItem = "All";
            StringBuilder SB = new StringBuilder();


            int retRec = SelteviaLmInterface.SelteviaLmGetAllModules(searchItem, null, out err);
            if (retRec == 0) { return string.Empty; }
            SB = new StringBuilder(retRec + 1);
            retRec = SelteviaLmInterface.SelteviaLmGetAllModules(searchItem, SB, out err);

            if (SB == null)
            {
                return string.Empty;
            }

            return (SB.ToString());

        }


        /// <summary>
        /// Totals are summed per PackageName over entries whose file name (path removed) matches
        /// licenceName ignoring case, then each other user's count for a key in that table is
        /// subtracted; any total at or below zero gives false. Example: package P at 2+1=3, other
        /// users holding P with 1 and 2, leaves 0, so false. No users gives true without loading
        /// licences; no matching entries leave the table empty and also give true.
        /// </summary>
        public bool HasAvailableItemsToBorrow(User selteviaUser, string licenceName)
        {
            if (UserIdx.IsNullOrEmpty()) return true;

            // Loads licence data on first use; if loading still yields nothing, the answer is
            // false.
            if (m_licItemList.IsNullOrEmpty()) { CreateLicInfo(); }

            if (m_licItemList.IsNullOrEmpty()) { return false; }

            Dictionary<string, int> borrowLimitItems = new Dictionary<string, int>();

            foreach (var licItm in m_licItemList)
            {
                
                if (string.Compare(licenceName, System.IO.Path.GetFileName(licItm.LicenseFilename), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (borrowLimitItems.ContainsKey(licItm.PackageName))
                    {
                        borrowLimitItems[licItm.PackageName] += licItm.TotalLicenses;
                    }
                    else
                    {
                        borrowLimitItems[licItm.PackageName] = licItm.TotalLicenses;
                    }
                }
            }

            foreach (var user in UserIdx.Values)
            {
                // The requester's own holdings are skipped by comparing Name, which falls back to
                // the IP, so every user sharing that name is skipped too.
                if (selteviaUser.Name != user.Name && user.ModuleKeys != null)
                {
                    foreach (string mod in user.ModuleKeys)
                    {
                        if (borrowLimitItems.ContainsKey(mod))
                        {
                            borrowLimitItems[mod] -= user.GetModuleCount(mod);
                        }
                    }
                }
            }

            foreach (int cnt in borrowLimitItems.Values)
            {
                if (cnt <= 0)
                {
                    return false;
                }
            }
            return true;

        }
        #endregion

        #region SO: Members
        /// <summary>
        /// Index + 1 gives the month number used by ExpDateAsTime.
        /// </summary>
        public static readonly string[] MonthNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>
        /// Guards monitorObject in InitSync and SetSync.
        /// </summary>
        private object syncObj = new object();
        /// <summary>
        /// Null until CreateLicInfo finds at least one line; replaced, not merged, on each such
        /// call.
        /// </summary>
        private List<LicItemInfo> m_licItemList;

        public List<LicItemInfo> LicUsageItems
        {
            get
            {
                return m_licItemList;
            }
        }

        /// <summary>
        /// Parses one LicItemInfo per CRLF-separated line of comma-separated fields: 0 product, 1
        /// version, 2 licence count, 9 package, 11 expiry, 15 licence file. Each line needs at
        /// least 16 fields or indexing throws; an empty result leaves the previous list in place.
        /// </summary>
        public void CreateLicInfo()
        {
            string[] moduleInfo = GetAllLicModules().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (moduleInfo == null || moduleInfo.Length == 0)
            {
                return;
            }

            m_licItemList = new List<LicItemInfo>(moduleInfo.Length);
            foreach (var modInfo in moduleInfo)
            {
                string[] modDet = modInfo.Split(',');
                LicItemInfo licItm = new LicItemInfo();
                licItm.ProdName = modDet[0];
                licItm.ProdVersion = modDet[1];
                licItm.ExpireDate = modDet[11];
                licItm.PackageName = modDet[9];
                licItm.LicenseFilename = modDet[15];

                string strNOfLics = modDet[2];
                int nLics = 0;
                // A non-numeric count leaves TotalLicenses at 0.
                if (int.TryParse(strNOfLics, out nLics)) { licItm.TotalLicenses = nLics; }

                // Field 4 equal to "1" marks a package, whose activation flag is field 7 and whose
                // modules are field 14 separated by '*'; otherwise the package name is the only
                // module.
                if (!string.IsNullOrEmpty(modDet[4]) && modDet[4] == "1")
                {
                    licItm.IsPackage = true;
                    licItm.IsActivation = modDet[7] == "1";
                    licItm.ModuleNames = modDet[14].Split(new char[] { '*' });
                }
                else
                {
                    licItm.ModuleNames = new string[] { modDet[9] };
                }
                
                // Strips a trailing parenthesised part, e.g. "ABC(2)" becomes "ABC"; a '(' at
                // index 0 is left alone.
                for(int i = 0; i < licItm.ModuleNames.Length; i++)
                {
                    int braceIndex = licItm.ModuleNames[i].IndexOf('(');
                    if (braceIndex > 0)
                    {
                        try
                        {
                            licItm.ModuleNames[i] = licItm.ModuleNames[i].Remove(braceIndex);
                        }
                        catch { }
                    }
                }
                m_licItemList.Add(licItm);
            }
        }

        public LicItemInfo GetModuleInfo(string moduleName)
        {
            // The first matching entry wins; null before CreateLicInfo has filled the list.
            if (m_licItemList == null)
            {
                return null;
            }
            foreach (var x in m_licItemList)
            {
                if (x.IsItemExists(moduleName))
                {
                    return x;
                }
            }
            return null;
        }
        #endregion

        #region SO: Static funcs.
        

        /// <summary>
        /// Parses expiry text such as "5-Mar-2030" or "15-Mar-2030"; empty or "InValid" gives the
        /// current time and "Permanent" gives 1 Jan 2099.
        /// </summary>
        public static DateTime ExpDateAsTime(string strDate)
        {
            int year = 2050;
            int mon = 0;

            if (string.IsNullOrEmpty(strDate) || string.Compare(strDate, "InValid", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return DateTime.Now;
            }

            if (string.Compare(strDate, "Permanent", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return new DateTime(2099, 1, 1, 0, 0, 0);
            }

            string month;
            // A digit in the second position means a two-digit leading number, so the month starts
            // at index 3 instead of 2: "15-Mar-2030" gives 15 and "Mar", "5-Mar-2030" gives 5 and
            // "Mar".
            if (Char.IsDigit(strDate[1]))
            {
                if (!int.TryParse(strDate.Substring(0, 2), out year))
                {
                    year = 0;
                }
                month = strDate.Substring(3, 3);
            }
            else
            {
                if (!int.TryParse(strDate.Substring(0, 1), out year))
                {
                    year = 0;
                }
                month = strDate.Substring(2, 3);
            }


            int day = 0;
            // The last four characters are parsed into day.
            if (!int.TryParse(strDate.Substring(strDate.Length - 4, 4), out day))
            {
                day = 0;
            }

            for (int i = 0; i < 12; i++)
            {
                if (string.Compare(month, MonthNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    mon = i + 1;
                    break;
                }
            }

            // The leading number (held in year) becomes the day of month and the trailing four
            // digits (held in day) become the year, so "15-Mar-2030" yields 15 Mar 2030 23:59:59.
            // An unknown month leaves mon at 0 and a failed parse leaves 0, which the DateTime
            // constructor rejects with an exception.
            DateTime dt = new DateTime(day, mon, year, 23, 59, 59);
            return dt;
        }
        #endregion
    }
}
