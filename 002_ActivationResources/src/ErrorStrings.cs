/*
 * Maps ESError codes to user-facing text and sorts errors into groups for callers.
 * GetStringForError returns a localized resource string for each listed code. Any other value gets
 * a generic message that carries the numeric code. IsOfflineError flags codes that point to a
 * failed network exchange rather than a license problem. IsNotification picks out the one code
 * shown as a notice rather than an error. The two constants are fixed page addresses for
 * deactivation and support.
 */
namespace ActivationResources
{
    public class ErrorStrings
    {
        public const string DEACTIVATE_URL = @"https://licensing-content.example/LicenseDeactivation.htm";
        public const string CONTACT_SUPPORT_URL = @"https://licensing-content.example/ContactSupport.htm";

        /// <summary>
        /// Each listed code returns the resource string of the same name, so the displayed wording
        /// can be changed or translated in the resources without touching this switch.
        /// </summary>
        public static string GetStringForError(ESError err)
        {
            switch (err)
            {
                case ESError.ES_NO_ASSET:
                    return Properties.Resources.ES_NO_ASSET;
                case ESError.ES_ASSET_INACTIVE:
                    return Properties.Resources.ES_ASSET_INACTIVE;
                case ESError.ES_PRODUCT_NOT_MATCH:
                    return Properties.Resources.ES_PRODUCT_NOT_MATCH;
                case ESError.ES_LCTYPE_NOT_MATCH:
                    return Properties.Resources.ES_LCTYPE_NOT_MATCH;
                case ESError.ES_OVER_MAX_AMOUNT:
                    return Properties.Resources.ES_OVER_MAX_AMOUNT;
                case ESError.ES_EXPIRED:
                    return Properties.Resources.ES_EXPIRED;
                case ESError.ES_NOT_AVAILABLE_VERSION:
                    return Properties.Resources.ES_NOT_AVAILABLE_VERSION;
                case ESError.ES_ASSET_NOT_FOUND:
                    return Properties.Resources.ES_ASSET_NOT_FOUND;
                case ESError.ES_NO_AVAILABLE_UPDATE:
                    return Properties.Resources.ES_NO_AVAILABLE_UPDATE;
                case ESError.ES_ACTIVATION_NOT_MATCH:
                    return Properties.Resources.ES_ACTIVATION_NOT_MATCH;
                case ESError.ES_EXPIRED_TRIAL:
                    return Properties.Resources.ES_EXPIRED_TRIAL;
                case ESError.ES_BAD_TIMESTAMP:
                    return Properties.Resources.ES_BAD_TIMESTAMP;
                case ESError.ES_DEACTIVATED:
                    return Properties.Resources.ES_DEACTIVATED;
                case ESError.ES_ACTIVATED_DEMO:
                    return Properties.Resources.ES_ACTIVATED_DEMO;
                case ESError.ES_BLOCKED_MACHINE:
                    return Properties.Resources.ES_BLOCKED_MACHINE;
                case ESError.ES_TRIAL_NOT_FOUND:
                    return Properties.Resources.ES_TRIAL_NOT_FOUND;
                case ESError.ES_ACTIVATED_NETWORK:
                    return Properties.Resources.ES_ACTIVATED_NETWORK;
                case ESError.ES_CIMLM_ERROR:
                    return Properties.Resources.ES_CIMLM_ERROR;
                case ESError.ES_INVALID_REQUEST_FILE:
                    return Properties.Resources.ES_INVALID_REQUEST_FILE;
                case ESError.ES_SALESFORCE_DOWN:
                    return Properties.Resources.ES_SALESFORCE_DOWN;
                case ESError.ES_RESPONSE_TIMEOUT:
                    return Properties.Resources.ES_RESPONSE_TIMEOUT;
                case ESError.ES_RESPONSE_CANCELLED:
                    return Properties.Resources.ES_RESPONSE_CANCELLED;
                case ESError.ES_DOWNLOAD_FAILED:
                    return Properties.Resources.ES_DOWNLOAD_FAILED;
                case ESError.ES_CIMLM_CLIENT_ERROR:
                    return Properties.Resources.ES_CIMLM_CLIENT_ERROR;
                case ESError.ES_CIMLM_HOSTID_ERROR:
                    return Properties.Resources.ES_CIMLM_HOSTID_ERROR;
                case ESError.ES_ACTIVATION_DONGLE_UNPLUGGED:
                    return Properties.Resources.ES_ACTIVATION_DONGLE_UNPLUGGED;
                case ESError.ES_DEACTIVATION_DONGLE_UNPLUGGED:
                    return Properties.Resources.ES_DEACTIVATION_DONGLE_UNPLUGGED;
                case ESError.ES_CUSTOMER_INFO_UPDATE_FAIL:
                    return Properties.Resources.ES_CUSTOMER_INFO_UPDATE_FAIL;
                case ESError.ES_AUTH_ERROR:
                    return Properties.Resources.ES_AUTH_ERROR;
                case ESError.ES_NO_LICENSE_ERROR:
                    return Properties.Resources.ES_NO_LICENSE_ERROR;
                case ESError.ES_HTTP_ERROR:
                    return Properties.Resources.ES_HTTP_ERROR;
                case ESError.ES_BLOCKED_DONGLE:
                    return Properties.Resources.ES_BLOCKED_DONGLE;
                case ESError.ES_OVER_MAX_DONGLE:
                    return Properties.Resources.ES_OVER_MAX_DONGLE;
                case ESError.ES_RESIDUAL_BORROWING:
                    return Properties.Resources.ES_RESIDUAL_BORROWING;
                case ESError.ES_TRIAL_DISABLED:
                    return Properties.Resources.ES_TRIAL_DISABLED;
                case ESError.ES_LEAD_CREATION:
                    return Properties.Resources.ES_LEAD_CREATION;
                case ESError.ES_PENDING_SCREEN:
                    return Properties.Resources.ES_PENDING_SCREEN;
                case ESError.ES_NON_COMPLIANT_SCREEN:
                    return Properties.Resources.ES_NON_COMPLIANT_SCREEN;
                case ESError.ES_NEEDS_COMPLIANT_ACTIVATION:
                    return Properties.Resources.ES_NEEDS_COMPLIANT_ACTIVATION;
                case ESError.ES_SUBSCRIPTION_EXPIRED:
                    return Properties.Resources.ES_SUBSCRIPTION_EXPIRED;
                case ESError.ES_UPDATE_DONGLE_UNPLUGGED:
                    return Properties.Resources.ES_UPDATE_DONGLE_UNPLUGGED;
                // Codes without a case, including ES_NO_CONNECTION, land here. The resource text
                // is used as a composite format string with the numeric code as argument 0, so an
                // unlisted value of 57 puts 57 into any {0} placeholder.
                default:
                    return string.Format(Properties.Resources.ES_UNDEFINED_ERROR, (int)err);
            }
        }

        /// <summary>
        /// Returns true for exactly five codes covering timeouts, no connection, authentication,
        /// HTTP and download failures, letting callers tell a network problem apart from a rejected
        /// license; every other code returns false.
        /// </summary>
        public static bool IsOfflineError(ESError err)
        {
            switch (err)
            {
                case ESError.ES_RESPONSE_TIMEOUT:
                // This code has no case in GetStringForError, so its display text comes from the
                // generic undefined-error message.
                case ESError.ES_NO_CONNECTION:
                case ESError.ES_AUTH_ERROR:
                case ESError.ES_HTTP_ERROR:
                case ESError.ES_DOWNLOAD_FAILED:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only ES_PENDING_SCREEN counts as a notification; every other code, including success
        /// values, returns false.
        /// </summary>
        public static bool IsNotification(ESError err)
        {
            return err == ESError.ES_PENDING_SCREEN;
        }
    }
}
