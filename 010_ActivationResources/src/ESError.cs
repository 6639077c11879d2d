namespace ActivationResources
{
    /// <summary>
    /// Result codes for license server requests. Codes 0 to 34 come back from the server, and codes
    /// from 1001 up arise on the client side. Because these numbers are exchanged as integers, keep
    /// every value fixed, since renumbering a member changes how an incoming code is read. Many
    /// member names equal string keys in Resources, such as ES_NO_ASSET and ES_AUTH_ERROR. A rename
    /// here leaves the matching key unchanged, so rename both to keep them paired.
    /// </summary>
    public enum ESError
    {
        /// <summary>
        /// Successful request to the server. 
        /// </summary>
        ES_SUCCESS = 0,
        /// <summary>
        /// No asset. ES_SUCCESS is the only non-error value, and any nonzero code is a failure.
        /// </summary>
        ES_NO_ASSET = 1,
        /// <summary>
        /// Asset is inactive. 
        /// </summary>
        ES_ASSET_INACTIVE = 2,
        /// <summary>
        /// Product does not match. 
        /// </summary>
        ES_PRODUCT_NOT_MATCH = 3,
        /// <summary>
        /// License type does not match. 
        /// </summary>
        ES_LCTYPE_NOT_MATCH = 4,
        /// <summary>
        /// Maximum amount is exceeded. 
        /// </summary>
        ES_OVER_MAX_AMOUNT = 5,
        /// <summary>
        /// Expired. 
        /// </summary>
        ES_EXPIRED = 6,
        /// <summary>
        /// Not available version. 
        /// </summary>
        ES_NOT_AVAILABLE_VERSION = 7,
        ES_ASSET_NOT_FOUND = 8,
        /// <summary>
        /// No available update. 
        /// </summary>
        ES_NO_AVAILABLE_UPDATE = 9,
        /// <summary>
        /// Activation code does not match. 
        /// </summary>
        ES_ACTIVATION_NOT_MATCH = 10,
        ES_EXPIRED_TRIAL = 11,
        ES_BAD_TIMESTAMP = 12,
        /// <summary>
        /// Deactivated. 
        /// </summary>
        ES_DEACTIVATED = 13,
        ES_ACTIVATED_DEMO = 14,
        /// <summary>
        /// Blocked machine. 
        /// </summary>
        ES_BLOCKED_MACHINE = 15,
        ES_TRIAL_NOT_FOUND = 16,
        ES_ACTIVATED_NETWORK = 17,
        /// <summary>
        /// CIMLM error
        /// </summary>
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
        ES_INVALID_BORROWING_EXPIRATION = 28,
        ES_BLOCKED_DONGLE = 29,
        ES_OVER_MAX_DONGLE = 30,
        ES_TRIAL_DISABLED = 31,
        ES_LEAD_CREATION = 32,
        ES_PENDING_SCREEN = 33,
        /// <summary>
        /// Last server code. New server codes can take 35 to 1000 without clashing with the client
        /// range.
        /// </summary>
        ES_NON_COMPLIANT_SCREEN = 34,
        /// <summary>
        /// No response received within the specified time. 
        /// </summary>
        ES_RESPONSE_TIMEOUT = 1001,
        /// <summary>
        /// Response is aborted. 
        /// </summary>
        ES_RESPONSE_CANCELLED = 1002,
        /// <summary>
        /// Download failed. 
        /// </summary>
        ES_DOWNLOAD_FAILED = 1003,
        ES_FIREWALL_TAMPERING = 1004,
        ES_CIMLM_CLIENT_ERROR = 1005,
        /// <summary>
        /// Response error.
        /// </summary>
        ES_RESPONSE_ERROR = 1006,
        /// <summary>
        /// CIMLM host id error. 
        /// </summary>
        ES_CIMLM_HOSTID_ERROR = 1007,
        /// <summary>
        /// No connection. 
        /// </summary>
        ES_NO_CONNECTION = 1008,
        /// <summary>
        /// Dongle is unplugged during activation. 
        /// </summary>
        ES_ACTIVATION_DONGLE_UNPLUGGED = 1009,
        /// <summary>
        /// Dongle is unplugged during deactivation. 
        /// </summary>
        ES_DEACTIVATION_DONGLE_UNPLUGGED = 1010,
        /// <summary>
        /// Catch all default error for invalid argument. 
        /// </summary>
        ES_INVALID_ARGUMENT = 1011,
        /// <summary>
        /// JSON error. 
        /// </summary>
        ES_JSON_ERROR = 1012,
        ES_NEEDS_VERIFICATION = 1013,
        /// <summary>
        /// Unknown error. 
        /// </summary>
        ES_UNKNOWN_ERROR = 1014,
        /// <summary>
        /// Blank host id, kept as a code separate from ES_CIMLM_HOSTID_ERROR (1007).
        /// </summary>
        ES_BLANK_HOSTID_ERROR = 1015,
        ES_AUTH_ERROR = 1016,
        ES_NO_LICENSE_ERROR = 1017,
        /// <summary>
        /// Highest value in use, so the next client-side code would be 1019.
        /// </summary>
        ES_HTTP_ERROR = 1018
    }
}
