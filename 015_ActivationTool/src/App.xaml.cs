/*
 * Reads the launch arguments and decides which licensing window to open or which silent licensing
 * call to run, then ends the process with that call's integer result as the exit code. App_Startup
 * reads a language value from the registry and then scans the arguments, where a -locale= value
 * overrides the registry one. It sets the thread culture before any window is created and then
 * picks exactly one branch from an ordered if/else chain of mode flags. Interactive branches set
 * MainWindow and show a window. For the activation windows, a shared BackgroundWorker may fetch a
 * dongle code and deliver it to the window's completion handler. Any exception thrown during
 * startup is shown in a message box and shuts the application down.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using Microsoft.Win32;
using ActivationResources;
using System.Linq;
using System.Threading;
using System.Globalization;

namespace ActivationTool
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Single worker shared by the whole process. DoWork is attached in the constructor, while
        /// RunWorkerCompleted is attached later by whichever activation branch needs a code, so the
        /// result goes to the window created in that branch.
        /// </summary>
        private static BackgroundWorker nglWorker = new BackgroundWorker();

        public App() : base()
        {
            // DoWork is wired here once, so the startup branches only need to subscribe their
            // completion handler before calling RunWorkerAsync.
            nglWorker.DoWork += this.NglWorker_DoWork;
        }

        /// <summary>
        /// Worker to get the cached NGL Code from Dongle. Uses cached nodeId if available.
        /// </summary>
        private void NglWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument is either the product name or "SERVER|<product>" as built in App_Startup.
            // The first attempt passes true, which the summary describes as using a cached node
            // id.
            string activationCode = DongleTool.GetNGLCode(true, e.Argument as string);
            // Null, empty or whitespace counts as no code, so only then is the second call made.
            if (!string.IsNullOrWhiteSpace(activationCode))
            {
                e.Result = activationCode;
                return;
            }
            // Fallback call with the flag set to false. Whatever it returns, including an empty
            // string, becomes the result handed to the window's RunWorkerCompleted handler.
            e.Result = DongleTool.GetNGLCode(false, e.Argument as string);
        }

        /// <summary>
        /// Program entry point.
        /// </summary>
        private void App_Startup(Object sender, StartupEventArgs e)
        {
            try
            {
                // Diagnostic echo of the raw arguments, shown only when UseVerboseDebug finds the
                // registry switch. It runs before parsing, so it shows exactly what was received.
                if (UseVerboseDebug())
                {
                    string commandline = "";
                    // Joins the arguments with single spaces and no leading space; for example,
                    // ["-activate", "-prodname=Foo"] becomes "-activate -prodname=Foo". Quoting is
                    // not restored.
                    for (int j = 0; j != e.Args.Length; j++)
                    {
                        if (j > 0)
                        {
                            commandline = commandline + " ";
                        }
                        commandline = commandline + e.Args[j];
                    }
                    MessageBox.Show("launch arguments: " + commandline);
                }
                var executableFolder = Environment.CurrentDirectory;
                var folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                var executingFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);


                // activate, update, deactivate, trial, or validate
                bool isActivation = false;
                bool isUpdate = false;
                bool isDeactivation = false;
                bool isLicServerActivate = false;
                bool isTrial = false;
                bool isNodeLock = false;
                bool isSilentDeactivate = false;
                bool isValidate = false;
                bool isBorrowNetworkSeat = false;
                bool isReturnNetworkSeat = false;
                bool isNetworkSilentDeactivate = false;
                bool isRegister = false;

                // common
                string productName = "";
                string productVersion = "";
                string activationCode = "";
                string licFileName = "";
                string language = "";
                string machineKey = "";
                string dongleSn = "";
                string nodeId = "";
                string expiresAt = "";
                string pcName = "";
                string message = "";
                bool activeLic = false;
                bool activeTrial = false;
                string logPath = "";

                // get the language from the registry
                List<RegistryKey> keys = new List<RegistryKey>();
                // The 64-bit registry view is searched first and the 32-bit view second. The loop
                // stops at the first view whose Lang value is non-empty, so a view with the subkey
                // but an empty value lets the next view try.
                keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));
                foreach (RegistryKey key in keys)
                {
                    if (key != null)
                    {
                        string subkeyPath = @"SOFTWARE\elneTro\LicServer";
                        RegistryKey subkey = key.OpenSubKey(subkeyPath);
                        if (subkey != null)
                        {
                            string valueName = "Lang";
                            object obj = subkey.GetValue(valueName);
                            // A missing value becomes an empty string, so an empty language simply
                            // means no culture change later unless -locale= supplies one.
                            language = obj != null ? (string)obj : string.Empty;
                            if (!string.IsNullOrEmpty(language))
                            {
                                break;
                            }
                        }
                    }
                }

                // Each argument is tested against the flags in this order and only the first match
                // counts. The mode flags from -checkNodeLock onward use StartsWith, so
                // "-validateXYZ" also sets isValidate. Repeated value arguments overwrite earlier
                // ones, so the last one wins.
                for (int j = 0; j < e.Args.Length; ++j)
                {
                    if (e.Args[j].Equals("-activate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isActivation = true;
                    }
                    else if (e.Args[j].Equals("-deactivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isDeactivation = true;
                    }
                    else if (e.Args[j].Equals("-update", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isUpdate = true;
                    }
                    else if (e.Args[j].Equals("-licserveractivation", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isLicServerActivate = true;
                    }
                    else if (e.Args[j].Equals("-trial", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isTrial = true;
                    }
                    else if (e.Args[j].StartsWith("-checkNodeLock", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isNodeLock = true;
                    }
                    else if (e.Args[j].StartsWith("-silentDeactivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isSilentDeactivate = true;
                    }
                    else if (e.Args[j].StartsWith("-validate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isValidate = true;
                    }
                    else if (e.Args[j].StartsWith("-borrowNetwork", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isBorrowNetworkSeat = true;
                    }
                    else if (e.Args[j].StartsWith("-returnNetwork", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isReturnNetworkSeat = true;
                    }
                    else if (e.Args[j].StartsWith("-networkSilentDeactivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isNetworkSilentDeactivate = true;
                    }
                    else if (e.Args[j].StartsWith("-register", StringComparison.InvariantCultureIgnoreCase))
                    {
                        isRegister = true;
                    }
                    else if (e.Args[j].StartsWith("-prodname=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Everything after the first '=' is kept, so "-prodname=A=B" yields "A=B".
                        // The same extraction is used for every value argument below.
                        productName = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-vernum=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        productVersion = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-activationcode=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        activationCode = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-licfilename=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        licFileName = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-locale=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Parsed after the registry lookup, so a -locale= argument takes
                        // precedence over the registry Lang value.
                        language = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-machinekey=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        machineKey = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-donglesn=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        dongleSn = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-nodeID=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        nodeId = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                        // The prefix check is case-sensitive; for example, "-nodeID=Mac-0A1B"
                        // becomes "0A1B", while "mac-0A1B" is kept as given.
                        if (nodeId.StartsWith("Mac-"))
                        {
                            nodeId = nodeId.Substring(4);
                        }
                    }
                    else if (e.Args[j].StartsWith("-activelicense=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only the text "true", in any case, sets the flag; "1", "yes" or an empty
                        // value leave it false.
                        activeLic = string.Equals("true", e.Args[j].Substring(e.Args[j].IndexOf('=') + 1), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else if (e.Args[j].StartsWith("-activetrial=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        activeTrial = string.Equals("true", e.Args[j].Substring(e.Args[j].IndexOf('=') + 1), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else if (e.Args[j].StartsWith("-logpath=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        logPath = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-expiresAt=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        expiresAt = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-pcname=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        pcName = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                    else if (e.Args[j].StartsWith("-acList=", StringComparison.InvariantCultureIgnoreCase))
                    {
                    }
                    else if (e.Args[j].StartsWith("-message=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        message = e.Args[j].Substring(e.Args[j].IndexOf('=') + 1);
                    }
                }

                // The culture is changed only when some language text exists. Otherwise the thread
                // keeps its default culture for the resource strings used below.
                if (!string.IsNullOrWhiteSpace(language))
                {
                    SetThreadCultureFromLanguage(language);
                }

                // Mode precedence follows this chain. Activation wins unless the server flag is
                // also present, the server flag wins unless -update or -deactivate accompany it,
                // and then update, deactivate, trial, node lock, silent deactivate, validate,
                // borrow, return, network silent deactivate and register are tried in order.
                if (isActivation && !isLicServerActivate)
                {
                    // ActivateVerified is used only when the product passes IsPostNGLProduct and
                    // the entitlement server reports itself reachable. Otherwise the classic
                    // Activate window is used.
                    if (ProductNames.IsPostNGLProduct(productName) && InstallTools.IsESOnline())
                    {
                        ActivateVerified win = new ActivateVerified(productName, productVersion, machineKey, dongleSn,
                            activeLic, activeTrial, logPath);
                        MainWindow = win;
                        win.Show();
                    }
                    else
                    {                      
                        Activate win = new Activate(productName, productVersion, machineKey, dongleSn, activeLic, activeTrial, logPath);
                        // The activation code comes from one of three sources, tried in order: the
                        // -activationcode= argument, then the cached code, and then the dongle
                        // lookup in the background worker.
                        if (string.IsNullOrWhiteSpace(activationCode))
                        {
                            // The shown GetCachedCode resets the code to an empty string when it
                            // fails or throws, so the whitespace test below is enough to detect
                            // that no code was found.
                            InstallTools.GetCachedCode(productName, out activationCode);
                        }
                        if (string.IsNullOrWhiteSpace(activationCode))
                        {
                            // The handler is subscribed before RunWorkerAsync so the completion
                            // cannot be missed. The window is shown at once and receives the code
                            // later through that handler.
                            nglWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(win.NglWorker_RunWorkerCompleted);
                            nglWorker.RunWorkerAsync(productName);
                        }
                        else
                        {
                            win.ActivationCode = activationCode;
                        }
                        MainWindow = win;
                        win.Show();
                    }
                }
                else if (isLicServerActivate && !(isUpdate || isDeactivation))
                {
                    ServerActivate win = new ServerActivate(machineKey, dongleSn, logPath);
                    if (string.IsNullOrWhiteSpace(activationCode))
                    {
                        // The worker argument carries the capability type, for example "SERVER"
                        // alone or "SERVER|Foo" when -prodname=Foo was given.
                        string capabilityType = "SERVER";
                        if (!string.IsNullOrWhiteSpace(productName))
                        {
                            capabilityType = capabilityType + "|" + productName;
                        }
                        nglWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(win.NglWorker_RunWorkerCompleted);
                        nglWorker.RunWorkerAsync(capabilityType);
                    }
                    else
                    {
                        win.ActivationCode = activationCode;
                    }
                    MainWindow = win;
                    win.Show();
                }
                else if (isUpdate)
                {
                    // Update receives isLicServerActivate, so the same window serves both product
                    // and server updates.
                    var win = new Update(productName, productVersion, isLicServerActivate, machineKey, dongleSn, activationCode, logPath);
                    MainWindow = win;
                    win.Show();
                }
                else if (isDeactivation)
                {
                    // A trial deactivation needs no window. It deletes the file named by
                    // -licfilename= and shows either the success text or the deletion error, for
                    // example an ArgumentException when no file name was given.
                    if (activeTrial)
                    {
                        // just delete the trial license
                        try
                        {
                            File.Delete(licFileName);
                            MessageBox.Show(ActivationResources.Properties.Resources.DEACTIVATION_SUCCESS);
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(exception.Message);
                        }
                        // Shutdown runs whether or not the deletion succeeded, so the exit code is
                        // the default in both cases.
                        Current.Shutdown();
                    }
                    else
                    {
                        // LicFileName is set as a property after construction because the
                        // constructor does not take it.
                        var win = new Deactivate(productName, productVersion, isLicServerActivate, nodeId, activationCode, logPath);
                        win.LicFileName = licFileName;
                        MainWindow = win;
                        win.Show();
                    }
                }
                else if (isTrial)
                {
                    TrialRequest win = new TrialRequest(productName, productVersion, machineKey, logPath);
                    MainWindow = win;
                    win.Show();
                }
                else if (isNodeLock)
                {
                    // The node-lock check does no work here and always exits with -1.
                    Current.Shutdown(-1);
                }
                else if (isSilentDeactivate)
                {
                    // The shown SilentDeactivate returns 1017 when the product/version folder has
                    // no .cml files and -1 when anything throws. Otherwise it returns the
                    // library's bulk result, which becomes the process exit code.
                    int ret = InstallTools.SilentDeactivate(productName, productVersion, activationCode, nodeId, logPath);
                    Current.Shutdown(ret);
                }
                else if (isValidate)
                {
                    // productVersion is passed both as the version and as the full-version
                    // argument, and the parsed language is passed as the locale.
                    int ret = InstallTools.ValidateLicense(productName, productVersion, activationCode, nodeId, pcName, activeTrial, language, productVersion, logPath);
                    Current.Shutdown(ret);
                }
                else if (isBorrowNetworkSeat)
                {
                    // expiresAt is forwarded as raw text; no parsing or range check happens here.
                    int ret = InstallTools.BorrowNetworkLicense(activationCode, productVersion, machineKey, expiresAt, logPath);
                    Current.Shutdown(ret);
                }
                else if (isReturnNetworkSeat)
                {
                    int ret = InstallTools.ReturnNetworkLicense(activationCode, nodeId, licFileName, logPath);
                    Current.Shutdown(ret);
                }
                else if (isNetworkSilentDeactivate)
                {
                    // Takes only the log path; the shown NetworkSilentDeactivate collects the node
                    // id and codes from the .cml file names in the network license folder.
                    int ret = InstallTools.NetworkSilentDeactivate(logPath);
                    Current.Shutdown(ret);
                }
                else if (isRegister)
                {
                    // Registration cannot proceed without a product name, so the process exits
                    // with code 1011 without showing a window.
                    if (string.IsNullOrWhiteSpace(productName))
                    {
                        Current.Shutdown(1011);
                        return;
                    }
                    // An existing token file for the product counts as already registered, so the
                    // process exits with the no-error code.
                    if (InstallTools.HasRegistrationToken(productName))
                    {
                        // No need to show a dialog when we already have a token.
                        Current.Shutdown((int)ESError.ESErrorNone);
                        return;
                    }
                    // The cached registration is used only when the cache file has exactly eight
                    // lines; lines one to seven fill these values.
                    if (InstallTools.HasCachedRegistration(productName,
                        out string email, out string company, out string firstName, out string lastName,
                        out string country, out string state, out string phone))
                    {
                        // SubmitRegistration also returns true for offline errors, so an offline
                        // submit exits with the no-error code too. Only other failures fall
                        // through to the dialog.
                        if (InstallTools.SubmitRegistration(productName, email, company, firstName,
                            lastName, country, state, phone, logPath))
                        {
                            Current.Shutdown((int)ESError.ESErrorNone);
                            return;
                        }
                    }
                    // The registration dialog is shown when there is no token, no usable cache, or
                    // a failed submit; -message= text is passed to it.
                    RegisterProduct win = new RegisterProduct(productName, message, logPath);
                    MainWindow = win;
                    win.Show();
                }
                else
                {
                    // No arguments at all gets the localized run-from-product text. Arguments that
                    // set no mode flag get a fixed English message.
                    if (e.Args.Length == 0)
                    {
                        MessageBox.Show(ActivationResources.Properties.Resources.RUN_FROM_PRODUCT_ERROR);
                    }
                    else
                    {
                        MessageBox.Show("Unsupported arguments");
                    }
                    // Both unsupported paths end the application, since no MainWindow has been
                    // set.
                    if (Application.Current != null)
                    {
                        Application.Current.Shutdown();
                    }
                }
            }
            catch (Exception exception)
            {
                // The full exception text, including the stack, is shown. This also covers culture
                // names that CultureInfo cannot resolve.
                MessageBox.Show(exception.ToString());
                if (Application.Current != null)
                {
                    Application.Current.Shutdown();
                }
            }
        }
        /// <summary>
        /// Maps language text, matched after lowercasing, to a CultureInfo name and sets both the
        /// UI culture, used for resources, and the formatting culture on the calling thread only.
        /// For example, "GER_1031" becomes "ger_1031" and then "de". Text with no matching case is
        /// passed to CultureInfo unchanged, which throws for names it does not know.
        /// </summary>
        public static void SetThreadCultureFromLanguage(string languageString)
        {
            languageString = languageString.ToLower();
            switch (languageString)
            {
                // English
                case "english":
                case "en-us":
                case "eng":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    break;

                // Chinese, Taiwan
                case "chinese":
                case "zh-hant":
                case "zho":
                case "cht":
                case "cht_1028":
                    // CultureInfo names are case-insensitive, so "zh-hanT" resolves to the
                    // traditional Chinese culture.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-hanT");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-hanT");
                    break;

                // Chinese, simplified
                case "chinese-simplified":
                case "zh-hans":
                case "chs":
                case "chs_2052":
                    // CultureInfo names are case-insensitive, so "zh-hanS" resolves to the
                    // simplified Chinese culture.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-hanS");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-hanS");
                    break;

                // Czech
                case "czech":
                case "cs":
                case "cze_1029":
                case "cze":
                case "cs-cz":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("cs");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("cs");
                    break;

                // Finnish
                case "finnish":
                case "fi":
                case "fi-fi":
                case "fin_1035":
                case "fin":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("fi");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fi");
                    break;

                // French
                case "french":
                case "fr":
                case "fr-fr":
                case "fra_1036":
                case "fra":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fr");
                    break;

                // German
                case "german":
                case "de":
                case "deu":
                case "de-de":
                case "ger":
                case "ger_1031":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de");
                    break;

                // Italian
                case "italian":
                case "it":
                case "ita":
                case "ita_1040":
                case "it-it":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("it");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("it");
                    break;

                // Japanese
                case "japanese":
                case "ja":
                case "jp":
                case "jpn":
                case "jpn_1041":
                case "ja-jp":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ja");
                    break;

                // Korean
                case "korean":
                case "ko":
                case "kor_1042":
                case "kor":
                case "kr":
                case "ko-kr":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ko");
                    break;

                // Dutch
                case "dutch":
                case "nl":
                case "nld_1043":
                case "nld":
                case "nl-nl":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("nl");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("nl");
                    break;
                    
                // Polish
                case "polish":
                case "pl":
                case "pol_1045":
                case "pol":
                case "pl-pl":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("pl");
                    break;

                // Portuguese Brazilian
                case "portuguese-brazilian":
                case "pt-br":
                case "ptb_1046":
                case "ptb":
                case "por":
                case "pt":
                    // The generic "por" and "pt" inputs are mapped to Brazilian Portuguese as
                    // well.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("pt-BR");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                    break;
                    
                // Russian
                case "russian":
                case "ru":
                case "rus_1049":
                case "rus":
                case "ru-ru":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ru");
                    break;

                // Spanish
                case "spanish":
                case "es":
                case "spa":
                case "esp":
                case "es-es":
                case "spa_1034":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("es");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("es");
                    break;

                // Swedish
                case "swedish":
                case "sv":
                case "swe_1053":
                case "swe":
                case "sv-se":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("sv");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("sv");
                    break;

                // Turkish
                case "turkish":
                case "tr":
                case "tur_1055":
                case "tur":
                case "tr-tr":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("tr");
                    break;                              

                // By default try to set anything that remains in the string
                default:
                    // The fallback uses the lowercased text, for example "pt-pt" or "en-gb", which
                    // CultureInfo accepts because names are case-insensitive.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageString);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(languageString);
                    break;
            }
        }

        /// <summary>
        /// Returns true only when the "VerboseDebug" registry value equals "PlusExtra", ignoring
        /// case. The 64-bit view is checked first, and the first view that has the subkey decides
        /// the answer, even when the value is missing there.
        /// </summary>
        private static bool UseVerboseDebug()
        {
            try
            {
                List<RegistryKey> keys = new List<RegistryKey>();
                keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));
                foreach (RegistryKey key in keys)
                {
                    if (key != null)
                    {
                        string subkeyPath = @"SOFTWARE\elneTro\ES";
                        RegistryKey subkey = key.OpenSubKey(subkeyPath);
                        if (subkey != null)
                        {
                            string valueName = "VerboseDebug";
                            // The as-cast yields null for a missing or non-string value, which the
                            // following check turns into false.
                            string value = subkey.GetValue(valueName) as string;
                            return !string.IsNullOrEmpty(value) && value.Equals("PlusExtra", StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // don't care, just return false
            }
            // Reached when neither view has the subkey or when any registry access throws.
            return false;
        }

    }
}
