/*
 * Supplies help and product web pages to the user by handing a URL or a local help file path to
 * Process.Start. Launch checks connectivity by downloading the online help page. If that request
 * succeeds, or no help file sits beside the executing assembly, it opens the online page.
 * Otherwise it opens the local file. LaunchTrialSuccessPage maps a product id to a landing page.
 * Errors are kept from the caller: Launch shows them in a message box, and LaunchTrialSuccessPage
 * sends them to Log.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;

namespace ActivationResources
{
    public class Help
    {
        public const string CommunicationPreferencesUrl = "https://contents.example/CommunicationPreferences.htm";
        public const string SoftwareMailingListSignupUrl = "https://contents.example/SoftwareMailingListSignup.htm";
        public const string SoftwarePrivacyPolicyUrl = "https://contents.example/SoftwarePrivacyPolicy.htm";

        public const string LicenseFirewallSupportUrl = "https://support.example/s/article/Licensing-Firewall-Whitelist-SelteviaLM";
        public const string GetNodeIDUrl = "https://contents.example/GetNodeID.htm";

        private const string HelpUrl = "https://support.example/s/article/SelteviaLM-Licensing-Support?language=en_US";
        private const string ChmFilename = "LicenseServer.chm";

        /// <summary>
        /// The online page wins whenever it can be reached, so the local help file is opened only
        /// when the connectivity check fails and the file exists.
        /// </summary>
        public static void Launch()
        {
            try
            {
                string chmPath = HelpChmPath;
                // The connectivity check runs first and makes a full network request on every
                // call, so Launch can block until that request finishes or fails.
                if (CheckForInternetConnection() || !File.Exists(chmPath))
                {
                    System.Diagnostics.Process.Start(HelpUrl);
                }
                else
                {
                    System.Diagnostics.Process.Start(chmPath);
                }
            }
            catch (Exception e)
            {
                // Any failure, including one from Process.Start itself, becomes a message box
                // instead of an exception for the caller.
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Matches the id against ProductNames constants with ordinal, case-sensitive comparison,
        /// so an id differing only in case opens nothing. Failures are written to the log and never
        /// shown to the user.
        /// </summary>
        public static void LaunchTrialSuccessPage(string productID)
        {
            try
            {
                string url = string.Empty;
                //switch the url based on the product

                switch (productID)
                {
                    case ProductNames.GEO_DESIGN_X:
                        url = "https://contents.example/LicenseActivationTool/TrialLandingSyrevexDesignX.htm";
                        break;

                    case ProductNames.GEO_CONTROL_X:
                        url = "https://contents.example/LicenseActivationTool/TrialLandingSyrevexControlX.htm";
                        break;

                    case ProductNames.GEO_SOLIDWORKS:
                        url = "https://contents.example/LicenseActivationTool/TrialLandingSyrevexForSW.htm";
                        break;

                    case ProductNames.GEO_WRAP:
                        url = "https://contents.example/LicenseActivationTool/TrialLandingSyrevexWrap.htm";
                        break;

                    // Both freeform ids fall through to the same landing page.
                    case ProductNames.GEO_FREEFORM:
                    case ProductNames.GEO_FREEFORM_PLUS:
                        url = "https://contents.example/LicenseActivationTool/TrialLandingSyrevexFreeform.htm";
                        break;

                    case ProductNames.TDSPRINT:
                        url = "https://contents.example/LicenseActivationTool/TrialLanding3dxpert.htm";
                        break;

                    case ProductNames.D2P:
                        url = "https://contents.example/LicenseActivationTool/TrialLandingD2P.htm";
                        break;

                    // Any id without a case, including null, leaves the URL empty, so nothing is
                    // opened and nothing is logged.
                    default:
                        url = string.Empty;
                        break;
                }

                // Launch url for the successfully activated trial product
                if (!string.IsNullOrWhiteSpace(url))
                {
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("Error launching trial success page: " + ex.Message);
            }
        }

        /// <summary>
        /// Unescapes the assembly code base URI so that encoded characters such as %20 in a folder
        /// name turn back into spaces before the path is built. On any failure it returns the bare
        /// file name, which File.Exists then resolves against the current working directory.
        /// </summary>
        private static string HelpChmPath
        {
            get
            {
                try
                {
                    UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                    return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path)) + Path.DirectorySeparatorChar + ChmFilename;
                }
                catch (Exception) { }
                return ChmFilename;
            }
        }

        /// <summary>
        /// Treats any exception from opening the help URL, such as a DNS, proxy or HTTP error, as
        /// being offline. The response stream is opened and disposed without being read.
        /// </summary>
        private static bool CheckForInternetConnection()
        {
            try
            {
                using (WebClient webClient = new WebClient())
                using (webClient.OpenRead(HelpUrl))
                    return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
