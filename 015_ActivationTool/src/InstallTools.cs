using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using EntitlementServices;

namespace ActivationTool {
    /// <summary>
    /// Static functions for preparing for product to be installed.
    /// These are exported for use in 3-rd party install software
    /// 
    /// All command parameters are strictly used from commandline arguments
    /// 
    /// activate pacakges will be:
    /// ActivationTool -activate -prodName=<name> -machineKey=<machinekey> -donglesn=<dongelsn>
    /// 
    /// update pacakges will be:
    /// ActivationTool -update -prodName=<oldname> -machineKey=<machinekey> -donglesn=<dongelsn>
    /// 
    ///  deactivate pacakges will be:
    /// ActivationTool -deactivate -prodName=<name> -machineKey=<machinekey> -donglesn=<dongelsn> -activationcode=<code> -licfilename=<filename>
    /// 
    /// silent deactivate pacakges will be:
    /// ActivationTool -silentDeactivate -prodName=<name> -activationcode=<code>
    /// </summary>
    public class InstallTools
    {
        /// <summary>
        /// One library instance is shared by every static method here.
        /// </summary>
        private static EntitlementServices.ESLibraryManaged esLib = new EntitlementServices.ESLibraryManaged();

        private const string LIC_DIR = @"\elneTro\LicFiles";
        private const string NETWORK_LIC_DIR = LIC_DIR + @"\Network";
        private const string REGISTRATION_FILE = @"register.dat";
        private const string REGISTRATION_CACHE = @"cache.dat";

        /// <summary>
        /// Silently deactivates the licenses whose cml files are found in the license folder of the product version.
        /// </summary>
        public static int SilentDeactivate(string productID, string version, string activationCode, string nodeID, string logPath) {
            try {
                // Files are looked up in
                // <CommonApplicationData>\elneTro\LicFiles\<product>\<version>, for example
                // ...\LicFiles\Foo\2.0. A missing folder throws and ends in -1.
                var licFileDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + System.IO.Path.DirectorySeparatorChar + productID + System.IO.Path.DirectorySeparatorChar + version;
                IEnumerable<string> licFilePaths = Directory.EnumerateFiles(licFileDir, "*.cml");
                if (licFilePaths.Count() == 0) {
                    // 1017 is returned when the folder holds no .cml files.
                    return 1017;
                }
                List<string> activationCodes = new List<string>();
                // The given code goes first, and the codes taken from file names follow it.
                if (!string.IsNullOrWhiteSpace(activationCode)) {
                    activationCodes.Add(activationCode);
                }
                foreach (var licFilePath in licFilePaths) {
                    // Names of the form <node>_<code>.cml give their code, and names with more
                    // than two tokens are skipped. The first such file supplies the node id only
                    // when none was passed in.
                    var licFileNameTokens = System.IO.Path.GetFileNameWithoutExtension(licFilePath).Split('_');
                    if (licFileNameTokens.Count() <= 2) {
                        if (string.IsNullOrWhiteSpace(nodeID)) {
                            nodeID = licFileNameTokens[0];
                        }
                        activationCodes.Add(licFileNameTokens[1]);
                    }
                }
                return esLib.BulkSilentDeactivate(nodeID, activationCodes, productID, version, logPath);
            }
            catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
            }
            // Any exception is written to the console and reported as -1.
            return -1;
        }

        /// <summary>
        /// Checks if online entitlement server is available, and reachable.
        /// </summary>
        public static bool IsESOnline()
        {
            return esLib.IsESOnline();
        }

        /// <summary>
        /// Validate Activation code and certificate, and install names and trial period.
        /// </summary>
        public static int ValidateLicense(string productID, string version, string activationCode, string nodeID, string pcName, bool isTrial, string locale, string fullVersion, string logPath) {
            return esLib.Validate(productID, version, activationCode, nodeID, pcName, isTrial, locale, fullVersion, logPath);
        }

        /// <summary>
        /// Gets the cached nodelock unit code without connecting to the Dongle.
        /// </summary>
        public static bool GetCachedCode(string productID, out string activationCode) {
            bool ret = false;
            activationCode = string.Empty;
            try {
                // On an exception the code is reset to empty, so callers may test the string
                // instead of the returned flag.
                ret = esLib.GetCachedCode(productID, ref activationCode);
            }
            catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
                activationCode = "";
            }
            return ret;
        }

        /// <summary>
        /// Borrows a network license with the provided expiration time.
        /// </summary>
        public static int BorrowNetworkLicense(string activationCode, string version, string machineKey, string expiresAt, string logPath) {
            return esLib.BorrowLicense(activationCode, version, machineKey, expiresAt, logPath);
        }

        /// <summary>
        /// Returns a borrowed network license.
        /// </summary>
        public static int ReturnNetworkLicense(string activationCode, string nodeID, string licFileName, string logPath) {
            return esLib.ReturnLicense(activationCode, nodeID, licFileName, logPath);
        }

        /// <summary>
        /// Returns all borrowed network licenses on this machine.
        /// </summary>
        public static int NetworkSilentDeactivate(string logPath) {
            try {
                // This is the same scan as SilentDeactivate, but over the Network subfolder. The
                // node id is always taken from the first qualifying file name.
                var networkLicFileDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + NETWORK_LIC_DIR;
                IEnumerable<string> licFilePaths = Directory.EnumerateFiles(networkLicFileDir, "*.cml");
                if (licFilePaths.Count() == 0) {
                    return 1017;
                }
                string nodeID = string.Empty;
                var activationCodes = new List<string>();
                foreach (var licFilePath in licFilePaths) {
                    var licFileNameTokens = System.IO.Path.GetFileNameWithoutExtension(licFilePath).Split('_');
                    if (licFileNameTokens.Count() <= 2) {
                        if (string.IsNullOrWhiteSpace(nodeID)) {
                            nodeID = licFileNameTokens[0];
                        }
                        activationCodes.Add(licFileNameTokens[1]);
                    }
                }
                return esLib.NetworkSilentDeactivate(nodeID, activationCodes, logPath);
            } catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
            }
            return -1;
        }

        /// <summary>
        /// Returns true if this product has a registration token.
        /// </summary>
        public static bool HasRegistrationToken(string productID)
        {
            try {
                var registrationFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + System.IO.Path.DirectorySeparatorChar + productID + System.IO.Path.DirectorySeparatorChar + REGISTRATION_FILE;
                // Only the file's existence counts; its content is not read.
                return File.Exists(registrationFile);
            } catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Write the registration token to file.
        /// </summary>
        public static void WriteRegistrationToken(string productID, string leadID)
        {
            try {
                var commonDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var directory = commonDataFolder + LIC_DIR + System.IO.Path.DirectorySeparatorChar + productID;
                if (!Directory.Exists(directory)) {
                    // The product folder is created on first use, and an existing token is
                    // overwritten. Errors are only logged, so the caller cannot tell whether the
                    // token was stored.
                    Directory.CreateDirectory(directory);
                }
                File.WriteAllText(directory + System.IO.Path.DirectorySeparatorChar + REGISTRATION_FILE, leadID);
            } catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true if we have a cache of Registration info.
        /// </summary>
        public static bool HasCachedRegistration(string productID,
            out string email, out string company, out string firstName, out string lastName,
            out string country, out string state, out string phone) {
            // Outputs are reset first, so callers get empty strings whenever false is returned.
            email = string.Empty;
            company = string.Empty;
            firstName = string.Empty;
            lastName = string.Empty;
            country = string.Empty;
            state = string.Empty;
            phone = string.Empty;
            try {
                var cachedRegistrationFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + System.IO.Path.DirectorySeparatorChar + productID + System.IO.Path.DirectorySeparatorChar + REGISTRATION_CACHE;
                if (!File.Exists(cachedRegistrationFile)) {
                    return false;
                }
                var lines = File.ReadAllLines(cachedRegistrationFile);
                if (lines.Length != 8) {
                    return false;
                }
                email = lines[1];
                company = lines[2];
                firstName = lines[3];
                lastName = lines[4];
                country = lines[5];
                state = lines[6];
                phone = lines[7];
                return true;
            } catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
            }
            return false;
        }
        
        /// <summary>
        /// Submit registration information.
        /// If we already have it, then just return true.
        /// </summary>
        public static bool SubmitRegistration(string productID,
            string email, string company, string firstName, string lastName,
            string country, string state, string phone, string logPath) {
            string leadID = null;
            try {
                // The server gets spaces replaced by underscores, so "My Product" becomes
                // "My_Product". The token is still written under the original name, so
                // HasRegistrationToken finds it.
                var ret = (ActivationResources.ESError)esLib.RegisterFreeProduct(productID.Replace(' ', '_'),
                    email, company, firstName, lastName, country, state, phone, logPath, ref leadID);
                if (ret == ActivationResources.ESError.ESErrorNone) {
                    WriteRegistrationToken(productID, leadID);
                    return true;
                }
                // An offline error counts as success without writing a token, so registration is
                // tried again on the next run.
                return ActivationResources.ErrorStrings.IsOfflineError(ret);
            } catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
            }
            return false;
        }
    }
}
