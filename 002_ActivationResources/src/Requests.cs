/*
 * Gathers and checks user data for licensing, writes per-product registration files under the
 * common application data folder, and hands activation and trial requests to a shared
 * ESLibraryManaged instance that writes the request file. The request methods fill a
 * ManagedRequestData with caller values plus the local IPv4 address and log path, then call the
 * library. They treat a result of 0 as success and pass back the file path the library returns.
 * Failures are logged and swallowed, so callers see only false, null, an empty value or nothing. A
 * registry value named ErrorDebug lets test setups force the online check to report offline.
 */
namespace ActivationResources
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using EntitlementServices;
    using Microsoft.Win32;

    public class Requests
    {
        public const string OfflineActivationPageUrl = "https://activation.example";
        /// <summary>
        /// Begins with a backslash, so it is appended straight onto the application data folder
        /// path; under it sit the shared request folder and one subfolder per product ID.
        /// </summary>
        private const string LIC_DIR = @"\CLM\LicFiles";
        private const string REQUEST_DIR_NAME = "RequestFile";
        private const string REGISTRATION_FILE = "register.dat";
        private const string REGISTRATION_CACHE = "cache.dat";

        /// <summary>
        /// The only letters allowed are lowercase e, x and t, so uppercase letters fail, and space
        /// is absent, so "555 123 4567" is rejected by IsPhoneValid.
        /// </summary>
        private static readonly List<char> validPhoneChars = new List<char>
        { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'e', 'x', 't', '.', '-', '(', ')', ':', '+', ',' };
        /// <summary>
        /// Counts repeats after the first digit of a run, so up to 7 identical digits in a row pass
        /// and the 8th fails.
        /// </summary>
        private const int maxPhoneNumberRepetitions = 6;

        /// <summary>
        /// A single instance is shared by every static method here for the life of the process.
        /// </summary>
        private static ESLibraryManaged esLib = new ESLibraryManaged();

        public static string FolderPath
        {
            get
            {
                // Nothing here creates the directory; callers get only the path.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + Path.DirectorySeparatorChar + REQUEST_DIR_NAME;

            }
        }

        /// <summary>
        /// Writes the lead ID as the whole content of register.dat in the product's folder,
        /// creating the folder if needed and replacing any earlier file. Errors are logged and
        /// swallowed, and nothing is returned, so the caller cannot tell whether the write
        /// happened.
        /// </summary>
        public static void WriteRegistrationToken(string productID, string leadID)
        {
            try
            {
                string licDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + Path.DirectorySeparatorChar + productID;
                if (!Directory.Exists(licDir))
                {
                    Directory.CreateDirectory(licDir);
                }
                File.WriteAllText(licDir + Path.DirectorySeparatorChar + REGISTRATION_FILE, leadID);
            }
            catch (Exception e) { ActivationResources.Log.WriteLine("Exception writing registration file:" + e.Message); }
        }
        /// <summary>
        /// Stores the fields one per line in cache.dat, in the fixed order product ID, email,
        /// company, first name, last name, country, state, phone, so any reader depends on that
        /// order. A value containing a line break would push the later fields down a line.
        /// </summary>
        public static void WriteRegistrationCache(string productID, string email, string company, string firstName, string lastName, string country, string state, string phone)
        {
            try
            {
                string licDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LIC_DIR + Path.DirectorySeparatorChar + productID;
                if (!Directory.Exists(licDir))
                {
                    Directory.CreateDirectory(licDir);
                }
                File.WriteAllLines(licDir + Path.DirectorySeparatorChar + REGISTRATION_CACHE, new string[] { productID, email, company, firstName, lastName, country, state, phone });
            }
            catch (Exception e) { ActivationResources.Log.WriteLine("Exception writing registration cache:" + e.Message); }
        }
     
        /// <summary>
        /// Adds the local IPv4 address, the log path and the current UI culture name to the
        /// arguments before the library writes the file. Returns true only for a library result of
        /// 0. requestFilePath holds whatever the library set, even after a nonzero result, and is
        /// null only when an exception is thrown.
        /// </summary>
        public static bool WriteActivationRequest(string activationCode
                                    , string productID
                                    , string fullVersion
                                    , string machineKey
                                    , string dongleSN
                                    , string email
                                    , bool isNetwork, out string requestFilePath)
        {
            try
            {
                ManagedRequestData requestData = new ManagedRequestData();
                requestData.activationCode = activationCode;
                requestData.productID = productID;
                requestData.fullVersion = fullVersion;
                requestData.machineKey = machineKey;
                requestData.dongleSN = dongleSN;
                requestData.emailAddress = email;
                requestData.ipAddress = GetIPAddress();
                requestData.isNetwork = isNetwork;
                requestData.logPath = Log.LogPath;
                requestData.locale = Thread.CurrentThread.CurrentUICulture.Name;

                int result = esLib.WriteActivationRequest(ref requestData);
                // Nonzero codes are always logged; a zero result is logged only in verbose mode.
                if (result != 0 || ActivationResources.Log.UseVerboseDebug)
                {
                    ActivationResources.Log.WriteLine("WriteActivationRequest result: " + result);
                }
                requestFilePath = requestData.requestFilePath;
                return (result == 0);
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine("Exception writing activation request:" + e.Message);
                requestFilePath = null;
            }
            return false;
        }

        public static bool WriteTrialRequest(ref TrialRequestData requestData)
        {
            try
            {
                // The conversion copies ipAddress and logPath from requestData, but the next two
                // lines overwrite them with this machine's address and the current log path.
                ManagedRequestData managedRequestData = TrialDataToManagedRequest(requestData);
                managedRequestData.ipAddress = GetIPAddress();
                managedRequestData.logPath = Log.LogPath;

                int result = esLib.WriteTrialRequest(ref managedRequestData);
                if (result != 0 || ActivationResources.Log.UseVerboseDebug)
                {
                    ActivationResources.Log.WriteLine("WriteTrialRequest result: " + result);
                }
                // The path goes back to the caller through the ref parameter; when an exception
                // occurs first, the caller's requestFilePath is left unchanged.
                requestData.requestFilePath = managedRequestData.requestFilePath;
                return (result == 0);
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine("Exception writing activation request:" + e.Message);
            }
            return false;
        }
 
        public static bool HasNonLatinChars(string str)
        {
            // True if any character lies outside the Basic Latin block U+0000 to U+007F, so "café"
            // gives true and "cafe" gives false; a null input makes Regex.IsMatch throw.
            return Regex.IsMatch(str, @"(\P{IsBasicLatin})+");
        }

        public static bool IsEmailValid(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            var new_email = email.Trim();
            var regex = new Regex(@"^[a-zA-Z0-9\._%+-\/!#$%&'\*=?^_`{|}~]+@[a-zA-Z0-9\.-]+\.[a-zA-Z]{2,}$");

            return regex.IsMatch(new_email);
        }

        public static bool IsPhoneValid(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
            {
                return false;
            }

            // The length counts every character of the untrimmed input, separators included, so
            // "555-12" fails while "555-123" reaches the loop.
            if (phone.Length < 7)
            {
                return false;
            }
            
            // Space is never a valid phone character, so it can serve as the starting previous
            // digit without ever matching one.
            char lastDigit = ' ';
            int repeatedDigitCount = 0;
            
            foreach (char thisChar in phone)
            {
                if (!validPhoneChars.Contains(thisChar))
                    return false;
                
                // Non-digits neither reset nor extend a run, so in "5555-5555" the dash is skipped
                // and the eight fives count as one run, which fails.
                if (Char.IsDigit(thisChar))
                {
                    if (thisChar == lastDigit)
                    {
                        if (++repeatedDigitCount > maxPhoneNumberRepetitions)
                            return false;
                    }
                    else
                    {
                        lastDigit = thisChar;
                        repeatedDigitCount = 0;
                    }
                }
            }
            
            return true;
        }
           
        /// <summary>
        /// Searches the 64-bit view of HKLM, then the 32-bit view, and in each view tries three
        /// subkeys in order. It returns the first nonblank string ErrorDebug value, parsed as an
        /// integer. A value stored as a non-string type reads as null and is skipped. A string that
        /// is not a number makes Parse throw, and the catch turns that into null, ending the
        /// search. Returns null when nothing is found.
        /// </summary>
        public static int? ErrorDebug
        {
            get
            {
                try
                {
                    List<RegistryKey> rKeyBase = new List<RegistryKey>
                { RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64), RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32) };

                    foreach (RegistryKey rk in rKeyBase)
                    {
                        if (rk != null)
                        {
                            string regPath = @"SOFTWARE\CLM\ES";
                            RegistryKey registryKey = rk.OpenSubKey(regPath);
                            if (registryKey != null)
                            {
                                string registry_key = "ErrorDebug";
                                object errorDebugObj = registryKey.GetValue(registry_key);
                                string errorDebugString = errorDebugObj as string;
                                if (!string.IsNullOrWhiteSpace(errorDebugString))
                                {
                                    return Int32.Parse(errorDebugString);
                                }
                            }

                            regPath = @"SOFTWARE\Mideren\ES";
                            registryKey = rk.OpenSubKey(regPath);
                            if (registryKey != null)
                            {
                                string registry_key = "ErrorDebug";
                                object errorDebugObj = registryKey.GetValue(registry_key);
                                string errorDebugString = errorDebugObj as string;
                                if (!string.IsNullOrWhiteSpace(errorDebugString))
                                {
                                    return Int32.Parse(errorDebugString);
                                }
                            }

                            regPath = @"SOFTWARE\elneTro\ES";
                            registryKey = rk.OpenSubKey(regPath);
                            if (registryKey != null)
                            {
                                string registry_key = "ErrorDebug";
                                object errorDebugObj = registryKey.GetValue(registry_key);
                                string errorDebugString = errorDebugObj as string;
                                if (!string.IsNullOrWhiteSpace(errorDebugString))
                                {
                                    return Int32.Parse(errorDebugString);
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }

                return null;
            }
        }

        /// <summary>
        /// Keeps the last IPv4 address in the host entry for the machine name and ignores IPv6.
        /// Returns an empty string when there is none or when name resolution throws.
        /// </summary>
        public static string GetIPAddress()
        {
            string localIP = "";
            try
            {
                foreach (IPAddress ip in Dns.GetHostEntry(Environment.MachineName).AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        localIP = Convert.ToString(ip);
                    }
                }
            }
            catch (Exception e)
            {
                ActivationResources.Log.WriteLine("Exception resolving internet address: " + e.Message);
            }
            return localIP;
        }

        // Checks to see if ES services are online. Also checks the "ErrorDebug" registry value for test scenarios
        public static bool IsESOnline()
        {
            // The value 1001 forces an offline result without calling the library; any other
            // value, or none, defers to the library's own check.
            if (ErrorDebug.HasValue)
            {
                if (ErrorDebug.Value == 1001)
                {
                    return false;
                }
            }
            return esLib.IsESOnline();
        }

        /// <summary>
        /// Copies trial fields into a new ManagedRequestData, renaming some: countryCode becomes
        /// country, stateName becomes state and website becomes companyWebsite. Fields with no
        /// trial counterpart, such as activationCode, dongleSN, isNetwork and locale, are not set
        /// here.
        /// </summary>
        public static ManagedRequestData TrialDataToManagedRequest(TrialRequestData requestData)
        {
            return new ManagedRequestData()
            {
                productID = requestData.productID,
                fullVersion = requestData.fullVersion,
                emailAddress = requestData.email,
                emailVerification = requestData.emailVerification,
                company = requestData.company,
                companyWebsite = requestData.website,
                industry = requestData.industry,
                jobRole = requestData.jobRole,
                firstName = requestData.firstName,
                lastName = requestData.lastName,
                country = requestData.countryCode,
                stateCode = requestData.stateCode,
                state = requestData.stateName,
                address = requestData.address,
                city = requestData.city,
                zipCode = requestData.zipCode,
                phone = requestData.phone,
                machineKey = requestData.machineKey,
                ipAddress = requestData.ipAddress,
                logPath = requestData.logPath,
            };
        }
    }
}
