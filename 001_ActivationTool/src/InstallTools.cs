/*
 * Wraps a shared entitlement-services library in static helpers that activate, validate,
 * deactivate, borrow and return licenses, register free products and download files. The
 * deactivation helpers scan .cml files under the machine-wide application data folder and split
 * each file name on underscores to get a node ID and codes. They then pass the collected list to a
 * single bulk library call. Registration writes a per-product token file after success, and cached
 * details come from an eight-line file. Downloads first follow HTTP redirects with HEAD requests,
 * then save the file with WebClient.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Net;


namespace ActivationTool
{
    public class InstallTools
    {
        /// <summary>
        /// One library instance, created when the class is first used, serves every static method
        /// here.
        /// </summary>
        static EntitlementServices.ESLibraryManaged esLib = new EntitlementServices.ESLibraryManaged();

        /// <summary>
        /// Each of these relative paths starts with a backslash, so appending it straight to the
        /// CommonApplicationData path yields a valid folder without an extra separator.
        /// </summary>
        private const string LIC_DIR = @"\CLM\LicFiles";
        private const string NETWORK_LIC_DIR = @"\CLM\LicFiles\Network";
        /// <summary>
        /// Both files sit inside the per-product folder under LIC_DIR.
        /// </summary>
        private const string REGISTRATION_FILE = @"register.dat";
        private const string REGISTRATION_CACHE = @"cache.dat";

        /// <summary>
        /// Returns 1017 when the product folder holds no .cml files, and -1 on any exception,
        /// including a missing product folder, because EnumerateFiles throws
        /// DirectoryNotFoundException. Otherwise it returns the library's result unchanged.
        /// </summary>
        public static int SilentDeactivate(string productID, string activationCode, string nodeID, string logPath)
        {
            try
            {
                string commonAppPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                string tokenPath = commonAppPath + LIC_DIR + Path.DirectorySeparatorChar + productID;
                IEnumerable<string> licenses = Directory.EnumerateFiles(tokenPath, "*.cml");
                if (licenses.Count() == 0)
                    return 1017;

                List<string> codes = new List<string>();

                // The caller's code goes first in the list, and codes taken from file names are
                // appended after it, so the same code can appear twice.
                if (!String.IsNullOrWhiteSpace(activationCode))
                    codes.Add(activationCode);

                foreach (var licFile in licenses)
                {
                    // Example: "NODE1_ABC.cml" splits into ["NODE1", "ABC"]. NODE1 becomes the
                    // node ID if none was given, and ABC is added as a code.
                    string[] licTokens = System.IO.Path.GetFileNameWithoutExtension(licFile).Split('_');
                    // File names with three or more underscore-separated parts are skipped.
                    if (licTokens.Count() <= 2)
                    {
                        // Only the first qualifying file supplies the node ID, and only when the
                        // caller passed none. Later files never replace it.
                        if (String.IsNullOrWhiteSpace(nodeID))
                            nodeID = licTokens[0];

                        codes.Add(licTokens[1]);
                    }
                }

                return esLib.BulkSilentDeactivate(nodeID, codes, productID, logPath);
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"SilectDeactivate Exception: {e.Message}");
                Console.WriteLine(e.ToString());
            }

            return -1;
        }

        /// <summary>
        /// Builds one request from the arguments, always as a non-trial, and hands it to the
        /// library by reference. Returns the library's result, or -1 on exception.
        /// </summary>
        public static int SilentActivate(string productID, string version, string activationCode, string machineKey, string dongleSN, bool isNetwork, string fullVersion, string releaseDate, string logPath)
        {
            try
            {
                EntitlementServices.ManagedRequestData requestData = new EntitlementServices.ManagedRequestData();
                requestData.activationCode = activationCode;
                requestData.productID = productID;
                requestData.majorVersion = version;
                requestData.isNetwork = isNetwork;
                requestData.machineKey = machineKey;
                requestData.dongleSN = dongleSN;
                requestData.isTrial = false;
                requestData.fullVersion = fullVersion;
                requestData.releaseDate = releaseDate;
                requestData.ipAddress = ActivationResources.Requests.GetIPAddress();
                requestData.logPath = logPath;

                // When ErrorDebug holds a value, the library is never called and the method falls
                // through to return -1.
                if (!ActivationResources.Requests.ErrorDebug.HasValue)
                { 
                    return esLib.Activate(ref requestData);
                }
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"SilectActivate Exception: {e.Message}");
                Console.WriteLine(e.ToString());
            }

            return -1;
        }

        public static bool IsESOnline()
        {
            return ActivationResources.Requests.IsESOnline();
        }

        /// <summary>
        /// Has no exception handling, so any library exception reaches the caller. The same holds
        /// for the borrow and return helpers below.
        /// </summary>
        public static int ValidateLicense(string productID, string majorVersion, string activationCode, string nodeID, string pcName, bool isTrial, string locale, string fullVersion, string logPath)
        {
            return esLib.Validate(productID, majorVersion, activationCode, nodeID, pcName, isTrial, locale, fullVersion, logPath);
        }

        /// <summary>
        /// Returns whatever the library reports and passes its code out. On an exception, the code
        /// is set to an empty string and false is returned.
        /// </summary>
        public static bool GetCachedCode(string productID, string logPath, out string activationCode)
        {
            bool isOfflineError = false;

            try
            {
                isOfflineError = esLib.GetCachedCode(productID, logPath, out activationCode);
            }
            catch (Exception ex)
            {
                ActivationResources.Log.WriteLine($"GetCachedCode Exception: {ex.Message}");
                Console.WriteLine(ex.ToString());
                activationCode = "";
            }

            return isOfflineError;
        }

        public static int BorrowNetworkLicense(string activationCode, string majorVersion, string fullVersion, string machineKey, string expiresAt, string logPath)
        {
            return esLib.BorrowLicense(activationCode, majorVersion, fullVersion, machineKey, expiresAt, logPath);
        }

        public static int ReturnNetworkLicense(string activationCode, string nodeID, string licFileName, string logPath)
        {
            return esLib.ReturnLicense(activationCode, nodeID, licFileName, logPath);
        }

        /// <summary>
        /// Parses file names the same way as SilentDeactivate, but in the shared Network folder.
        /// The node ID comes only from the first qualifying file, and the second name part of each
        /// file becomes a license file name. Returns 1017 when no files exist and -1 on exception.
        /// </summary>
        public static int NetworkSilentDeactivate(string logPath)
        {
            try
            {
                IEnumerable<string> licenses = Directory.EnumerateFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + NETWORK_LIC_DIR, "*.cml");
                if (licenses.Count() == 0)
                    return 1017;

                string nodeID = string.Empty;
                List<string> licFilesNames = new List<string>();
         
                foreach (var license in licenses)
                {
                    string[] licTokens = System.IO.Path.GetFileNameWithoutExtension(license).Split('_');
                    if (licTokens.Count() <= 2)
                    {
                        if (string.IsNullOrWhiteSpace(nodeID))
                            nodeID = licTokens[0];

                        licFilesNames.Add(licTokens[1]);
                    }
                }

                return esLib.NetworkSilentDeactivate(nodeID, licFilesNames, logPath);
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"NetworkSilectDeactivate Exception: {e.Message}");
                Console.WriteLine(e.ToString());
            }

            return -1;
        }

        /// <summary>
        /// True only when register.dat exists in the product folder. Any exception while building
        /// or checking the path gives false.
        /// </summary>
        public static bool HasRegistrationToken(string productID)
        {
            try
            {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + Path.DirectorySeparatorChar + productID + Path.DirectorySeparatorChar + REGISTRATION_FILE;
                return System.IO.File.Exists(path);
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"HasRegisteredToken Exception: {e.Message}");
                Console.WriteLine(e.ToString());
            }

            return false;
        }
        /// <summary>
        /// Creates the product folder when needed, then replaces register.dat with the lead ID as
        /// plain text. Failures are logged and swallowed, so the caller cannot tell whether the
        /// token was written.
        /// </summary>
        public static void WriteRegistrationToken(string productID, string leadID)
        {
            try
            {
                string commonAppPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                string path = commonAppPath + LIC_DIR + Path.DirectorySeparatorChar + productID;

				if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                path += Path.DirectorySeparatorChar + REGISTRATION_FILE;
                System.IO.File.WriteAllText(path, leadID);
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"WriteRegistrationToken Exception: {e.Message}");
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Every out value is set to empty first, so each one is defined on every return path,
        /// including the early false returns.
        /// </summary>
        public static bool HasCachedRegistration(string productID, out string email, out string company, out string firstName, out string lastName, out string country, out string state, out string phone)
        {
            email = string.Empty;
            company = string.Empty;
            firstName = string.Empty;
            lastName = string.Empty;
            country = string.Empty;
            state = string.Empty;
            phone = string.Empty;

            try
            {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + Path.DirectorySeparatorChar + productID + Path.DirectorySeparatorChar + REGISTRATION_CACHE;
                if (!System.IO.File.Exists(path))
                    return false;

                string[] fields = System.IO.File.ReadAllLines(path);
                if (fields.Length != 8)
                    return false;

                email = fields[1];
                company = fields[2];
                firstName = fields[3];
                lastName = fields[4];
                country = fields[5];
                state = fields[6];
                phone = fields[7];

                return true;
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"HasCachedRegistration Exception: {e.Message}");
                Console.WriteLine(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns true when the library accepts the registration. On a nonzero code, it returns
        /// whether that code counts as an offline error, so an offline failure also reports true
        /// but writes no token.
        /// </summary>
        public static bool SubmitRegistration(string productID, string email, string company, string firstName, string lastName, string country, string state, string phone, string logPath)
        {
            try
            {
                EntitlementServices.ManagedRequestData requestData = new EntitlementServices.ManagedRequestData();
                // Spaces become underscores only in the request. The token is still written under
                // the caller's original productID.
                requestData.productID = productID.Replace(' ', '_');
                requestData.emailAddress = email;
                requestData.company = company;
                requestData.firstName = firstName;
                requestData.lastName = lastName;
                requestData.country = country;
                requestData.state = state;
                requestData.phone = phone;
                requestData.ipAddress = ActivationResources.Requests.GetIPAddress();
                requestData.logPath = logPath;

                int nResult = esLib.RegisterFreeProduct(ref requestData);
                if (nResult == 0)
                {
                    // The lead ID is filled in by the library through the ref request.
                    WriteRegistrationToken(productID, requestData.leadID);
                    return true;
                }
                else
                {
                    return ActivationResources.ErrorStrings.IsOfflineError((ActivationResources.ESError)nResult);
                }
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"SubmitRegistration Exception: {e.Message}");
                Console.WriteLine(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Follows redirects one hop at a time, for at most maxIteration hops, and stops early when
        /// a hop returns its own input. Example: A redirects to B, and B does not redirect. Hop 0
        /// gives B; hop 1 gives B again, so the loop breaks and returns B.
        /// </summary>
        public static string GetFinalRedirectedURL(string currentURL, int maxIteration = 5)
        {
            if (string.IsNullOrWhiteSpace(currentURL))
                return "";

            string url = currentURL;

            try
            {
                for (int i = 0; i < maxIteration; i++)
                {
                    // A failed hop returns an empty string. The next hop on that empty URL fails
                    // the same way and returns empty, so the loop stops and the result is empty.
                    string nextURL = GetRedirectedURL(url);

                    if (nextURL == url)
                        break;

                    url = nextURL;
                }

                return url;
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"GetFinalRedirectedURL Exception: {e.Message}");
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends one HEAD request with auto-redirect off. For status 301, 302, 303 or 307 it
        /// returns the Location header as given; for any other status, or a missing header, it
        /// returns the input URL. Error statuses throw WebException, which is caught and returns an
        /// empty string.
        /// </summary>
        public static string GetRedirectedURL(string url)
        {
            // This is process-wide ServicePointManager state, and unlike the protocol setting it
            // is not restored afterwards.
            ServicePointManager.MaxServicePointIdleTime = 3000;
            string finalURL;
            // The previous protocol setting is saved so the finally block can restore it, because
            // the TLS 1.2 override affects the whole process.
            SecurityProtocolType currentProtocol = ServicePointManager.SecurityProtocol;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebResponse response = null;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.AllowAutoRedirect = false;
                response = (HttpWebResponse)request.GetResponse();

                switch (response.StatusCode)
                {
                    case HttpStatusCode.Redirect:
                    case HttpStatusCode.Moved:
                    case HttpStatusCode.RedirectMethod:
                    case HttpStatusCode.TemporaryRedirect:
                        finalURL = response.Headers["Location"];
                        break;

                    default:
                        finalURL = url;
                        break;
                }
                if (finalURL == null || finalURL == string.Empty)
                {
                    finalURL = url;
                }
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"GetRedirectedURL Exception: {e.Message}");
                finalURL = "";
            }
            finally
            {
                // Closing the response frees its connection for reuse, and this also runs when the
                // request throws after a response object exists.
                if (response != null)
                    response.Close();
                ServicePointManager.SecurityProtocol = currentProtocol;
            }
            return finalURL;
        }
        public static bool DownloadFile(string filepath, string directory, string passedfilename = "")
        {
            string filename;
            if (passedfilename.Equals(""))
            {
                filename = filepath.Substring(filepath.LastIndexOf("/") + 1);
            }
            else
            {
                filename = passedfilename;
                bool isXml = filepath.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase);
                bool isExe = filepath.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase);
                if (!isXml && !isExe)
                {
                    // Prevents a doubled slash when the folder URL already ends with '/'.
                    if (filepath.EndsWith("/", StringComparison.CurrentCultureIgnoreCase))
                    {
                        filepath = filepath + filename;
                    }
                    else
                    {
                        filepath = filepath + "/" + filename;
                    }
                }
            }

            // configure filepath for proper download from current webserver
            filepath = GetFinalRedirectedURL(filepath);

            WebClient client = new WebClient();

            Console.WriteLine("Downloading File \"{0}\" from \"{1}\" .......\n\n", filename, filepath);

            try
            {

                // The target path joins directory and name with a backslash. An empty URL from
                // failed redirect resolution throws here and makes the method return false.
                client.DownloadFile(filepath, directory + @"\" + filename);
                Console.WriteLine("Successfully Downloaded File \"{0}\" from \"{1}\"", filename, filepath);
                Console.WriteLine("\nDownloaded file saved in the following file system folder:\n\t" + directory);
                return true;
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine($"DownloadFile Exception: {e.Message}");
                return false;
            }
        }
    }
}
