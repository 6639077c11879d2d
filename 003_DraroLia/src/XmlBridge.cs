/*
 * Keeps the licensing server's group and borrowing data in memory and in XML files. Construction
 * fills the licensed module list, either from the native license library or from a ';'-separated
 * string. loadGroupMgrXml reads group definitions and their users into groupDict, which backs the
 * user-to-group and user-to-modules lookups, and saveGroupMgrXml writes them back, both optionally
 * through DES. startFileWatcherSrv watches the file named by the last load, so it needs
 * loadGroupMgrXml to have run first. Borrowed licences live in borrowedDict and authorized users
 * in authorizedBag, both loaded from and saved to borrowed.xml beside the running assembly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DraroLia
{
    public class XmlBridge
    {
        /// <summary>
        /// Path segments that GetLicFolder joins, in this order, under the machine-wide application
        /// data folder.
        /// </summary>
        static string LICENSE_FOLDER_COMPANY = "DORLAVEX";
        static string LICENSE_FOLDER_LICFILES = "LicFiles";
        static string LICENSE_FOLDER_NETWORK = "Network";

        /// <summary>
        /// Element names shared by the group file, whose root is MGMT_NODE, and by borrowed.xml,
        /// where MGMT_NODE holds a borrowed list and an authorized list of endpoint elements.
        /// </summary>
        public static string MGMT_NODE = "managment";
        public static string BLST_NODE = "borrowed_list";
        public static string AUTH_NODE = "authorized_list";
        public static string EPNT_NODE = "endpoint";

        /// <summary>
        /// Set only by the two-argument constructor; when true, loadGroupMgrXml and saveGroupMgrXml
        /// go through DecryptFile and EncryptFile with sSecretKey.
        /// </summary>
        private bool encryptMod;
        private string sSecretKey;
        /// <summary>
        /// Path of the group file from the last loadGroupMgrXml call; the watcher handlers reload
        /// from it.
        /// </summary>
        private string fileGroupXml;
        private FileSystemWatcher xmlChangeWatcher;

        /// <summary>
        /// Returns the live dictionary, keyed by lower-cased group name. A successful reload
        /// replaces it, so a reference taken earlier keeps the older groups.
        /// </summary>
        public ConcurrentDictionary<string, Group> GroupDict
        {
            get { return groupDict; }
        }

        /// <summary>
        /// Keyed by the tuple (user name, licence name), so one user may borrow several licences
        /// but each licence only once.
        /// </summary>
        public ConcurrentDictionary<Tuple<string, string>, EndPoint> BorrowedDict
        {
            get { return borrowedDict; }
        }

        public ConcurrentBag<EndPoint> AuthorizedBag
        {
            get { return authorizedBag; }
        }

        /// <summary>
        /// Stays null when the license library gives no modules, when reading fails, or when the
        /// string constructor gets an empty string.
        /// </summary>
        private List<string> modList;

        public List<string> ModList
        {
            get { return modList; }
        }

        /// <summary>
        /// These three stay null until a load or an add fills them.
        /// </summary>
        private ConcurrentDictionary<string, Group> groupDict;
        private ConcurrentDictionary<Tuple<string, string>, EndPoint> borrowedDict;
        private ConcurrentBag<EndPoint> authorizedBag;


        // constructors
        public XmlBridge(bool cimlmStarted)
        {
            // Fill modules list from license file
            getLicModules(cimlmStarted);
        }

        /// <summary>
        /// The chained constructor reads the license modules before encryption mode is set; the key
        /// is only produced in encrypted mode.
        /// </summary>
        public XmlBridge(bool cimlmStarted, bool encryptMode)
            : this(cimlmStarted)
        {
            this.encryptMod = encryptMode;
            if (this.encryptMod)
                this.sSecretKey = GenerateKey();
        }

        /// <summary>
        /// Expects a trailing ';': "A;B;" splits into "A", "B" and "", and the loop runs for i = 0
        /// and 1, keeping A and B. This is the form getUserModules produces.
        /// </summary>
        public XmlBridge(string moduleList)
        {
            var strEach = moduleList.Split(';');

            if (moduleList.Length > 0)
            {
                this.modList = new List<string>(strEach.Length);

                for (var i = 0; i < strEach.Length - 1; i++)
                {
                    if (string.IsNullOrEmpty(strEach[i]))
                        continue;
                    this.modList.Add(strEach[i]);
                }
            }
        }


        // methods
        private void getLicModules(bool cimlmStarted)
        {
            // Two-call pattern: the first call, with no buffer, returns the needed length, and the
            // second fills a buffer one character larger. Any exception is swallowed, leaving
            // modList as it was.
            int retVal;
            StringBuilder licModules = null;

            try
            {
                // When the caller has not started the license service, it is started here on the
                // license folder and stopped again once the list has been read.
                if (!cimlmStarted)
                {
                    var licFolder = GetLicFolder();
                    if (string.IsNullOrEmpty(licFolder))
                        return;

                    if (!SelteviaLmInterface.SelteviaLMStartSrv(licFolder, 1, out retVal))
                        return;
                }

                var strLen = SelteviaLmInterface.SelteviaLmGetModulesList(null, out retVal);
                {
                    // A length of zero or less means no licensed modules, so modList stays unset.
                    if (strLen > 0)
                        licModules = new StringBuilder(strLen + 1);
                    else return;
                }

                strLen = SelteviaLmInterface.SelteviaLmGetModulesList(licModules, out retVal);

                if (!cimlmStarted)
                {
                    try { SelteviaLmInterface.SelteviaLMStopSrv(); }
                    catch { }
                }

                // Empty pieces are dropped, so "A;;B;" gives A and B.
                var licmods = licModules.ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (!licmods.IsNullOrEmpty())
                    this.modList = licmods.ToList();
            }
            catch { }
        }

        //change watcher of the group xml file
        public void startFileWatcherSrv()
        {
            // Only one watcher is created per instance; later calls do nothing.
            if (xmlChangeWatcher != null)
                return;

            xmlChangeWatcher = new FileSystemWatcher();
            // Directory and filter together limit events to the one group file, so fileGroupXml
            // must already be set by loadGroupMgrXml.
            xmlChangeWatcher.Path = Path.GetDirectoryName(fileGroupXml);
            xmlChangeWatcher.Filter = Path.GetFileName(fileGroupXml);

            xmlChangeWatcher.NotifyFilter = NotifyFilters.CreationTime
                | NotifyFilters.FileName | NotifyFilters.DirectoryName
                | NotifyFilters.Attributes | NotifyFilters.Size
                | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.Security;
            xmlChangeWatcher.EnableRaisingEvents = true;

            // Creation and change both reload the file, while deletion only empties the current
            // groups.
            xmlChangeWatcher.Created += new FileSystemEventHandler(xmlChangeWatcher_Created);
            xmlChangeWatcher.Changed += new FileSystemEventHandler(xmlChangeWatcher_Changed);
            xmlChangeWatcher.Deleted += new FileSystemEventHandler(xmlChangeWatcher_Deleted);
        }

        /// <summary>
        /// Clears the dictionary in place, so references already handed out through GroupDict also
        /// see no groups.
        /// </summary>
        private void xmlChangeWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if (this.groupDict != null)
                this.groupDict.Clear();
        }

        /// <summary>
        /// A single save can raise several Changed events, and each one reloads. The returned error
        /// text is dropped, and a failed reload keeps the previous groups.
        /// </summary>
        private void xmlChangeWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            loadGroupMgrXml(fileGroupXml);
        }

        private void xmlChangeWatcher_Created(object sender, FileSystemEventArgs e)
        {
            loadGroupMgrXml(fileGroupXml);
        }

        /// <summary>
        /// Returns null on success or when there is nothing to load, and an error message
        /// otherwise.
        /// </summary>
        public string loadGroupMgrXml(string group_xml_filepath)
        {
            this.fileGroupXml = group_xml_filepath;
            XmlDocument xmlFile = null;
            // The groups are read into their own dictionary and shown only when whole, so a reload
            // that fails (the file is still being written) keeps the groups read before.
            var groups = new ConcurrentDictionary<string, Group>();

            try
            {
                // The first call publishes an empty dictionary at once, so lookups find a
                // dictionary even if this load fails.
                if (this.groupDict == null)
                    this.groupDict = groups;

                // A missing file counts as no groups rather than as an error.
                if (!File.Exists(fileGroupXml))
                {
                    this.groupDict = groups;
                    return null;
                }

                xmlFile = new XmlDocument();

                try
                {
                    if (this.encryptMod)
                    {
                        var sOutputXml = DecryptFile(fileGroupXml, sSecretKey);
                        // An empty decrypted text returns without replacing the current groups.
                        if (string.IsNullOrEmpty(sOutputXml))
                            return null;

                        xmlFile.LoadXml(sOutputXml);
                    }
                    else xmlFile.Load(fileGroupXml);
                }
                catch (XmlException xe) { return "Xml File Failed to Launch, " + xe.Message; }

                var groupNodeList = xmlFile.GetElementsByTagName("group");
                if (groupNodeList.IsNullOrEmpty())
                {
                    this.groupDict = groups;
                    return null;
                }

                foreach (XmlNode node in groupNodeList)
                {
                    // Both attributes are required: a missing one throws, and the outer catch
                    // returns the message without publishing the partial groups.
                    var groupNameAttr = node.Attributes["name"].Value;
                    var groupDescAttr = node.Attributes["desc"].Value;

                    var group = new Group(groupNameAttr, groupDescAttr);
                    group.parseXmlNode(node, this.modList);
                    // Keys are lower-cased, and TryAdd keeps the first of two groups whose names
                    // differ only in case.
                    groups.TryAdd(groupNameAttr.ToLower(), group);
                }

                //add users to the Group Dictionary
                var xmlUserNodeList = xmlFile.GetElementsByTagName("user");
                // Users are matched to groups by groupId without regard to case. Users with no
                // groupId, an unknown group or an empty name are skipped, and a missing desc
                // becomes "".
                foreach (XmlNode node in xmlUserNodeList)
                {
                    var grUserAttr = node.Attributes["groupId"];
                    if (grUserAttr == null) continue;

                    var sGroupId = grUserAttr.Value;
                    if (string.IsNullOrEmpty(sGroupId) || !groups.ContainsKey(sGroupId.ToLower()))
                        continue;

                    var grUserNameAttr = node.Attributes["name"];
                    if (grUserNameAttr == null || string.IsNullOrEmpty(grUserNameAttr.Value))
                        continue;

                    var grUserDescAttr = node.Attributes["desc"];
                    groups[sGroupId.ToLower()].addUser(grUserNameAttr.Value, grUserDescAttr == null ? "" : grUserDescAttr.Value);
                }
                // Published only after every group and user has been read.
                this.groupDict = groups;
            }
            catch (Exception e) { return e.Message; }

            return null;
        }

        /// <summary>
        /// Returns the name of the first group that holds the user, or null. Dictionary order is
        /// not fixed, so a user listed in two groups may match either one.
        /// </summary>
        public string getUserGroup(string UserName)
        {
            if (this.groupDict.IsNullOrEmpty())
                return null;
            if (string.IsNullOrEmpty(UserName))
                return null;

            // Only the part before '@' is compared: "ann@corp" becomes "ann".
            UserName = UserName.Split('@')[0];

            foreach (var currGroup in this.groupDict.Values)
            {
                if (currGroup.hasUser(UserName))
                    return currGroup.Name;
            }
            return null;
        }

        /// <summary>
        /// Returns null when there are no groups or no user name, "" when no group holds the user,
        /// and otherwise the group's module names, each followed by ';', such as "A;B;".
        /// </summary>
        public string getUserModules(string UserName)
        {
            var sb = new StringBuilder();

            if (this.groupDict.IsNullOrEmpty())
                return null;
            if (string.IsNullOrEmpty(UserName))
                return null;

            UserName = UserName.Split('@')[0];
            DataTable userModules = null;

            foreach (var currGroup in this.groupDict.Values)
            {
                if (currGroup.hasUser(UserName))
                {
                    userModules = currGroup.modulesTbl;
                    break;
                }
            }

            if (userModules != null)
            {
                foreach (DataRow dr in userModules.Rows)
                {
                    var sModule = (string)dr["DT_ModuleName"];
                    if (!string.IsNullOrEmpty(sModule))
                        sb.Append(sModule).Append(';');
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes a managment root with a groups list and a users list. Each user element records
        /// its group by the name in the table row, as typed.
        /// </summary>
        public string saveGroupMgrXml(DataTable groupsTbl, string group_xml_filepath)
        {
            var doc = new XmlDocument();

            //Create the root element
            var root = doc.CreateElement(XmlBridge.MGMT_NODE);
            doc.AppendChild(root);
            XmlNode grNode = doc.CreateElement("groups");
            XmlNode usNode = doc.CreateElement("users");

            try
            {
                root.AppendChild(grNode);
                root.AppendChild(usNode);

                // A row with an empty name, or one whose lower-cased name is not in groupDict, is
                // not written; an exception in one row drops only that row.
                foreach (DataRow dr in groupsTbl.Rows)
                {
                    try
                    {
                        var sGrName = dr["DT_GroupName"].ToString();
                        var sGrDesc = dr["DT_GroupDesc"].ToString();
                        if (string.IsNullOrEmpty(sGrName))
                            continue;

                        var gnNode = doc.CreateElement("group");
                        var grNameAttr = doc.CreateAttribute("name");
                        var grDescAttr = doc.CreateAttribute("desc");
                        grNameAttr.Value = sGrName;
                        grDescAttr.Value = sGrDesc;
                        gnNode.Attributes.Append(grNameAttr);
                        gnNode.Attributes.Append(grDescAttr);

                        if (!this.groupDict.ContainsKey(sGrName.ToLower()))
                            continue;

                        var group = this.groupDict[sGrName.ToLower()];

                        var prmNode = group.buildXmlNode(doc);
                        if (prmNode != null)
                            gnNode.AppendChild(prmNode);

                        //Create user child nodes
                        if (group.Users != null)
                        {
                            // Column 0 holds the user name and column 1 the optional description;
                            // a row with no name is skipped.
                            foreach (DataRow grUser in group.Users)
                            {
                                if (grUser != null && !grUser.IsNull(0))
                                {
                                    var userNode = doc.CreateElement("user");
                                    var userAttr = doc.CreateAttribute("name");
                                    userAttr.Value = grUser.ItemArray[0].ToString();

                                    var groupAttr = doc.CreateAttribute("groupId");
                                    groupAttr.Value = sGrName;

                                    var descAttr = doc.CreateAttribute("desc");
                                    if (grUser.IsNull(1))
                                        descAttr.Value = "";
                                    else
                                        descAttr.Value = grUser.ItemArray[1].ToString();

                                    userNode.Attributes.Append(userAttr);
                                    userNode.Attributes.Append(groupAttr);
                                    userNode.Attributes.Append(descAttr);
                                    usNode.AppendChild(userNode);
                                }
                            }
                        }
                        grNode.AppendChild(gnNode);
                    }
                    catch { }
                }
            }
            catch { }

            try
            {
                // Only XmlException becomes a returned message; file access and encryption errors
                // reach the caller.
                if (this.encryptMod)
                    EncryptFile(doc.OuterXml, group_xml_filepath, this.sSecretKey);
                else doc.Save(group_xml_filepath);
            }
            catch (XmlException e) { return e.Message; }

            return null;
        }

        /// <summary>
        /// EncryptFile and DecryptFile use this string as both DES key and IV, so it must encode to
        /// exactly 8 ASCII bytes, the size DES requires.
        /// </summary>
        static string GenerateKey()
        {
            // return Key
            var s = "CHANGEME";
            return s;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file before the encrypted text is written.
        /// </summary>
        static void EncryptFile(string sInputText, string sOutputFilename, string sKey)
        {
            // open output file in create mode
            var fsOutput = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);

            // create DES crypto service and update key and IV
            var desService = new DESCryptoServiceProvider();
            desService.Key = Encoding.ASCII.GetBytes(sKey);
            // to use a diff IV value encrypt sKey. This is 8 bytes in length.
            desService.IV = Encoding.ASCII.GetBytes(sKey);

            var desEncrypt = desService.CreateEncryptor();

            // write encrypted data to output file
            var csOutput = new CryptoStream(fsOutput, desEncrypt, CryptoStreamMode.Write);

            // convert string to bytes and encrypt
            var bytesToEncrypt = Encoding.UTF8.GetBytes(sInputText);
            csOutput.Write(bytesToEncrypt, 0, bytesToEncrypt.Length);
            // Closing the crypto stream first writes the final padded block; closing the file
            // stream before it would lose that block.
            csOutput.Close();
            fsOutput.Close();
        }

        /// <summary>
        /// Reads and decrypts the whole file into a string; disposing the reader also closes the
        /// crypto and file streams. With the wrong key, padding removal throws.
        /// </summary>
        static string DecryptFile(string sInputFilename, string sKey)
        {
            // setup the DES service and update key and IV
            var desService = new DESCryptoServiceProvider();
            desService.Key = Encoding.ASCII.GetBytes(sKey);
            desService.IV = Encoding.ASCII.GetBytes(sKey);

            // open input file
            var fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);

            var desDecrypt = desService.CreateDecryptor();

            // read  decrypted data
            var csOutput = new CryptoStream(fsInput, desDecrypt, CryptoStreamMode.Read);
            using (var sReceiver = new StreamReader(csOutput))
            {
                //return string with decryption
                return sReceiver.ReadToEnd();
            }
        }

        /// <summary>
        /// Builds &lt;common application data&gt;\&lt;company&gt;\LicFiles\Network.
        /// </summary>
        public static string GetLicFolder()
        {
            return Path.Combine(
                Path.Combine(
                    Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                        , LICENSE_FOLDER_COMPANY)
                    , LICENSE_FOLDER_LICFILES)
                , LICENSE_FOLDER_NETWORK);
        }

        /// <summary>
        /// The user name must match exactly, while the licence name is compared ignoring case;
        /// RemoveBorrowedItem instead needs both to match exactly.
        /// </summary>
        public bool ContainsBorrowedUser(string userName, string licenceName)
        {
            return !this.borrowedDict.IsNullOrEmpty()
                && !this.borrowedDict
                        .Where(x => x.Key.Item1 == userName
                            && string.Compare(licenceName, x.Value.Licence, StringComparison.OrdinalIgnoreCase) == 0)
                        .IsNullOrEmpty();
        }

        /// <summary>
        /// Creates the dictionary on first use. TryAdd returns false and keeps the existing entry
        /// when the same user and licence are already borrowed.
        /// </summary>
        public bool AddBorrowedItem(EndPoint brwPoint)
        {
            if (this.borrowedDict == null)
                this.borrowedDict = new ConcurrentDictionary<Tuple<string, string>, EndPoint>();
            return this.borrowedDict.TryAdd(Tuple.Create(brwPoint.UserName, brwPoint.Licence), brwPoint);
        }

        // loads borrowed.xml file, if no file exists or fails to load the function returns false
        public bool LoadBorrowedXml()
        {
            // borrowed.xml sits in the application's base directory, the same path that the two
            // save methods write.
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "borrowed.xml");

            if (!File.Exists(filePath))
                return false;

            var xmlDoc = new XmlDocument();

            try { xmlDoc.Load(filePath); }
            catch (Exception) { return false; }

            try
            {
                var borrowNodeList = xmlDoc.SelectNodes(string.Format("/{0}/{1}/{2}", MGMT_NODE, BLST_NODE, EPNT_NODE));
                if (!borrowNodeList.IsNullOrEmpty())
                {
                    // The borrowed dictionary is replaced only when the file has borrowed
                    // endpoints; only entries that parse and are valid are kept, and the first of
                    // any duplicate wins.
                    this.borrowedDict = new ConcurrentDictionary<Tuple<string, string>, EndPoint>();
                    foreach (XmlNode node in borrowNodeList)
                    {
                        var endPoint = new EndPoint();
                        if (endPoint.ParseXmlNode(node) && endPoint.IsValid)
                            this.borrowedDict.TryAdd(Tuple.Create(endPoint.UserName, endPoint.Licence), endPoint);
                    }
                }

                var authNodeList = xmlDoc.SelectNodes(string.Format("/{0}/{1}/{2}", MGMT_NODE, AUTH_NODE, EPNT_NODE));
                if (!authNodeList.IsNullOrEmpty())
                {
                    // Authorized entries only need to parse; they are not checked for validity.
                    this.authorizedBag = new ConcurrentBag<EndPoint>();
                    foreach (XmlNode node in authNodeList)
                    {
                        var endPoint = new EndPoint();
                        if (endPoint.ParseXmlNode(node))
                            this.authorizedBag.Add(endPoint);
                    }
                }
            }
            catch (Exception) { return false; }

            // The result reflects only borrowed entries, so a file holding just authorized users
            // still returns false even though authorizedBag was filled.
            return !this.borrowedDict.IsNullOrEmpty();
        }

        public bool SaveBorrowedXml(out int errStatus)
        {
            errStatus = 0;
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "borrowed.xml");

            XmlNodeList authNodeList = null;
            // The existing authorized list is read first so that rewriting the file keeps it; a
            // file that cannot be read simply loses that list.
            if (File.Exists(filePath))
            {
                var xmlDocReader = new XmlDocument();
                try
                {
                    xmlDocReader.Load(filePath);
                    authNodeList = xmlDocReader.SelectNodes(string.Format("/{0}/{1}/{2}", MGMT_NODE, AUTH_NODE, EPNT_NODE));
                }
                catch (Exception) { }
            }

            XmlNode mgmNode = null, borNode = null, authNode = null;
            var xmlDoc = new XmlDocument();
            try
            {
                mgmNode = xmlDoc.CreateElement(MGMT_NODE);
                borNode = xmlDoc.CreateElement(BLST_NODE);
                mgmNode.AppendChild(borNode);
                xmlDoc.AppendChild(mgmNode);

                // A null borrowedDict throws here and is reported as status 49, the same code used
                // for a failed save.
                foreach (var borEndPoint in this.borrowedDict.Values)
                {
                    if (borEndPoint.IsValid)
                    {
                        var epNode = xmlDoc.CreateElement(EPNT_NODE);
                        epNode.SetAttribute(EndPoint.USER_ATTR, borEndPoint.UserName);
                        epNode.SetAttribute(EndPoint.LCNS_ATTR, borEndPoint.Licence);
                        epNode.SetAttribute(EndPoint.USIP_ATTR, borEndPoint.UserIP);
                        epNode.SetAttribute(EndPoint.EDAT_ATTR, borEndPoint.ExpDate.ToString(EndPoint.EXPIRATION_FMT));
                        epNode.SetAttribute(EndPoint.PNAM_ATTR, borEndPoint.ProdName);
                        epNode.SetAttribute(EndPoint.PVER_ATTR, borEndPoint.ProdVersion);
                        epNode.SetAttribute(EndPoint.USKY_ATTR, borEndPoint.UserKey);
                        borNode.AppendChild(epNode);
                    }
                }

                authNode = xmlDoc.CreateElement(AUTH_NODE);
                mgmNode.AppendChild(authNode);
                if (!authNodeList.IsNullOrEmpty())
                {
                    foreach (XmlNode authChildNode in authNodeList)
                    {
                        // Only the user attribute of each authorized entry is carried over; an
                        // entry that fails to parse is still written as an empty endpoint element.
                        var epNode = xmlDoc.CreateElement(EPNT_NODE);
                        var endPoint = new EndPoint();
                        if (endPoint.ParseXmlNode(authChildNode))
                            epNode.SetAttribute(EndPoint.USER_ATTR, endPoint.UserName);
                        authNode.AppendChild(epNode);
                    }
                }

                xmlDoc.AppendChild(mgmNode);
            }
            catch (Exception) { errStatus = 49; return false; }

            try { xmlDoc.Save(filePath); }
            catch (Exception) { errStatus = 49; return false; }

            return true;
        }

        /// <summary>
        /// Keeps the borrowed list of an existing file and replaces only its authorized list,
        /// writing one endpoint per selected user; duplicates in the list are written twice.
        /// </summary>
        public bool SaveAuthorizedUsersXml(List<string> selectedUsers)
        {
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "borrowed.xml");

            XmlNode mgmNode = null, authNode = null;
            var xmlDoc = new XmlDocument();
            try
            {
                if (File.Exists(filePath))
                {
                    xmlDoc.Load(filePath);
                    mgmNode = xmlDoc.FirstChild;
                }
                else
                {
                    mgmNode = xmlDoc.CreateElement(MGMT_NODE);
                    xmlDoc.AppendChild(mgmNode);
                }
            }
            catch (Exception) { return false; }


            try
            {
                // The path is absolute, so it is resolved from the document root and not from
                // mgmNode.
                authNode = mgmNode.SelectSingleNode(string.Format("/{0}/{1}", MGMT_NODE, AUTH_NODE));

                if (authNode == null)
                {
                    authNode = xmlDoc.CreateElement(AUTH_NODE);
                    mgmNode.AppendChild(authNode);
                }
                else authNode.RemoveAll();

                foreach (var user in selectedUsers)
                {
                    var epNode = xmlDoc.CreateElement(EPNT_NODE);
                    epNode.SetAttribute(EndPoint.USER_ATTR, user);
                    authNode.AppendChild(epNode);
                }
                xmlDoc.AppendChild(mgmNode);
            }
            catch (Exception) { return false; }

            try { xmlDoc.Save(filePath); }
            catch (Exception) { return false; }

            return true;
        }

        /// <summary>
        /// Tuple equality compares both strings exactly, so "Ann" and "ann" are different users
        /// here.
        /// </summary>
        public bool RemoveBorrowedItem(string userName, string licenceName)
        {
            EndPoint endPoint = null;
            return !this.borrowedDict.IsNullOrEmpty()
                && this.borrowedDict.TryRemove(Tuple.Create(userName, licenceName), out endPoint);
        }

        private static string ParseUserDomainStr(string userWithDomain)
        {
            if (userWithDomain.IsNullOrEmpty())
                return string.Empty;
            // "ann@corp" gives "ann"; because empty entries are removed, "@corp" gives "corp".
            return userWithDomain.Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries)[0];
        }

        /// <summary>
        /// Returns the earliest expiry among borrowed licences, or DateTime.MaxValue when there are
        /// none, so a comparison with the current time finds nothing expired.
        /// </summary>
        public DateTime GetBorrowedMinDate()
        {
            if (!this.borrowedDict.IsNullOrEmpty())
                return this.borrowedDict.Min(endPoint => endPoint.Value.ExpDate);
            return DateTime.MaxValue;
        }

        public bool HasBorrowedItems()
        {
            return !this.borrowedDict.IsNullOrEmpty();
        }
    }
}
