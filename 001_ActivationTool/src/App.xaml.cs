/*
 * Sets up the tool from its command line and runs exactly one licensing action. App_Startup first
 * reads a default language from the LicServer registry subkey, checking the 64-bit view and then
 * the 32-bit view. It then parses every argument into mode flags and string values, points the Log
 * at the requested path, and applies the language to the current thread through
 * SetThreadCultureFromLanguage. A single if/else chain, tested in a fixed priority order, picks
 * the action. Interactive actions open a window that becomes MainWindow. Silent, validation,
 * network, registration, install and download actions call InstallTools or CmlInstaller and end
 * the process with that result as the exit code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using ActivationResources;
using System.Reflection;

namespace ActivationTool
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    { 
        /// <summary>
        /// Runs once with the startup arguments and leaves the application either showing one
        /// window or shut down. The mode flags are only read after the whole argument loop has run,
        /// so switch order on the command line never changes which branch runs; only the flag
        /// combination does.
        /// </summary>
        private void App_Startup(object sender, StartupEventArgs e)
        {
            // Covers the registry read, parsing and every action, so any exception thrown here
            // ends in the catch below: it is logged, shown and the application is shut down.
            try
            {
                string filename = System.Environment.CurrentDirectory;
                string thisRunningPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string ourRunningPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Mode flags start false and are only ever set to true. Several switches set more
                // than one flag, for example -silentActivate sets silent, activate and its own
                // flag, so the dispatch chain below sees combinations rather than single switches.
                bool activate_mode = false;
                bool update_mode = false;
                bool deactivate_mode = false;
                bool licserveractivation_mode = false;
                bool trial_mode = false;
                bool silentDeactivate_mode = false;
                bool silentActivate_mode = false;
                bool silent_mode = false;
                bool validate_mode = false;
                bool borrow_network_mode = false;
                bool return_network_mode = false;
                bool networkSilentDeactivate_mode = false;
                bool networkSilentActivate_mode = false;
                bool register_mode = false;
                bool install_local_mode = false;
                bool install_network_mode = false;
                bool install_mode = false;
                bool download_mode = false;
                bool suppress_trial_mode = false;
                bool local_mode = false;

                // Value parameters default to an empty string and are passed on as empty when
                // their switch is absent; the callees receive "" rather than null.
                string product_name = "";
                string version_number = "";
                string product_version = "";
                string activation_code = "";
                string cml_path = "";
                string licfile = "";
                string locale = "";
                string machineKey = "";
                string donglenum = "";
                string nodeID = "";
                string message = "";
                string expiresAt = "";
                string pcname = "";
                string acList = "";
                // Set only by -al= / -at=, and true only when the value is the word "true" in any
                // letter case.
                bool parmactivelicense = false;
                bool parmactivetrial = false;
                string url = "";
                string downloadDir = "";
                string filename_param = "";
                string releaseDate = "";

                // Stays empty unless -logpath= / -lp= is given; an empty or whitespace value
                // leaves Log.LogPath unchanged.
                string logPath = "";

                // Opens HKLM in both registry views, 64-bit first, so the loop below prefers the
                // 64-bit value and only falls back to the 32-bit one.
                List<RegistryKey> regBaseKeys = new List<RegistryKey>();
                regBaseKeys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                regBaseKeys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));
                foreach (var baseKey in regBaseKeys)
                {
                    // preference to the 64 bit value; the 32 bit value is only used if no value
                    // was read from the 64 bit view.
                    if (baseKey != null)
                    {
                        string lServerSubKey = @"SOFTWARE\CLM\LicServer";
                        // Opened read-only (writable false); a missing subkey yields null and that
                        // view is skipped.
                        RegistryKey rkLServer = baseKey.OpenSubKey(lServerSubKey, false);
                        if (rkLServer != null)
                        {
                            string strLangValueName = "Lang";
                            object strLangValue = rkLServer.GetValue(strLangValueName);
                            // The value is cast directly to string, so a non-string registry value
                            // throws InvalidCastException, which reaches the outer catch. A
                            // missing value gives an empty locale.
                            locale = (null != strLangValue) ? (string)strLangValue : string.Empty;

                            if (!string.IsNullOrEmpty(locale))
                            {
                                // Stops at the first non-empty language. If both views are empty
                                // or absent, locale stays "". A -locale= argument parsed later
                                // always overrides the registry value.
                                break;
                            }
                        }
                    }
                }

                //Parse args (all parms as "-name" or "-name=value")
                for (int i = 0; i < e.Args.Length; i++)
                {
                    // Flag switches must match the whole argument, ignoring case, so "-a" does not
                    // collide with the valued form "-ac=..."; an argument such as "-activate=1"
                    // matches no flag branch and is ignored.
                    if (e.Args[i].Equals("-activate", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-a", StringComparison.InvariantCultureIgnoreCase))
                    {
                        activate_mode = true;
                    }
                    else if (e.Args[i].Equals("-deactivate", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-d", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // -d on its own only opens the interactive Deactivate window, or with -s
                        // the silent path; the network variant also needs -f.
                        deactivate_mode = true;
                    }
                    else if (e.Args[i].Equals("-update", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-u", StringComparison.InvariantCultureIgnoreCase))
                    {
                        update_mode = true;
                    }
                    else if (e.Args[i].Equals("-licserveractivation", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-f", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // -f marks the server/network flavour. It changes how -a, -d and -i are
                        // dispatched, and on its own it opens ServerActivate.
                        licserveractivation_mode = true;
                    }
                    else if (e.Args[i].Equals("-trial", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-t", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Checked after the activate, update and deactivate branches, so "-t -a"
                        // opens ActivateSplash, not a trial request.
                        trial_mode = true;
                    }
                    else if (e.Args[i].Equals("-silentDeactivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Sets silent and deactivate as well, so either this flag or the plain "-d
                        // -s" pair reaches the SilentDeactivate branch.
                        silentDeactivate_mode = true;
                        silent_mode = true;
                        deactivate_mode = true;
                    }
                    else if (e.Args[i].Equals("-silentActivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Equivalent to "-a -s": both reach the SilentActivate branch because of
                        // the flags set here.
                        silentActivate_mode = true;
                        silent_mode = true;
                        activate_mode = true;
                    }
                    else if (e.Args[i].Equals("-validate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Validation exits with the InstallTools result code and never opens a
                        // window, as long as no higher-priority branch matches first.
                        validate_mode = true;
                    }
                    else if (e.Args[i].Equals("-borrowNetwork", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-b", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Borrowing runs headless; its inputs come from -ac=, -v=, -fv=, -mk= and
                        // -exp=.
                        borrow_network_mode = true;
                    }
                    else if (e.Args[i].Equals("-returnNetwork", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-r", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Returning uses -ac=, -n= and -lf=; the node ID has already had any
                        // "Mac-" prefix removed.
                        return_network_mode = true;
                    }
                    else if (e.Args[i].Equals("-networkSilentDeactivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Also sets licserveractivation, so the local SilentDeactivate branch,
                        // which requires it to be false, is skipped. The network deactivate branch
                        // is then reached.
                        networkSilentDeactivate_mode = true;
                        silent_mode = true;
                        deactivate_mode = true;
                        licserveractivation_mode = true;
                    }
                    else if (e.Args[i].Equals("-networkSilentActivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Same pattern as the network deactivate switch; these flags lead to
                        // SilentActivate being called with its network argument set to true.
                        networkSilentActivate_mode = true;
                        silent_mode = true;
                        activate_mode = true;
                        licserveractivation_mode = true;
                    }
                    else if (e.Args[i].Equals("-register", StringComparison.InvariantCultureIgnoreCase) ||
                             e.Args[i].Equals("-rfp", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // -rfp is an alias of -register; both only set the registration flag.
                        register_mode = true;
                    }
                    else if (e.Args[i].Equals("-installLocal", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Sets the generic install flag as well; with licserveractivation false
                        // this selects the local CML install.
                        install_local_mode = true;
                        install_mode = true;
                    }
                    else if (e.Args[i].Equals("-installNetwork", StringComparison.InvariantCultureIgnoreCase))
                    {
                        install_network_mode = true;
                        install_mode       = true;
                        // Setting licserveractivation here is what sends "-installNetwork" to the
                        // network install branch instead of the local one.
                        licserveractivation_mode = true;
                    }
                    else if (e.Args[i].Equals("-download", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-dl", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The download branch also needs -url= and -dd=, or it exits with 1011.
                        download_mode = true;
                    }
                    else if (e.Args[i].Equals("-suppresstrial", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].Equals("-x", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only forwarded to ActivateSplash; no other action reads it.
                        suppress_trial_mode = true;
                    }
                    else if (e.Args[i].Equals("-s", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // A bare -s turns -a or -d into their silent branches and blocks the
                        // interactive activate, server, update and deactivate windows.
                        silent_mode = true;
                    }
                    else if (e.Args[i].Equals("-i", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // A bare -i installs locally, or over the network when -f is also present.
                        install_mode = true;
                    }
                    else if (e.Args[i].Equals("-lo", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only forwarded to the Deactivate window as IsLocalOperation.
                        local_mode = true;
                    }
                    // From here on, we have parameters that are specific to the args. Only the last of these options are used.
                    else if (e.Args[i].StartsWith("-prodname=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-p=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The value is everything after the first '=', so "-p=A=B" gives "A=B" and
                        // "-p=" gives "". A repeated switch overwrites the earlier value, so the
                        // last one wins.
                        product_name = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-vernum=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-v=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        version_number = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-productfullversion=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-fv=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        product_version = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-activationcode=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-ac=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        activation_code = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-licfilename=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-lf=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        licfile = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-locale=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-l=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Replaces any language read from the registry; the culture is applied
                        // after parsing finishes.
                        locale = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-machinekey=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-mk=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        machineKey = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-donglesn=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-ds=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        donglenum = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-nodeID=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-n=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Both -nodeID= and -n= feed this value, which goes to deactivation,
                        // validation and network return.
                        nodeID = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                        // The prefix check is case-sensitive: "-n=Mac-0A1B" becomes "0A1B", but
                        // "-n=mac-0A1B" is kept whole.
                        if (nodeID.StartsWith("Mac-"))
                            nodeID = nodeID.Substring(4);
                    }
                    else if (e.Args[i].StartsWith("-activelicense=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-al=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Any value other than "true", such as "yes" or "1", yields false. A later
                        // -al= overrides an earlier one.
                        parmactivelicense = string.Equals("true", e.Args[i].Substring(e.Args[i].IndexOf('=') + 1), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else if (e.Args[i].StartsWith("-activetrial=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-at=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Same rule as -al=; when true, a non-silent deactivation deletes the
                        // licence file instead of opening the Deactivate window.
                        parmactivetrial = string.Equals("true", e.Args[i].Substring(e.Args[i].IndexOf('=') + 1), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else if (e.Args[i].StartsWith("-logpath=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-lp=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        logPath = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-expiresAt=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-exp=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Passed unparsed to BorrowNetworkLicense; no format check happens here.
                        expiresAt = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-pcname=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-pc=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        pcname = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-acList=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-acl=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Parsed but never read by any branch of the dispatch chain below.
                        acList = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-message=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-m=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only the registration window receives this text.
                        message = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-cmlPath=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-c=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The CML install branches exit with 1011 when this is empty or
                        // whitespace.
                        cml_path = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-url=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        url = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-downloaddir=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-dd=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        downloadDir = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-filename=", StringComparison.InvariantCultureIgnoreCase) ||
                         e.Args[i].StartsWith("-fn=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // May stay empty; DownloadFile receives it unchanged.
                        filename_param = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-releasedate=", StringComparison.InvariantCultureIgnoreCase) ||
                        e.Args[i].StartsWith("-rd=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Forwarded to ActivateSplash, Update and SilentActivate.
                        releaseDate = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                }

                if (!string.IsNullOrWhiteSpace(logPath))
                {
                    // Applied before ProductID is set and before the first Log.WriteLine below.
                    Log.LogPath = logPath;
                }
                // Set even when empty, so a run without -p= gets an empty product ID.
                Log.ProductID = product_name;

                if (Log.UseVerboseDebug)
                {
                    // Rebuilds the command line with single spaces. Quoting from the original
                    // command line is lost, so an argument that contained spaces looks like
                    // several in the log.
                    string args = "";
                    for (int idx = 0; idx != e.Args.Length; ++idx)
                    {
                        if (idx > 0) args += " ";
                        args += e.Args[idx];
                    }
                    Log.WriteLine("launch arguments: " + args);
                }

                // An empty or whitespace locale leaves the thread culture untouched. An unknown
                // name makes CultureInfo throw, and the outer catch then ends the run.
                if (!string.IsNullOrWhiteSpace(locale))
                {
                    SetThreadCultureFromLanguage(locale);
                }
 
                // Start of the dispatch chain: the first matching branch wins, so order matters.
                // Interactive activation needs -a without -f or any silent flag; "-a -f" falls to
                // ServerActivate instead.
                if (activate_mode && !licserveractivation_mode && !silent_mode)
                {
                    ActivateSplash activateSplash = new ActivateSplash(product_name, product_version, releaseDate, machineKey, donglenum, parmactivelicense, parmactivetrial, suppress_trial_mode, activation_code, logPath);
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching ActivateSplash (" + product_name + ", " + product_version + ")");
                    }
                    this.MainWindow = activateSplash;
                    activateSplash.Show();
                }
                else if (licserveractivation_mode && !update_mode && !deactivate_mode && !silent_mode && !install_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching ServerActivate ()");
                    }
                    ServerActivate serverActivate = new ServerActivate(machineKey, donglenum, logPath);
                    // An empty activation code keeps whatever default ServerActivate has.
                    if (!string.IsNullOrWhiteSpace(activation_code))
                    {
                        serverActivate.ActivationCode = activation_code;
                    }
                    this.MainWindow = serverActivate;
                    serverActivate.Show();
                }
                else if (update_mode && !silent_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching Update (" + product_name + ", " + version_number + ")");
                    }
                    Update update = new Update(product_name, product_version, releaseDate, licserveractivation_mode, machineKey, donglenum, activation_code, logPath);
                    this.MainWindow = update;
                    update.Show();
                }
                else if (deactivate_mode && !silent_mode)
                {
                    // A trial is removed by deleting the file named by -lf= rather than through
                    // the Deactivate window.
                    if (parmactivetrial)
                    {
                        if (Log.UseVerboseDebug)
                        {
                            Log.WriteLine("Deactivating Trial");
                        }
                        try
                        {
                            // An empty licfile makes File.Delete throw ArgumentException, which is
                            // shown by the catch below. A path to a file that does not exist does
                            // not throw, so the success message still appears.
                            System.IO.File.Delete(licfile);
                            MessageBox.Show(ActivationResources.Properties.Resources.DEACTIVATION_SUCCESS);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLine("Exception Deactivating Trial - " + ex.Message);
                            MessageBox.Show(ex.Message);
                        }
                        // Shuts down after either outcome because no window was opened.
                        Current.Shutdown();
                    }
                    else
                    {
                        if (Log.UseVerboseDebug)
                        {
                            Log.WriteLine("Launching Deactivate (" + product_name + ", " + version_number + ")");
                        }
                        // Receives both the short version (-v=) and the full version (-fv=);
                        // licence file name and local flag are set as properties after
                        // construction.
                        Deactivate deactivate = new Deactivate(product_name, version_number, product_version, licserveractivation_mode, nodeID, activation_code, logPath);
                        deactivate.LicFileName = licfile;
                        deactivate.IsLocalOperation = local_mode;
                        this.MainWindow = deactivate;
                        deactivate.Show();
                    }
                }
                else if (trial_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching TrialRequest (" + product_name + ", " + version_number + ")");
                    }
                    // Chooses between the two trial dialogs, which take the same arguments, based
                    // on InstallTools.IsESOnline().
                    if (InstallTools.IsESOnline())
                    {
                        TrialRequestVerified trialRequest = new TrialRequestVerified(product_name, product_version, machineKey, logPath);
                        this.MainWindow = trialRequest;
                        trialRequest.Show();
                    }
                    else
                    {
                        TrialRequest trialRequest = new TrialRequest(product_name, product_version, machineKey, logPath);
                        this.MainWindow = trialRequest;
                        trialRequest.Show();
                    }
                }
                else if (silentDeactivate_mode || deactivate_mode && silent_mode && !licserveractivation_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching SilentDeactivate (" + product_name + ")");
                    }
                    // The integer result is handed to Shutdown and becomes the process exit code.
                    int retCode = InstallTools.SilentDeactivate(product_name, activation_code, nodeID, logPath);
                    Current.Shutdown(retCode);
                }
                else if (silentActivate_mode || activate_mode && silent_mode && !licserveractivation_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching SilentActivate (" + product_name + ")");
                    }
                    // The false argument marks a local activation; the network branch calls the
                    // same method with true.
                    int retCode = InstallTools.SilentActivate(product_name, version_number, activation_code, machineKey, donglenum, false, product_version, releaseDate, logPath);
                    Current.Shutdown(retCode);
                }
                else if (validate_mode)
                {
                    // Validation is only reached when no activate, deactivate, update or trial
                    // branch matched first.
                    int retCode = InstallTools.ValidateLicense(product_name, version_number, activation_code, nodeID, pcname, parmactivetrial, locale, product_version, logPath);
                    Current.Shutdown(retCode);
                }
                else if (borrow_network_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching BorrowNetworkLicense");
                    }
                    // Exit code comes straight from InstallTools; no argument is checked for
                    // emptiness before the call.
                    int retCode = InstallTools.BorrowNetworkLicense(activation_code, version_number, product_version, machineKey, expiresAt, logPath);
                    Current.Shutdown(retCode);
                }
                else if (return_network_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching ReturnNetworkLicense");
                    }
                    // The licence file path from -lf= is passed through as given.
                    int retCode = InstallTools.ReturnNetworkLicense(activation_code, nodeID, licfile, logPath);
                    Current.Shutdown(retCode);
                }
                else if (networkSilentDeactivate_mode || deactivate_mode && silent_mode && licserveractivation_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching NetworkSilentDeactivate");
                    }
                    int retCode = InstallTools.NetworkSilentDeactivate(logPath);
                    Current.Shutdown(retCode);
                }
                else if (networkSilentActivate_mode || activate_mode && silent_mode && licserveractivation_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching NetworkSilentActivate (" + product_name + ", " + version_number + ")");
                    }

                    // Same call as silent activation except the true argument, which marks the
                    // network form.
                    int retCode = InstallTools.SilentActivate(product_name, version_number, activation_code, machineKey, donglenum, true, product_version, releaseDate, logPath);
                    Current.Shutdown(retCode);
                }
                else if (register_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching RegisterProduct (" + product_name + ")");
                    }
                    // A registration request without a product name exits with 1011, the same code
                    // the install and download branches use for missing required values.
                    if (string.IsNullOrWhiteSpace(product_name))
                    {
                        Current.Shutdown(1011);
                        return;
                    }
                    // An existing registration token ends the run with exit code 0 and shows
                    // nothing.
                    if (InstallTools.HasRegistrationToken(product_name))
                    {
                        Current.Shutdown(0);
                        return;
                    }
                    string firstName, lastName, email, country, language, interest, company;
                    // A cached registration is submitted without any UI. If nothing is cached or
                    // the submission fails, the form below is shown so the user can enter details.
                    if (InstallTools.HasCachedRegistration(product_name, out firstName, out lastName, out email, out country, out interest, out language, out company))
                    {
                        if (InstallTools.SubmitRegistration(product_name, firstName, lastName, email, country, interest, language, company, logPath))
                        {
                            Current.Shutdown(0);
                            return;
                        }
                    }
                    RegisterProduct registertool = new RegisterProduct(product_name, message, logPath);
                    this.MainWindow = registertool;
                    registertool.Show();
                }
                else if (install_local_mode || install_mode && !licserveractivation_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching InstallCML (" + product_name + ")");
                    }
                    // Local install needs both the CML path and the product name.
                    if (string.IsNullOrWhiteSpace(cml_path) || string.IsNullOrWhiteSpace(product_name))
                    {
                        Current.Shutdown(1011);
                        return;
                    }
                    CmlInstallResult result = CmlInstaller.InstallLocal(cml_path, product_name);
                    // Any result other than Success maps to exit code 18.
                    Current.Shutdown(result == CmlInstallResult.Success ? 0 : 18);
                }
                else if (install_network_mode || install_mode && licserveractivation_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching InstallNetworkCML ()");
                    }
                    // Network install needs only the CML path, and no product name is passed.
                    if (string.IsNullOrWhiteSpace(cml_path))
                    {
                        Current.Shutdown(1011);
                        return;
                    }
                    CmlInstallResult result = CmlInstaller.InstallNetwork(cml_path);
                    Current.Shutdown(result == CmlInstallResult.Success ? 0 : 18);
                }
                else if (download_mode)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Launching Download ()");
                    }
                    if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(downloadDir))
                    {
                        Current.Shutdown(1011);
                        return;
                    }
                    // filename_param may be empty; the download still proceeds with url and
                    // downloadDir.
                    bool success = InstallTools.DownloadFile(url, downloadDir, filename_param);
                    // A failed download exits with 1003 rather than the 1011 used for missing
                    // arguments.
                    Current.Shutdown(success ? 0 : 1003);
                }
                else
                {
                    // No arguments at all shows the run-from-product message. Arguments that
                    // selected no mode, such as unknown switches or only valued ones like "-p=X",
                    // show "Unsupported arguments" instead.
                    if (e.Args.Length == 0)
                    {
                        MessageBox.Show(ActivationResources.Properties.Resources.RUN_FROM_PRODUCT_ERROR);
                    }
                    else
                    {
                        Log.WriteLine("Launched with invalid arguments");
                        MessageBox.Show("Unsupported arguments");
                    }
                    if (Current != null)
                    {
                        Current.Shutdown();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, while the dialog shows the full ToString
                // text including the stack trace.
                Log.WriteLine("Exception: " + ex.Message);
                MessageBox.Show(ex.ToString());
                if (Current != null)
                {
                    Current.Shutdown();
                }
            }
        }


        /// <summary>
        /// Maps a language name, short code or code-with-number alias to a culture and sets both
        /// the UI culture and the formatting culture of the calling thread. For example "CHS_2052"
        /// is lowercased to "chs_2052" and selects zh-Hans. A null argument throws on ToLower, and
        /// an unlisted name that CultureInfo does not know throws from the default case.
        /// </summary>
        public static void SetThreadCultureFromLanguage(string languageString)
        {
            // All case labels are lowercase, so lowercasing first makes the match
            // case-insensitive, for example "German" and "DE" both select "de".
            languageString = languageString.ToLower();
            switch (languageString)
            {
                case "english":
                case "en-us":
                case "eng":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    break;
                case "chinese":
                case "zh-hant":
                case "zho":
                case "cht":
                case "cht_1028":
                    // CultureInfo names are matched without regard to case, so "zh-hanT" resolves
                    // to the zh-Hant culture.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-hanT");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-hanT");
                    break;
                case "chinese-simplified":
                case "zh-hans":
                case "chs":
                case "chs_2052":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-hanS");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-hanS");
                    break;
                case "czech":
                case "cs":
                case "cze_1029":
                case "cze":
                case "cs-cz":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("cs");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("cs");
                    break;
                case "finnish":
                case "fi":
                case "fi-fi":
                case "fin_1035":
                case "fin":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("fi");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fi");
                    break;
                case "french":
                case "fr":
                case "fr-fr":
                case "fra_1036":
                case "fra":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fr");
                    break;
                case "german":
                case "de":
                case "deu":
                case "de-de":
                case "ger":
                case "ger_1031":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de");
                    break;
                case "italian":
                case "it":
                case "ita":
                case "ita_1040":
                case "it-it":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("it");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("it");
                    break;
                case "japanese":
                case "ja":
                case "jp":
                case "jpn":
                case "jpn_1041":
                case "ja-jp":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ja");
                    break;
                case "korean":
                case "ko":
                case "kor_1042":
                case "kor":
                case "kr":
                case "ko-kr":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ko");
                    break;
                case "dutch":
                case "nl":
                case "nld_1043":
                case "nld":
                case "nl-nl":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("nl");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("nl");
                    break;
                case "polish":
                case "pl":
                case "pol_1045":
                case "pol":
                case "pl-pl":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("pl");
                    break;
                // Generic Portuguese codes "por" and "pt" are also sent to pt-BR, not to a
                // Portugal culture.
                case "portuguese-brazilian":
                case "pt-br":
                case "ptb_1046":
                case "ptb":
                case "por":
                case "pt":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("pt-BR");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                    break;
                case "russian":
                case "ru":
                case "rus_1049":
                case "rus":
                case "ru-ru":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ru");
                    break;
                case "spanish":
                case "es":
                case "spa":
                case "esp":
                case "es-es":
                case "spa_1034":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("es");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("es");
                    break;
                case "swedish":
                case "sv":
                case "swe_1053":
                case "swe":
                case "sv-se":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("sv");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("sv");
                    break;
                case "turkish":
                case "tr":
                case "tur_1055":
                case "tur":
                case "tr-tr":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("tr");
                    break;
                default:
                    // Unlisted values go to CultureInfo unchanged after lowercasing, so a standard
                    // name like "da-DK" still works. When called from App_Startup, an unknown name
                    // throws and the outer catch ends the run.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageString);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(languageString);
                    break;
            }
        }
    }
}
