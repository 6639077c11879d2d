/*
 * A startup window that lets the user choose to activate the product, request a trial or purchase
 * it, then passes control to the window for that choice. The constructor stores product and
 * licence details, fills the labels from localized resources, and disables or hides the trial
 * button. Clicking Activate first tries to fill a missing activation code from the entitlement
 * library's cache. It then opens one of two activation windows, chosen by
 * ProductNames.IsPostNGLProduct, makes that window the application's main window and hides this
 * one. Trial opens its own window the same way, while Close and Purchase end the process through
 * ESWindow.Terminate(0).
 */
using EntitlementServices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using d2 = System.Drawing;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for ActivateSplash.xaml
    /// </summary>
    public partial class ActivateSplash : Window
    {
        /// <summary>
        /// Used only in btnActivate_Click, to read a cached activation code when none was passed
        /// in.
        /// </summary>
        private ESLibraryManaged esLib = new ESLibraryManaged();

        private String productID;
        private String fullVersion;
        private String releaseDate;
        private String machineKey;
        private String dongleSN;
        private String dongleSN_LicenseManager;
        private String logPath;

        /// <summary>
        /// May arrive null or blank; btnActivate_Click fills it from the cache and forwards it only
        /// when it holds non-whitespace text.
        /// </summary>
        private string activationCode;

        /// <summary>
        /// Used for security when read from prefs... never transmit this value!
        /// </summary>
        private bool hasActiveTrial;
        /// <summary>
        /// Used for security when read from prefs... never transmit this value!
        /// </summary>
        private bool hasActiveLicense;
        /// <summary>
        /// 3D Sprint-specific option to hide the Trial button -- suppress the download prompt for an OEM version of a product.
        /// </summary>
        private bool suppressTrial;

        public ActivateSplash(
            string productID,
            string fullVersion,
            string releaseDate,
            string machineKey,
            string dongleSN, // fail to read sn, EntitlementRuntime
            bool hasActiveLicense,
            bool hasActiveTrial,
            bool suppressTrial,
            string activationCode,
            string logPath = ""
            )
        {
            // Set immutable data
            this.productID = productID;
            this.fullVersion = fullVersion;
            this.releaseDate = releaseDate;
            this.machineKey = machineKey;
            // The field passed on to the activation windows is set to an empty string, while the
            // constructor's dongleSN argument is kept separately in dongleSN_LicenseManager.
            this.dongleSN = string.Empty;
            this.dongleSN_LicenseManager = dongleSN;
            this.hasActiveTrial = hasActiveTrial;
            this.hasActiveLicense = hasActiveLicense;
            this.logPath = logPath;
            this.suppressTrial = suppressTrial;

            this.activationCode = activationCode;

            // Must run before the two calls below, because they write to controls that are created
            // from the XAML here.
            InitializeComponent();

            InitializeResources();
            InitializeTrial();
        }

        private void InitializeResources()
        {
            // The window title and the title label show the same resource string.
            this.Title = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblTitle.Content = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblHeading.Content = ActivationResources.Properties.Resources.ACTIVATION_DIALOG;
            this.lblPrompt.Text = ActivationResources.Properties.Resources.ACTIVATE_SPLASH_PROMPT_TEXT;

            this.btnClose.Content = ActivationResources.Properties.Resources.CLOSE_BUTTON;

            this.txtBtnTextActivate.Text = ActivationResources.Properties.Resources.ACTIVATE_SPLASH_ACTIVATE_BUTTON_TEXT;
            this.txtBtnDescActivate.Text = ActivationResources.Properties.Resources.ACTIVATE_SPLASH_ACTIVATE_DESC_TEXT;

            this.txtBtnTextTrial.Text = ActivationResources.Properties.Resources.ACTIVATE_SPLASH_TRIAL_BUTTON_TEXT;
            this.txtBtnDescTrial.Text = ActivationResources.Properties.Resources.ACTIVATE_SPLASH_TRIAL_DESC_TEXT;

            this.txtBtnTextPurchase.Text = ActivationResources.Properties.Resources.ACTIVATE_SPLASH_PURCHASE_BUTTON_TEXT;
            this.txtBtnDescPurchase.Text = ActivationResources.Properties.Resources.ACTIVATE_SPLASH_PURCHASE_DESC_TEXT;
        }

        private void InitializeTrial()
        {
            // An active trial only disables the button, and HideTrialButton hides it, so both can
            // apply at once; any exception is logged and leaves the button as it was.
            try
            {
                if (hasActiveTrial)
                {
                    this.btnTrial.IsEnabled = false;
                }

                if (this.HideTrialButton)
                {
                    // Hidden keeps the button's layout space, unlike Collapsed, so the other
                    // buttons do not shift.
                    this.btnTrial.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("Exception initializing trial controls for Activate: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one TextBlock from a bold run followed by a normal run prefixed with a space, so
        /// ("Note:", "text") reads "Note: text" with only "Note:" in bold.
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.Inlines.Add(new Run(bold) { FontWeight = FontWeights.Bold });
            textBlock.Inlines.Add(new Run(" " + regular) { FontWeight = FontWeights.Normal });
            return textBlock;
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // Attempt to read the cached code one last time.  If found, pass to the next dialog!
            try
            {
                // The cache is queried only when no usable code came from the caller, and the out
                // argument writes straight into the field.
                if (string.IsNullOrWhiteSpace(this.activationCode))
                {
                    this.esLib.GetCachedCode(productID, logPath, out this.activationCode);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("Failed to get cached activation code: " + ex.Message);
            }

            // Both branches pass the same arguments and forward the code in the same way; only the
            // window type differs.
            if (ProductNames.IsPostNGLProduct(productID))
            {
                //Launch Verified Activate
                if (Log.UseVerboseDebug)
                {
                    Log.WriteLine("Launching ActivateVerified (" + productID + ", " + fullVersion + ")");
                }
                ActivateVerified av = new ActivateVerified(productID, fullVersion, releaseDate, machineKey, dongleSN, hasActiveLicense, hasActiveTrial, suppressTrial, logPath);


                if (!string.IsNullOrWhiteSpace(this.activationCode))
                {
                    av.ActivationCode = this.activationCode;
                }

                // The new window becomes the application's main window before the splash is
                // hidden, so the visible window is the one WPF treats as main.
                Application.Current.MainWindow = av;
                av.Show();
            }
            else
            {
                //Launch Activate
                if (Log.UseVerboseDebug)
                {
                    Log.WriteLine("Launching Activate (" + productID + ", " + fullVersion + ")");
                }
                Activate a = new Activate(productID, fullVersion, releaseDate, machineKey, dongleSN, hasActiveLicense, hasActiveTrial, suppressTrial, logPath);

                if (!string.IsNullOrWhiteSpace(this.activationCode))
                {
                    a.ActivationCode = this.activationCode;
                }

                Application.Current.MainWindow = a;
                a.Show();
            }

            // The splash is hidden rather than closed, so this instance stays alive behind the
            // next window.
            this.Hide();
        }

        private void Container_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicking the container copies Requests.FolderPath to the clipboard.
            System.Windows.Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Hands the link's URI to the shell, which opens it with its default handler; any
                // failure is shown to the user as the full exception text.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
            // Marked handled whether or not the launch succeeded, so WPF does not also try to
            // navigate to the link.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ESWindow.Terminate(0);
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        /// <summary>
        /// The trial window receives only the product ID, version, machine key and log path, not
        /// the licence flags.
        /// </summary>
        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            TrialRequestVerified trial = new TrialRequestVerified(productID, fullVersion, machineKey, logPath);
            Application.Current.MainWindow = trial;
            this.Hide();

            trial.Show();
        }

        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            PurchasePlaceholder purchase = new PurchasePlaceholder(this.productID);
            this.Hide();
            // ShowDialog blocks until the purchase window closes, and the process then ends with
            // exit code 0, so the flow never returns to this splash.
            purchase.ShowDialog();
            ESWindow.Terminate(0);
        }

        /// <summary>
        /// Returns false only for Tab, both Shift keys and the Left and Right arrows; for example
        /// Key.A gives true and Key.Tab gives false.
        /// </summary>
        private bool isTextEntryKey(Key inputKey)
        {
            //only parse these events to allow for number/phone/activation entries in those form fields
            return !((inputKey == Key.Tab) ||
                     (inputKey == Key.LeftShift) ||
                     (inputKey == Key.RightShift) ||
                     (inputKey == Key.Left) ||
                     (inputKey == Key.Right));
        }

        private void WndActivateSplash_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove is called only for the left button, because WPF throws if it runs while
                // the left button is not pressed.
                DragMove();
            }
        }

        /// <summary>
        /// Maps known product IDs to fixed version strings, with several IDs sharing one value; any
        /// unknown ID, including a mismatch in case, returns an empty string.
        /// </summary>
        private string GetLastNGLVersion(string productID)
        {
            switch (productID)
            {
                case "SyrevexDesignX":
                    return "2019.0";

                case "studioQualify":
                    return "2018.1";

                case "FreeformModeling":
                case "FreeformModelingPlus":
                case "SyrevexSculpt":
                    return "2019.0";

                case "studioWrapMain":
                case "studioWrapOEMPriveVik":
                case "studioWrapOEMVelnonor":
                    return "2017.0";

                case "studioCaptureSW":
                    return "2017.0";

                case "3DSprintBasic":
                case "3DSprintPremium":
                case "3DSprintTruShell":
                case "3DSprintOEM":
                    return "2.10";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// This is where OEM versions like 3DSprintOEM can conditionally suppress the Trial button.
        /// </summary>
        private bool HideTrialButton
        {
            get
            {
                try
                {
                    // The constructor flag wins on its own, and the registry is not read at all
                    // when it is set.
                    if (this.suppressTrial)
                    {
                        return true;
                    }

                    List<RegistryKey> registryHives = new List<RegistryKey>();

                    // Start with native 64-bit (OEM wrappers will always be this), then try 32-bit.
                    registryHives.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                    registryHives.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));

                    // The 64-bit view is checked first; the first view that has the key decides
                    // the result, so the 32-bit view is read only when the 64-bit view lacks the
                    // key.
                    foreach (RegistryKey rootKey in registryHives)
                    {
                        if (rootKey != null)
                        {
                            string keyPath = @"SOFTWARE\Mideren\3D Sprint";
                            RegistryKey subKey = rootKey.OpenSubKey(keyPath, false);
                            if (subKey != null)
                            {
                                var oemName = "ForOEM";
                                string oemNameValue = subKey.GetValue(oemName) as string;
                                // A value that is missing or not a string becomes null through
                                // "as" and gives false; otherwise the comparison with the literal
                                // ignores case.
                                return !String.IsNullOrEmpty(oemNameValue) && oemNameValue.Equals("AG", StringComparison.InvariantCultureIgnoreCase);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception checking registry: " + ex.Message);
                }

                // Reached when neither view has the key or when reading the registry threw.
                return false;
            }
        }

        private void ShowMessage(string message, bool isError, string caption = null)
        {
            // The shade stays visible for as long as the modal dialog is open, and is hidden again
            // once ShowDialog returns.
            this.dialogShade.Visibility = Visibility.Visible;
            WarningDialog dlg = new WarningDialog();
            // A null caption leaves the dialog's own default caption in place.
            if (caption != null)
            {
                dlg.Caption = caption;
            }
            dlg.IsError = isError;
            dlg.Message = message;
            dlg.Topmost = true;
            dlg.ShowDialog();
            this.dialogShade.Visibility = Visibility.Hidden;
        }
    }
}
