/*
 * Opens help for the user, preferring the online article and falling back to a local CHM file.
 * Launch first probes the online article; when it can be reached, or when the CHM beside the
 * assembly is missing, the article is opened, and otherwise the CHM is opened. Any failure while
 * launching is shown in a message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;

namespace ActivationResources
{
    // Class to encapsulate launching Help functionality

    public class Help
    {
        const string HelpUrl = "https://support.vendor.example/knowledgebase/article/KA-03470/en-us";
        const string ChmFilename = "LicenseServer.chm";

        // launch the help system

        public static void Launch ()
        {
            try
            {
                // The path is computed before the network probe, because both branches of the
                // choice below depend on it.
                string chmPath = HelpChmPath;

                // first try to help vi the URL isto get the most current help
                if (CheckForInternetConnection() || !File.Exists(chmPath))
                    Process.Start(HelpUrl);
                else
                    Process.Start(chmPath);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private static string HelpChmPath
        {
            get
            {
                try
                {
                    // CodeBase is a file URI, so its path is unescaped; for example, %20 becomes a
                    // space before the directory is taken.
                    UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                    string directory = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));

                    char separator = Path.DirectorySeparatorChar;
                    return directory + separator + ChmFilename;
                }
                catch (System.Exception) { }

                // If the path cannot be built, the bare file name is returned, which resolves
                // against the current working directory.
                return ChmFilename;
            }
        }

        // Returns true if can get to internet or false if not.
        private static bool CheckForInternetConnection()
        {
            try
            {
                // Reading the help page itself serves as the probe, so this call blocks until the
                // page answers or the request fails, and any exception counts as offline.
                using (var client = new System.Net.WebClient())
                using (client.OpenRead(HelpUrl))
                    return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
