// Stand-in for the entitlement core: the native code that the original EntitlementServices.dll links in
// statically (Module1.cs declares it without a body), and the entitlement web service behind it. A licence
// server is not rebuilt here, so this stand-in always refuses: activation, update, trial, validation, borrow,
// return, deactivation, registration, e-mail verification and the asset query each answer with an error code
// that ActivationResources.ESError knows, the online check answers offline and no activation code is cached.
// Only the two offline request writers do their work: they write the request file from the data they are
// given into ProgramData\CLM\LicFiles\RequestFile (Requests.FolderPath), for the user to upload by hand.
using System;
using System.IO;
using System.Text;

namespace EntitlementCore
{
    /// <summary>
    /// The request that ESLibraryManaged hands to the core (the native RequestData).
    /// </summary>
    public class RequestData
    {
        public string activationCode, productID, majorVersion, fullVersion, releaseDate, machineKey, dongleSN,
            emailAddress, emailVerification, company, companyWebsite, industry, jobRole, firstName, lastName,
            country, state, stateCode, address, city, zipCode, phone, ipAddress, locale, logPath, licFileName, nodeID;
        public string requestFilePath, actualProductID, activePcNames, allowedDongleList, leadID;
        public int maxAllowed;
        public bool isNetwork, isTrial, commsOptIn, isLocalOperation;
    }

    public static class Core
    {
        // The ESError codes the refusals answer with.
        const int ES_NO_ASSET = 1;
        const int ES_ASSET_NOT_FOUND = 8;
        const int ES_NO_AVAILABLE_UPDATE = 9;
        const int ES_ACTIVATION_NOT_MATCH = 10;
        const int ES_NO_ACTIVATED_SERVER_BORROWING = 27;
        const int ES_INVALID_REQUEST_FILE = 19;
        const int ES_TRIAL_DISABLED = 31;
        const int ES_LEAD_CREATION = 32;
        const int ES_NO_LICENSE_ERROR = 1017;

        const string REQUEST_DIR = @"\CLM\LicFiles";
        const string REQUEST_DIR_NAME = "RequestFile";

        public static bool IsESOnline() => false;

        public static int Activate(RequestData request) => ES_NO_ASSET;
        public static int Update(RequestData request) => ES_NO_AVAILABLE_UPDATE;
        public static int Deactivate(RequestData request) => ES_ACTIVATION_NOT_MATCH;
        public static int Trial(RequestData request) => ES_TRIAL_DISABLED;
        public static int RegisterFreeProduct(RequestData request) => ES_LEAD_CREATION;

        public static int Validate(string productID, string majorVersion, string activationCode, string nodeID, string pcName,
                                   bool isTrial, string locale, string fullVersion, string logPath) => ES_NO_LICENSE_ERROR;

        public static int BorrowLicense(string activationCode, string majorVersion, string fullVersion, string machineKey,
                                        string expiresAt, string logPath) => ES_NO_ACTIVATED_SERVER_BORROWING;

        public static int ReturnLicense(string activationCode, string nodeID, string licFileName, string logPath) => ES_NO_LICENSE_ERROR;

        public static int NetworkSilentDeactivate(string nodeID, string[] licFileNames, string logPath) => ES_ACTIVATION_NOT_MATCH;

        public static int BulkSilentDeactivate(string nodeID, string[] activationCodes, string productID, string logPath) => ES_ACTIVATION_NOT_MATCH;

        public static int VerifyEmail(string activationCode, string emailAddress, string locale, string logPath, out string verificationCode)
        {
            verificationCode = string.Empty;
            return ES_ASSET_NOT_FOUND;
        }

        public static int VerifyTrialEmail(string emailAddress, string productID, string locale, string logPath, out string verificationCode)
        {
            verificationCode = string.Empty;
            return ES_TRIAL_DISABLED;
        }

        public static bool GetCachedCode(string productID, string logPath, out string activationCode)
        {
            activationCode = string.Empty;
            return false;
        }

        public static int GetAssetInfo(string activationCode, string logPath, out string entitlementID, out string licType,
                                       out string components, out bool isActive, out int quantity, out string createdAt, out string updatedAt)
        {
            entitlementID = licType = components = createdAt = updatedAt = string.Empty;
            isActive = false;
            quantity = 0;
            return ES_ASSET_NOT_FOUND;
        }

        public static int WriteActivationRequest(RequestData request) => WriteRequest("ActivationRequest", request);
        public static int WriteTrialRequest(RequestData request) => WriteRequest("TrialRequest", request);

        /// <summary>
        /// Writes one "name=value" line for each field that holds a value and hands the file's path back in
        /// requestFilePath. Returns 0, or ES_INVALID_REQUEST_FILE when the file can't be written.
        /// </summary>
        static int WriteRequest(string kind, RequestData request)
        {
            try
            {
                string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + REQUEST_DIR + Path.DirectorySeparatorChar + REQUEST_DIR_NAME;
                Directory.CreateDirectory(dir);
                StringBuilder text = new StringBuilder();
                text.AppendLine("request=" + kind);
                foreach (var field in typeof(RequestData).GetFields())
                {
                    object value = field.GetValue(request);
                    if (value != null && !(value is string s && s.Length == 0))
                        text.AppendLine(field.Name + "=" + value);
                }
                string path = dir + Path.DirectorySeparatorChar + kind + "_" + request.productID + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".req";
                File.WriteAllText(path, text.ToString());
                request.requestFilePath = path;
                return 0;
            }
            catch (Exception)
            {
                return ES_INVALID_REQUEST_FILE;
            }
        }
    }
}
