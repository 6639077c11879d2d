/*
 * Keeps an in-memory registry of connected users, keyed by the host part of their "host:port"
 * address, plus two queues that callers drain as semicolon-joined text: pending user-update texts
 * and pending errors. Adding an error or a user update signals the optional ManualResetEvent
 * created by InitSync, so a waiting thread can wake and collect them. License data comes from
 * SelteviaLmInterface as comma-separated rows, which CreateLicInfo parses into LicItemInfo items.
 * HasAvailableItemsToBorrow builds that list on first use, totals licenses per package for one
 * license file and subtracts what other users hold. ExpDateAsTime turns license expiry text into a
 * DateTime.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace DraroLia {

	public class ServiceObj {
		private DateTime starttime;
		private object syncObj = new object();
		private ManualResetEvent monitorObject;

		private String localIp;
		/// <summary>
		/// Preformatted user texts, each ending with ';'. updateUser fills the bag and
		/// GetUpdatedUsers empties it, with no guaranteed order.
		/// </summary>
		private ConcurrentBag<String> UpdatedUsers;
		/// <summary>
		/// The key is the text before the first ':' of a user's address, so every connection from
		/// one host shares one entry.
		/// </summary>
		private ConcurrentDictionary<String, User> UserIdx;
		private ConcurrentQueue<Error> ErrorsQ;

		private String ActiveProducts;
		
		/// <summary>
		/// Stays null until CreateLicInfo parses at least one row.
		/// </summary>
		private List<LicItemInfo> m_licItemList;


		public ServiceObj() {
			starttime = DateTime.Now;
			UserIdx = new ConcurrentDictionary<String, User>();
			UpdatedUsers = new ConcurrentBag<String>();
			ErrorsQ = new ConcurrentQueue<Error>();
			ActiveProducts = "";
		}


		~ServiceObj() {
			ErrorsQ = null;
		}

		public void addProduct(String prodName) {
			// Each name is followed by ';', so adding "A" and then "B" gives "A;B;".
			ActiveProducts += prodName + ";";
		}

		/// <summary>
		/// Only the first User seen for a host is kept: "hostA:4000" followed by "hostA:4001"
		/// leaves the first object in place.
		/// </summary>
		public void addUser(User u) {
			String[] tokens = u.userIP.Split(':');
			if (!UserIdx.ContainsKey(tokens[0])) {
				UserIdx.TryAdd(tokens[0], u);
			}
		}

		public String GetUpdatedUsers() {
			if (UpdatedUsers.IsNullOrEmpty())
				return null;

			StringBuilder buffer = new StringBuilder();
			String userInfo = null;

			// Keeps taking until the bag is empty, so texts added by other threads while draining
			// are collected as well. Each text already ends with ';'.
			while (!UpdatedUsers.IsEmpty) {

				if (UpdatedUsers.TryTake(out userInfo)) {
					buffer.Append(userInfo);
				}
			}

			if (buffer.Length <= 0)
				return null;

			return buffer.ToString();
		}

		public String GetUserNameList() {
			if ((UserIdx.IsNullOrEmpty()) || (UserIdx.Values.IsNullOrEmpty()))
				return String.Empty;

			// Lists only the names of users with no borrowed modules, joined by ';'.
			return String.Join(";", UserIdx.Values.Where((userObj) => userObj.BorrowedModules.IsNullOrEmpty()).Select((userObj) => userObj.Name));
		}

		public String getUsersModules(String ip) {
			// The port part is ignored, so any port of a known host returns that host's module
			// text.
			String[] tokens = ip.Split(':');
			if (UserIdx.ContainsKey(tokens[0])) {
				return UserIdx[tokens[0]].ModuleListText;
			}

			return null;
		}

		public String getUsersListText(String itemName, String productName, String licenseFilename) {
			if (UserIdx.IsNullOrEmpty())
				return null;

			StringBuilder allModules = new StringBuilder();

			foreach (User uObj in UserIdx.Values) {
				// This GetModuleCount overload receives the shared builder, so each user adds its
				// own text to one combined result.
				uObj.GetModuleCount(itemName, productName, licenseFilename, allModules);
			}

			return allModules.ToString();
		}
		public List<User> GetUsersList(String itemName, String productName, String licenseFilename) {
			if (UserIdx.IsNullOrEmpty() || UserIdx.Values.IsNullOrEmpty())
				return null;

			// Returns an empty list, not null, when users exist but none hold the item.
			return UserIdx.Values.Where((usrObj) => usrObj.GetModuleCount(itemName, productName, licenseFilename) > 0).ToList();
		}
		public List<User> GetUsersList(String itemName) {
			if (UserIdx.IsNullOrEmpty() || UserIdx.Values.IsNullOrEmpty())
				return null;

			return UserIdx.Values.Where((usrObj) => usrObj.GetModuleDetails(itemName) != null).ToList();
		}
		 /// <summary>
		/// All users IP
		/// </summary>
		/// <returns></returns>
		public String[] getUsersIpList() {
			if (UserIdx.IsNullOrEmpty() || UserIdx.Values.IsNullOrEmpty())
				return null;

			StringBuilder ipStrBld = new StringBuilder();
			foreach (User uObj in UserIdx.Values) {
				// Every user adds to the same builder, and the result is split on ';' with empty
				// pieces dropped.
				uObj.fillIpList(ref ipStrBld);
			}

			if (ipStrBld.Length == 0)
				return null;

			return ipStrBld.ToString().Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Retrive user object based on Login/Windows name
		/// </summary>
		/// <param name="userName"></param>
		/// <returns></returns>
		public User getUserByName(String userName) {
			if (String.IsNullOrWhiteSpace(userName))
				return null;

			// Exact, case-sensitive match on userName, returning the first match in dictionary
			// enumeration order.
			return UserIdx.Values.FirstOrDefault((user) => user.userName == userName);
		}

		/// <summary>
		/// Retrive user object based on IP address:port
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		public User getUserByIp(String ip) {
			int port = 0;
			// The address must contain ':', because tokens[1] is read on the next line.
			String[] tokens = ip.Split(':');
			int.TryParse(tokens[1], out port);

			if ((!UserIdx.IsNullOrEmpty()) && UserIdx.ContainsKey(tokens[0])) {
				return UserIdx[tokens[0]];
			}

			return null;
		}

		/// <summary>
		/// Remove the user using IP address and port number.
		/// </summary>
		/// <param name="ip"></param>
		public void removeUser(String ip) {
			User oldUsrObj;

			String[] tokens = ip.Split(':');
			int port = 0;
			int.TryParse(tokens[1], out port);

			// The entry is dropped only when the host's user has no borrowed modules and
			// User.RemoveUser(port) returns true; otherwise it stays.
			if ((!UserIdx.IsNullOrEmpty()) && UserIdx.ContainsKey(tokens[0]) && UserIdx[tokens[0]].BorrowedModules.IsNullOrEmpty()) {
				if (UserIdx[tokens[0]].RemoveUser(port)) {
					UserIdx.TryRemove(tokens[0], out oldUsrObj);
				}
			}
		}

		public void addError(Error r) {
			ErrorsQ.Enqueue(r);
			// Wakes any thread waiting on the event so it can collect the error.
			SetSync();
		}

		/// <summary>
		/// All pending errors
		/// </summary>
		/// <returns></returns>
		public String GetNextError() {
			if (ErrorsQ.IsNullOrEmpty())
				return null;

			StringBuilder errorStrBld = new StringBuilder();
			// Drains every queued error, each followed by ';'.
			while (ErrorsQ.Count > 0) {
				Error errObj;
				if (ErrorsQ.TryDequeue(out errObj)) {
					errorStrBld.AppendFormat("{0};", errObj.ToString());
				}
			}

			return errorStrBld.ToString();
		}

		/// <summary>
		/// Time elapsed since service start.
		/// </summary>
		/// <returns></returns>
		public TimeSpan GetServerTime() {
			return DateTime.Now.Subtract(starttime);
		}

		/// <summary>
		/// Local listen on IP
		/// </summary>
		public String ListeningIp { get { return localIp; } set { localIp = value; } }

		public void updateUser(String ClientIP) {
			int port;
			String ClientIp;
			// User.SpiltIp separates the host, which is the dictionary key, from the port, which
			// selects the connection the update text describes.
			User.SpiltIp(ClientIP, out ClientIp, out port);

			if (UserIdx.ContainsKey(ClientIp)) {
				String userInfo = UserIdx[ClientIp].ToString(ClientIp, port);
				UpdatedUsers.Add(userInfo + ";");
				SetSync();
			}
		}

		#region Sync handling
		public void InitSync(bool set) {
			lock (syncObj) {
				// InitSync(true) creates an unsignalled manual-reset event, and InitSync(false)
				// drops it so SetSync does nothing. Both methods lock syncObj, so replacing the
				// event and setting it cannot interleave.
				monitorObject = set ? new ManualResetEvent(false) : null;
			}
		}

		public void SetSync() {
			lock (syncObj) {
				if (monitorObject != null) {
					// As a manual-reset event, it stays signalled after Set until something resets
					// it.
					monitorObject.Set();
				}
			}
		}
		#endregion

		public String[] getGroupModules(User SelteviaUser) {
			// Any exception, such as a null user or address, makes the method return null.
			try {
				String[] tokens = SelteviaUser.userIP.Split(':');
				if (!UserIdx.ContainsKey(tokens[0])) {
					return null;
				}

				String[] GroupModules = UserIdx[tokens[0]].ModuleKeys;
				if (GroupModules == null) {
					return null;
				}

				return GroupModules;
			}
			catch (Exception) {
				return null;
			}
		}

		public bool CheckIfItemInGroup(User SelteviaUser, String itemName, String productName, String licenseFilename) {
			// A null user gives false.
			if (SelteviaUser != null && SelteviaUser.GetModuleCount(itemName, productName, licenseFilename) > 0)
				return true;

			return false;
		}

		#region server.cs
		public User CreateUser(int appId, int userID, String userIp, String userName) {
			User user = new User(appId, userID, userIp, userName, "Started");
			if (user != null) addUser(user);

			return user;
		}


		/// <summary>
		/// All users checkedout modules
		/// </summary>
		/// <returns></returns>
		public IEnumerable<String> GetUsedModules() {
			if (UserIdx.IsNullOrEmpty())
				return null;

			var userCheckedoutModules = UserIdx.Values.Where((usrObj) => usrObj.ModuleKeys != null).SelectMany((usrObj) => usrObj.ModuleKeys);

			if (userCheckedoutModules.IsNullOrEmpty())
				return null;

			return userCheckedoutModules.Distinct();
		}

		/// <summary>
		/// Product and its modules
		/// </summary>
		/// <returns></returns>
		public String GetAllLicModules() {
			int maxLicLimit = 0;
			String modules = "All";
			StringBuilder modBldr = new StringBuilder();

			// Two-call pattern: the first call, with a null buffer, returns the needed length, and
			// the second fills a buffer of that length plus one. "All" is passed as the module
			// selector.
			int totLen = SelteviaLmInterface.SelteviaLmGetAllModules(modules, null, out maxLicLimit);
			if (totLen == 0)
				return String.Empty;

			modBldr = new StringBuilder(totLen + 1);
			totLen = SelteviaLmInterface.SelteviaLmGetAllModules(modules, modBldr, out maxLicLimit);

			if (modBldr == null)
				return String.Empty;

			return modBldr.ToString();
		}

		/// <summary>
		/// To check any module available to checkout/
		/// </summary>
		/// <param name="selteviaUser">Current user trying to checkout</param>
		/// <param name="productName"></param>
		/// <param name="licenceName"></param>
		/// <returns></returns>
		public bool HasAvailableItemsToBorrow(User selteviaUser, String productName, String licenceName) {

			// With no users registered nothing is borrowed, so borrowing is allowed.
			if (UserIdx.IsNullOrEmpty())
				return true;

			// List of modules configured in a product package
			if (m_licItemList.IsNullOrEmpty())
				CreateLicInfo();

			if (m_licItemList.IsNullOrEmpty())
				return false;

			Dictionary<String, int> UsageDict = new Dictionary<string, int>();
			foreach (var lItem in m_licItemList) {
				// Compares only the file-name part, ignoring case, so a stored full path matches a
				// bare name.
				if (String.Compare(licenceName, Path.GetFileName(lItem.LicenseFilename), StringComparison.OrdinalIgnoreCase) == 0) {
					if (UsageDict.ContainsKey(lItem.PackageName))
						UsageDict[lItem.PackageName] += lItem.TotalLicenses;
					else
						UsageDict[lItem.PackageName] = lItem.TotalLicenses;
				}
			}

			// Users whose Name equals the requester's are excluded, so the requester's own
			// holdings are not subtracted.
			var users = from usrObj in UserIdx.Values where selteviaUser.Name != usrObj.Name where usrObj.ModuleKeys != null select usrObj;

			foreach (var user in users) {
				foreach (var module in user.ModuleKeys) {
					if (UsageDict.ContainsKey(module)) {
						// Only module keys that match a package name reduce a count. Example:
						// package P with 5 licenses, and two other users holding 2 each, leaves 1,
						// which allows borrowing. If they hold 5 in total, it leaves 0, which
						// refuses.
						UsageDict[module] -= user.GetModuleCount(module, productName, licenceName);
					}
				}
			}

			// A single package at zero or below refuses the request, even when other packages
			// still have room.
			foreach (int totLics in UsageDict.Values) {
				if (totLics <= 0)
					return false;
			}

			return true;
		}
		#endregion

		#region LicInfo
		public List<LicItemInfo> LicUsageItems { get { return m_licItemList; } }

		public void CreateLicInfo() {
			var splitItems = new String[] { "\r\n" };

			// Rows are separated by CRLF.
			String[] rows = GetAllLicModules().Split(splitItems, StringSplitOptions.RemoveEmptyEntries);
			if (rows == null || rows.Length == 0)
				return;

			m_licItemList = new List<LicItemInfo>(rows.Length);

			foreach (String row in rows) {
				// Field positions used: 0 product, 1 version, 2 license count, 4 package flag, 7
				// activation flag, 9 package name, 11 expiry, 14 '*'-separated modules, 15 license
				// file. A row therefore needs at least 16 fields.
				String[] items = row.Split(',');
				LicItemInfo licItem = new LicItemInfo();
				licItem.ProdName = items[0];
				licItem.ProdVersion = items[1];
                licItem.ExpireDate = items[11];
				licItem.PackageName = items[9];
				licItem.LicenseFilename = items[15];
				String prmData = items[2];
                int result = 0;
                if (int.TryParse(prmData, out result))
                    licItem.TotalLicenses = result;

				if (!String.IsNullOrEmpty(items[4]) && items[4] == "1") {
					licItem.IsPackage = true;
					licItem.IsActivation = (items[7] == "1");
					licItem.ModuleNames = items[14].Split('*');
				}
				else {
					// A row that is not a package treats its package name as its single module.
					licItem.ModuleNames = new String[] { items[9] };
				}

				char seperator = '(';
				// Cuts each module name at its first '(', so "Mod(2)" becomes "Mod". The index > 0
				// test leaves names that start with '(' untouched.
				for (int i = 0; i < licItem.ModuleNames.Length; i++) {
					int index = licItem.ModuleNames[i].IndexOf(seperator);
					if (index > 0) {
						try {
							licItem.ModuleNames[i] = licItem.ModuleNames[i].Remove(index);
						}
						catch { }
					}
				}

                m_licItemList.Add(licItem);
			}
		}

		/// <summary>
		/// Searches a module.
		/// </summary>
		/// <param name="moduleName"></param>
		/// <returns>The item holding the module, or null</returns>
		public LicItemInfo GetModuleInfo(String moduleName) {
			if (m_licItemList == null)
				return null;

			foreach (var lItem in m_licItemList) {
				// Returns the first item whose IsItemExists accepts the name.
				if (lItem.IsItemExists(moduleName))
					return lItem;
			}

			return null;
		}
		#endregion

		public static readonly string[] MonthNames = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
		/// <summary>
		/// Empty text or "InValid" returns the current time, and "Permanent" returns a fixed
		/// far-future moment. Otherwise the expected layout is a one- or two-digit day, one
		/// separator, a three-letter month, and the year as the last four characters.
		/// </summary>
		public static DateTime ExpDateAsTime(String strDate) {
			int day, mon, yer;
			mon = 0;

			if (String.IsNullOrEmpty(strDate) || (String.Compare(strDate, "InValid", StringComparison.OrdinalIgnoreCase) == 0))
				return DateTime.Now;

			if (String.Compare(strDate, "Permanent", StringComparison.OrdinalIgnoreCase) == 0)
				return new DateTime(2099, 1, 1, 0, 0, 0);

			String monStr;

            int tmpDay = 0;
            if (int.TryParse(strDate.Substring(0, (char.IsDigit(strDate[1])) ? 2 : 1), out day))
                tmpDay = day;

            // A digit at position 1 means a two-digit day, so the month starts at index 3;
            // otherwise it starts at index 2.
            monStr = (char.IsDigit(strDate[1])) ? strDate.Substring(3, 3) : strDate.Substring(2, 3);

            int tmpYear = 0;
            if (int.TryParse(strDate.Substring(strDate.Length - 4, 4), out yer))
                tmpYear = yer;

            // Matches the month text against MonthNames ignoring case, and mon becomes the 1-based
            // position.
            for (int i = 0; i < 12; i++) {
                if (String.Compare(monStr, MonthNames[i], StringComparison.OrdinalIgnoreCase) == 0) {
                    mon = i + 1;
                    break;
                }
            }

            // The time is set to 23:59:59 so the expiry covers the whole day.
            return new DateTime(tmpYear, mon, tmpDay, 23, 59, 59);
		}
	}

}
