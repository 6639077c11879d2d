using System.Security.Principal;
using System.Resources;

namespace ActivationResources
{
    /// <summary>
    /// Values are implicit and run from 0 for Success to 7 for Unknown, so inserting or reordering
    /// members changes the numeric result of every member after it.
    /// </summary>
    public enum CmlInstallResult
    {
        Success, // Successful install.
        InputNotFound, // Could not open or read the input file.
        DirectoryCreateFailed, // Could not create the output directory.
        FileInstallFailed, // Could not install one of the input files.
        RemovedDeactivationRecordFailure, // Could not remove the deactivation record file.
        GeneralException, // Generic exception reached and not caught by the program; unlikely.
        InvalidArguments, // Invalid arguments provided to the program.
        /// <summary>
        /// Unknown must stay last so every recognised code keeps its number.
        /// </summary>
        Unknown, // For return values of failures we don't recognize.
    };

    // A structure that holds the trial request form data. This structure is handed to the 
    // eStore API by the eStore trial request form.
    public struct TrialRequestData
    {
    public string productID;
    public string fullVersion;
    public string email;
    public string emailVerification;
    public string company;
    public string website;
    public string industry;
    public string jobRole;
    public string firstName;
    public string lastName;
    public string countryCode;
    public string stateName;
    public string stateCode;
    public string address;
    public string city;
    public string zipCode;
    public string phone;
    public string machineKey;
    public string ipAddress;
    public string logPath;
    public string requestFilePath;
    };

    /// <summary>
    /// Every value is explicit, so members can be reordered without changing the codes, but an
    /// existing number must never be reused.
    /// </summary>
    public enum ESError
    {
/// <summary>
/// Values 0 to 36 form one contiguous group and appear to come from the activation store.
/// </summary>
ES_SUCCESS = 0,
ES_NO_ASSET = 1,
ES_ASSET_INACTIVE = 2,
ES_PRODUCT_NOT_MATCH = 3,
ES_LCTYPE_NOT_MATCH = 4,
ES_OVER_MAX_AMOUNT = 5,
ES_EXPIRED = 6,
ES_NOT_AVAILABLE_VERSION = 7,
ES_ASSET_NOT_FOUND = 8,
ES_NO_AVAILABLE_UPDATE = 9,
ES_ACTIVATION_NOT_MATCH = 10,
ES_EXPIRED_TRIAL = 11,
ES_BAD_TIMESTAMP = 12,
ES_DEACTIVATED = 13,
ES_ACTIVATED_DEMO = 14,
ES_BLOCKED_MACHINE = 15,
ES_TRIAL_NOT_FOUND = 16,
ES_ACTIVATED_NETWORK = 17,
ES_CIMLM_ERROR = 18,
ES_INVALID_REQUEST_FILE = 19,
ES_SALESFORCE_DOWN = 20,
ES_EMAILCONFIRM_NOT_MATCH = 21,
ES_CUSTOMER_INFO_UPDATE_FAIL = 22,
ES_EXPIRED_BORROWING = 23,
ES_RESIDUAL_BORROWING = 24,
ES_ALREADY_RETURNED_BORROWING = 25,
ES_ALREADY_BORROWED = 26,
ES_NO_ACTIVATED_SERVER_BORROWING = 27,
ES_INVALID_BORROWING_EXPIRATION =28,
ES_BLOCKED_DONGLE = 29,
ES_OVER_MAX_DONGLE = 30,
ES_TRIAL_DISABLED = 31,
ES_LEAD_CREATION = 32,
ES_PENDING_SCREEN = 33,
ES_NON_COMPLIANT_SCREEN = 34,
ES_NEEDS_COMPLIANT_ACTIVATION = 35,
ES_SUBSCRIPTION_EXPIRED = 36,

/// <summary>
/// Starting at 1001 keeps this group apart from the store codes above, so the two groups can grow
/// without colliding.
/// </summary>
ES_RESPONSE_TIMEOUT = 1001,
ES_RESPONSE_CANCELLED = 1002,
ES_DOWNLOAD_FAILED = 1003,
ES_FIREWALL_TAMPERING = 1004,
ES_CIMLM_CLIENT_ERROR = 1005,
ES_RESPONSE_ERROR = 1006,
ES_CIMLM_HOSTID_ERROR = 1007,
ES_NO_CONNECTION = 1008,
ES_ACTIVATION_DONGLE_UNPLUGGED = 1009,
ES_DEACTIVATION_DONGLE_UNPLUGGED = 1010,
ES_INVALID_ARGUMENT = 1011,
ES_JSON_ERROR = 1012,
ES_NEEDS_VERIFICATION = 1013,
ES_UNKNOWN_ERROR = 1014,
ES_BLANK_HOSTID_ERROR = 1015,
ES_AUTH_ERROR = 1016,
ES_NO_LICENSE_ERROR = 1017,
ES_HTTP_ERROR = 1018,
ES_CML_DEPLOY_ERROR = 1019,
ES_UPDATE_DONGLE_UNPLUGGED = 1020
    };
}
