/*
 * Drives a WPF activation window in which the user enters a 16- or 20-character code in five
 * four-character boxes. The Activate button sends that code, with product, version, machine and
 * dongle data, to the entitlement library. The library's numeric result picks what happens next: a
 * message, a hand-off to a verified-activation window, or the offline flow, whose request file
 * path is kept for the later save button. Offline license files can also be installed through a
 * browse dialog or by dropping one on the window. checkOKEnabled is called after each change to
 * the boxes, so the Activate and check-features buttons follow the input, and an isProcessing flag
 * keeps activation clicks from overlapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Shapes;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Navigation;

using EntitlementServices;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Activate.xaml
    /// </summary>
    public partial class Activate : Window
    {
        /// <summary>
        /// One entitlement library instance per window, used both for activation in
        /// btnActivate_Click and for the asset lookup in btnCheckFeatures_Click.
        /// </summary>
        private ESLibraryManaged esLib;
        private string productID;
        private string fullVersion;
        private string releaseDate;
        private string machineKey;
        /// <summary>
        /// Serial sent with the request. It starts empty and is chosen only when Activate is
        /// clicked: from SelteviaUtils.DongleID, or from dongleSN_LicenseManager when that is not
        /// blank.
        /// </summary>
        private string dongleSN;
        /// <summary>
        /// Holds the constructor's dongleSN argument. When it is not blank it takes precedence over
        /// the serial read from SelteviaUtils at activation time.
        /// </summary>
        private string dongleSN_LicenseManager;
        private string logPath;
        /// <summary>
        /// Null until an activation attempt returns an offline error. Until then SaveButton_Click
        /// only logs and returns, because there is no request file to copy.
        /// </summary>
        private string requestFilePath;
        private bool hasActiveTrial;
        private bool hasActiveLicense;
        private bool suppressTrial;
        /// <summary>
        /// Guard against re-entry into btnActivate_Click. It is set on entry and cleared in the
        /// finally block, so a second click that arrives while a dialog from the first click is
        /// open returns at once.
        /// </summary>
        private bool isProcessing = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public Activate(string productID, string fullVersion, string releaseDate, string machineKey, string dongleSN, bool hasActiveLicense, bool hasActiveTrial, bool suppressTrial, string logPath = "")
        {
            esLib = new ESLibraryManaged();
            this.productID = productID;
            this.fullVersion = fullVersion;
            this.releaseDate = releaseDate;
            this.machineKey = machineKey;
            // The constructor argument is kept aside in dongleSN_LicenseManager; dongleSN itself
            // is resolved only when Activate is clicked.
            this.dongleSN = string.Empty; 
            this.dongleSN_LicenseManager = dongleSN; // Use this if LicenseManager.GetDongleInfo was successful
            this.hasActiveTrial = hasActiveTrial;
            this.hasActiveLicense = hasActiveLicense;
            this.logPath = logPath;
            this.suppressTrial = suppressTrial;
            this.requestFilePath = null;
            

            // InitializeComponent must run first, because InitializeResources,
            // InitializeProductInfo and the paste handler registration all use controls created
            // from the XAML.
            InitializeComponent();
            InitializeResources();
            InitializeProductInfo();

            // Register handler for pasting
            DataObject.AddPastingHandler(txtCode1, new DataObjectPastingEventHandler(OnPaste));

            // With the boxes still empty this leaves Activate disabled, and it stays disabled
            // whenever hasActiveLicense is true.
            checkOKEnabled();
        }

        /// <summary>
        /// Existing serial number
        /// </summary>
        public string ActivationCode
        {
            get
            {
                // Rebuilt from the boxes on every read, so the value always matches what is
                // currently shown, without dashes.
                return GetActivationCode();
            }
            set
            {
                try
                {
                    // A null value throws at Contains, and the catch below logs it and shows it.
                    // Example: 'ABCD-EFGH-IJKL-MNOP' loses its dashes, is 16 long, and fills boxes
                    // one to four; box five keeps its previous text and is not cleared.
                    string code = value;

                    // remove any dashes
                    if (code.Contains("-"))
                    {
                        code = code.Replace("-", "");
                    }

                    // Length must be either 16 or 20
                    if ((code.Length != 16) && (code.Length != 20))
                    {
                        // Any other length is ignored silently: the boxes are untouched and no
                        // message appears.
                        return;
                    }

                    txtCode1.Text = code.Substring(0, 4);
                    txtCode2.Text = code.Substring(4, 4);
                    txtCode3.Text = code.Substring(8, 4);
                    txtCode4.Text = code.Substring(12, 4);
                    if (code.Length == 20)
                    {
                        txtCode5.Text = code.Substring(16, 4);
                    }

                    // Re-evaluates the Activate and check-features buttons for the newly filled
                    // boxes.
                    checkOKEnabled();
                }
                catch (Exception e)
                {
                    Log.WriteLine("Exception setting ActivationCode: " + e.Message);
                    MessageBox.Show(e.Message);
                }
            }
        }
        /// <summary>  
        /// Disables ability to edit activation inputs to support
        /// visually showing the current dongle info without being able
        /// to interact. 
        /// </summary>  
        public void SetReadOnly()
        {
            // Leaves the close, help and check-features buttons alone. checkOKEnabled separately
            // keeps check-features disabled under an active license for products that have
            // features.
            btnActivate.IsEnabled = false;
            txtCode1.IsEnabled = false;
            txtCode2.IsEnabled = false;
            txtCode3.IsEnabled = false;
            txtCode4.IsEnabled = false;
            txtCode5.IsEnabled = false;
        }
        /// <summary>  
        /// Sets the localized text of the window and its controls. 
        /// </summary>  
        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.ACTIVATION_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnActivate.Content = Properties.Resources.ACTIVATE_BUTTON;
            lblProduct.Content = Properties.Resources.PRODUCT;
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
            lblDockWarning.Content = Properties.Resources.ACTIVATION_DOCK_WARNING;

            // Hidden unconditionally; no other code in this class makes it visible again.
            txtMailingList.Visibility = Visibility.Hidden;

        }
        /// <summary>  
        /// Sets the product specific text and control states. 
        /// </summary>  
        private void InitializeProductInfo()
        {
            // Any exception, including the ArgumentNullException raised for a blank productID, is
            // logged and shown. The remaining steps are then skipped, so the labels, read-only
            // state and button visibility keep their earlier values.
            try
            {
                // Check for null or empty string
                if (string.IsNullOrWhiteSpace(productID))
                {
                    throw new ArgumentNullException();
                }

                // getFormattedText adds one more space, so the product name follows the bold label
                // after five spaces.
                lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblMain.Text = string.Format(Properties.Resources.ACTIVATION_MESSAGE, ProductNames.GetNameForID(productID));
                
                // Active license - offer no editing
                if (hasActiveLicense)
                {
                    // The code stays visible but cannot be changed, and the activation message set
                    // just above is replaced by the already-active text.
                    SetReadOnly();
                    lblMain.Text = Properties.Resources.LICENSE_ALREADY_ACTIVE;
                }

                if (ProductNames.IsPostNGLProduct(productID))
                {
                    // Products for which IsPostNGLProduct is true only accept 20-character codes
                    // (see checkOKEnabled), so the character-limit label is hidden for them.
                    lblActivationCodeCharLimit.Visibility = Visibility.Hidden;
                }

                // When hidden, the button is also removed from the tab order through IsTabStop, so
                // keyboard users cannot reach it.
                btnCheckFeatures.Visibility = ProductNames.HasFeaturesToCheck(productID) ? Visibility.Visible : Visibility.Hidden;
                btnCheckFeatures.IsTabStop = ProductNames.HasFeaturesToCheck(productID);
            }
            catch (Exception e)
            {
                Log.WriteLine("Exception initializing Activate: " + e.Message);
                MessageBox.Show("InitializeProductInfoError: " + e.Message);
            }
        }
        /// <summary>  
        /// Gets the entered activation code assembled into a string. 
        /// </summary>  
        protected string GetActivationCode()
        {
            // Boxes one to four are joined as they are, and box five is added only when it holds
            // non-blank text. Four full boxes give 16 characters and five give 20. Nothing here
            // checks lengths, so partial input yields a shorter string.
            string code = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
            {
                code += txtCode5.Text;
            }

            return code;
        }
        /// <summary>  
        /// Enables activate button if enough info has been entered. 
        /// </summary>  
        private void checkOKEnabled()
        {
            // True for products that are not post-NGL; only these may leave the fifth box empty.
            bool isLicenseKeyValid = !ProductNames.IsPostNGLProduct(productID);

            // Example: 'ABCD', 'EFGH', 'IJKL', 'MNOP' with an empty fifth box passes for a product
            // that is not post-NGL (16 characters). It fails for a post-NGL product, which needs a
            // full fifth box (20 characters). A fifth box holding one to three characters fails
            // for either kind.
            bool areFieldsValid = txtCode1.Text.Length == 4
               && txtCode2.Text.Length == 4
               && txtCode3.Text.Length == 4
               && txtCode4.Text.Length == 4
               && ((isLicenseKeyValid && txtCode5.Text.Length == 0) || txtCode5.Text.Length == 4);

            // An active license keeps Activate disabled whatever is typed.
            btnActivate.IsEnabled = !hasActiveLicense && areFieldsValid;

            // Check-features follows the same rule, but only for products with features to check;
            // for any other product its enabled state is not touched here.
            if (ProductNames.HasFeaturesToCheck(productID))
            {
                btnCheckFeatures.IsEnabled = !hasActiveLicense && areFieldsValid;
            }
        }
        /// <summary>  
        /// Convenience function to create a textblock item that is a combination of bold and regular text.
        /// </summary>  
        private TextBlock getFormattedText(string bold, string regular)
        {
            // Two runs: the bold text, then the regular text with a single leading space.
            return new TextBlock { Inlines = {
                new Run(bold) {FontWeight = System.Windows.FontWeights.Bold },
                new Run(" " + regular) {FontWeight = System.Windows.FontWeights.Normal }
                    }
            };
        }
        /// <summary>  
        /// Action on activate button click. 
        /// </summary>  
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // A click that arrives while an earlier one is still showing its dialogs is dropped.
            if (isProcessing)
            {
                return;
            }

            isProcessing = true;

            try
            {
                // The wait cursor is cleared before the multiple-dongle return, after the library
                // call, and in the catch, so no exit leaves it stuck.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Choose the full dongle sn by default
                dongleSN = SelteviaUtils.DongleID;

                // Prefer a dongle serial returned from LicenseManager if it has one.
                if (!string.IsNullOrWhiteSpace(dongleSN_LicenseManager))
                {
                    // The resolved serial is stored in the field, so later error messages and the
                    // hand-off to ActivateVerified all use this same serial.
                    dongleSN = dongleSN_LicenseManager;
                }

                // Ensure only one dongle is connected
                string connectedDonglesIDsString = string.Empty;
                // GetDongleIDs returns a count. With more than one dongle connected, the attempt
                // stops before any request is built and shows an error over the shaded window.
                if (SelteviaUtils.GetDongleIDs(out connectedDonglesIDsString) > 1)
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    dialogShade.Visibility = Visibility.Visible;
                    WarningDialog d = new WarningDialog() { IsError = true, Message = Properties.Resources.MULTIPLE_DONGLES_CONNECTED };
                    d.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                    return;
                }

                // Builds the request from the window's state. isNetwork and commsOptIn are fixed
                // to false, and the locale is the current thread's UI culture name. The branches
                // below read response fields such as requestFilePath, maxAllowed,
                // allowedDongleList, activePcNames and actualProductID from this same object after
                // the call, which takes it by ref.
                ManagedRequestData data = new ManagedRequestData();
                data.activationCode = GetActivationCode();
                data.productID = productID;
                data.fullVersion = fullVersion;
                data.releaseDate = releaseDate;
                data.isNetwork = false;
                data.machineKey = machineKey;
                data.dongleSN = dongleSN;
                data.commsOptIn = false;
                data.ipAddress = Requests.GetIPAddress();
                data.locale = Thread.CurrentThread.CurrentUICulture.Name;
                data.logPath = logPath;

                // Error Debug
                int result;
                // When Requests.ErrorDebug has a value, that code is used instead of calling
                // esLib.Activate, so any branch below can be reached on demand.
                if (Requests.ErrorDebug != null)
                {
                    result = (int)Requests.ErrorDebug;
                }
                else
                {
                    result = esLib.Activate(ref data);
                }

                System.Windows.Input.Mouse.OverrideCursor = null;

                // Zero means success: the message is shown modally, then the whole application
                // shuts down.
                if (result == 0)
                {
                    ShowMessage(Properties.Resources.ACTIVATION_SUCCESS, false);
                    System.Windows.Application.Current.Shutdown();
                }
                else if (ErrorStrings.IsOfflineError((ESError)result))
                {
                    // Keeps the request file path from the response so the Create Request File
                    // button in the offline dialog can copy it.
                    requestFilePath = data.requestFilePath;
                    ShowOfflineMessage();
                }
                else if (result == (int)ESError.ES_BLOCKED_DONGLE)
                {
                    // The error string is a format string; its placeholder receives the dongle
                    // serial that was sent with the request.
                    string donglesRegisteredErrorString = string.Format(ErrorStrings.GetStringForError((ESError)result), dongleSN);
                    ShowMessage(donglesRegisteredErrorString, true);
                }
                else if (result == (int)ESError.ES_OVER_MAX_DONGLE)
                {
                    WarningDialog d = new WarningDialog();
                    d.IsError = true;
                    d.Inlines.Clear();

                    string message;
                    // A maxAllowed of 1 picks the singular message, which takes only the allowed
                    // list; any other value also passes the count.
                    if (data.maxAllowed == 1)
                    {
                        message = string.Format(Properties.Resources.OVER_MAX_DONGLE_SINGLE, data.allowedDongleList);
                    }
                    else
                    {
                        message = string.Format(Properties.Resources.ES_OVER_MAX_DONGLE, data.maxAllowed, data.allowedDongleList);
                    }

                    // Appends the connected serial and the start of a sentence that continues in
                    // the link and in DONGLE_GETNODEID_3 below, so these three inlines must stay
                    // in this order.
                    message += Environment.NewLine + Environment.NewLine + string.Format(Properties.Resources.CONNECTED_DONGLE_ID, dongleSN) +
                        Environment.NewLine + Environment.NewLine + Properties.Resources.DONGLE_GETNODEID_1;

                    // Clicking the link goes through FolderLink_RequestNavigate, which hands the
                    // address to Process.Start.
                    Hyperlink link = new Hyperlink(new Run(Properties.Resources.DONGLE_GETNODEID_2)) { NavigateUri = new Uri("https://licensing-content.example/GetNodeID.htm"), FontWeight = FontWeights.Bold };
                    link.RequestNavigate += FolderLink_RequestNavigate;

                    d.Inlines.Add(new Run(message));
                    d.Inlines.Add(link);
                    d.Inlines.Add(new Run(Properties.Resources.DONGLE_GETNODEID_3));

                    dialogShade.Visibility = Visibility.Visible;
                    d.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else if (result == (int)ESError.ES_ACTIVATED_NETWORK)
                {
                    // The generic error text is followed by a blank line and an explanation
                    // specific to network activation.
                    string message = ErrorStrings.GetStringForError((ESError)result) + Environment.NewLine + Environment.NewLine +Properties.Resources.ACTIVATING_NETWORK_ON_CLIENT_ERROR;
                    ShowMessage(message, true);
                }
                else if((result == (int)ESError.ES_PRODUCT_NOT_MATCH) && !string.IsNullOrWhiteSpace(data.actualProductID))
                {
                    // Reached only when the response names the product the code belongs to;
                    // otherwise ES_PRODUCT_NOT_MATCH falls through to the generic message at the
                    // end.
                    string productName = ProductNames.GetNameForID(data.actualProductID);
                    string message = ErrorStrings.GetStringForError((ESError)result) + Environment.NewLine + Environment.NewLine + string.Format(Properties.Resources.ACTIVATING_WRONG_PRODUCT_BLURB, productName);
                    ShowMessage(message, true);
                }
                // "Max reached but deactivation was requested."
                else if (result == (int)ESError.ES_OVER_MAX_AMOUNT)
                {
                    // The dialog reads as: error text, a deactivation link, a text run, a support
                    // link, closing text, and optionally the list of active computers.
                    dialogShade.Visibility = Visibility.Visible;

                    WarningDialog d = new WarningDialog();
                    d.IsError = true;
                    d.Inlines.Clear();
                    string message = Properties.Resources.ES_OVER_MAX_AMOUNT + Environment.NewLine + Environment.NewLine;

                    d.Inlines.Add(new Run(message));

                    Hyperlink link = new Hyperlink(new Run(Properties.Resources.LICENSE_DEACTIVATION)) { NavigateUri = new Uri("https://licensing-content.example/LicenseDeactivation.htm") };
                    link.RequestNavigate += FolderLink_RequestNavigate;
                    d.Inlines.Add(link);

                    d.Inlines.Add(new Run(" - " + Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_1));

                    Hyperlink link2 = new Hyperlink(new Run(Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_2)) { NavigateUri = new Uri("https://licensing-content.example/ContactSupport.htm") };
                    link2.RequestNavigate += FolderLink_RequestNavigate;
                    d.Inlines.Add(link2);

                    d.Inlines.Add(new Run(Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_3));

                    if (!string.IsNullOrWhiteSpace(data.activePcNames))
                    {
                        // The comma-separated names are put one per line. For example, 'PC-A,PC-B'
                        // becomes two lines under the ACTIVE_COMPUTER_LIST heading.
                        string namesString = data.activePcNames.Replace(",", Environment.NewLine);
                        string appendString = Environment.NewLine + Environment.NewLine + Properties.Resources.ACTIVE_COMPUTER_LIST + Environment.NewLine + namesString;
                        d.Inlines.Add(new Run(appendString));
                    }

                    d.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else if (result == (int)ESError.ES_NEEDS_COMPLIANT_ACTIVATION)
                {
                    ShowMessage(Properties.Resources.ES_NEEDS_COMPLIANT_ACTIVATION, false);
                    // The verified window gets the same arguments plus the typed code. The dongle
                    // argument is the serial resolved above, not the one originally passed in.
                    ActivateVerified av = new ActivateVerified(productID, fullVersion, releaseDate, machineKey, dongleSN, hasActiveLicense, hasActiveTrial, suppressTrial, logPath);
                    av.ActivationCode = ActivationCode;
                    // MainWindow is switched before Close, so this window is no longer the
                    // application's main window when it closes.
                    Application.Current.MainWindow = av;
                    av.Show();
                    Close();
                }
                else if (result == (int)ESError.ES_NON_COMPLIANT_SCREEN)
                {
                    dialogShade.Visibility = Visibility.Visible;

                    WarningDialog d = new WarningDialog();
                    d.IsError = true;
                    d.Inlines.Clear();
                    string message = Properties.Resources.ES_NON_COMPLIANT_ACTIVATION + Environment.NewLine + Environment.NewLine;

                    d.Inlines.Add(new Run(message));

                    d.Inlines.Add(new Run(Properties.Resources.CONTACT_SUPPORT_EMAIL_1));

                    // The link text doubles as the mailto address, and the runs around it come
                    // from CONTACT_SUPPORT_EMAIL_1 and CONTACT_SUPPORT_EMAIL_3.
                    Hyperlink link = new Hyperlink(new Run(Properties.Resources.CONTACT_SUPPORT_EMAIL_2)) { NavigateUri = new Uri("mailto:" + Properties.Resources.CONTACT_SUPPORT_EMAIL_2) };
                    link.RequestNavigate += FolderLink_RequestNavigate;
                    d.Inlines.Add(link);

                    d.Inlines.Add(new Run(Properties.Resources.CONTACT_SUPPORT_EMAIL_3));

                    d.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other non-zero code, including ES_PRODUCT_NOT_MATCH without
                    // actualProductID, shows the library's error string as an error.
                    ShowMessage(ErrorStrings.GetStringForError((ESError)result), true);
                }
            }
            catch (Exception exc)
            {
                // Exceptions from building the request, the library call or any dialog are logged
                // and shown; the window stays open for another try.
                Log.WriteLine("Activate - Exception: " + exc.Message);
                System.Windows.Input.Mouse.OverrideCursor = null;
                ShowMessage(exc.Message, true);
            }
            finally
            {
                // Clears the guard on every path, including the early return for multiple dongles.
                isProcessing = false;
            }
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Puts the offline results folder path on the clipboard.
            Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Web links, mailto links and the folder link from ShowOfflineMessage are all
                // opened by handing the URI to the shell. A failure shows the full exception text,
                // and the event is marked handled either way.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            e.Handled = true;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Configure open file dialog
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
                // Only .cml files are offered, and browsing starts in the user's documents folder.
                dialog.Filter = Properties.Resources.LICENSE_FILE + " (*.cml)|*.cml";
                dialog.Title = Properties.Resources.OPEN_OFFLINE_LICENSE;
                dialog.DefaultExt = "cml";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                // Show open file dialog box
                bool? result = dialog.ShowDialog();

                // ShowDialog returns a nullable bool; only true means a file was chosen.
                if (result == true)
                {
                    // Open document
                    if (CmlInstaller.IsLicenseFile(dialog.FileName))
                    {
                        // Installs the file for this window's product. On success the process ends
                        // through ESWindow.Terminate(0); otherwise the result code is logged and a
                        // generic error is shown. WndDragDrop follows the same steps for a dropped
                        // file.
                        CmlInstallResult res = CmlInstaller.InstallLocal(dialog.FileName, productID);
                        if (res == CmlInstallResult.Success)
                        {
                            ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                            ESWindow.Terminate(0);
                        }
                        else
                        {
                            Log.WriteLine("Activate failed to deploy offline CML: " + res.ToString());                            
                            ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                        }                        
                    }
                    else
                    {
                        ShowMessage(Properties.Resources.OFFLINE_LICENSE_FILE_INVALID, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
            }
            e.Handled = true;
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If request is not complete, return as failure
                if (string.IsNullOrEmpty(requestFilePath))
                {
                    // The path is set only by the offline branch of btnActivate_Click; without it
                    // the button logs and returns without showing anything.
                    Log.WriteLine("Request file path not set when attempting to save request file.");
                    return;
                }

                // Open a folder dialog for user to choose file location
                System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
                folderDlg.Description = Properties.Resources.OFFLINE_REQUEST_SAVE_FILE;
                // Browsing starts from the user's documents folder under the My Computer root.
                folderDlg.RootFolder = Environment.SpecialFolder.MyComputer;
                folderDlg.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string saveDir = folderDlg.SelectedPath;
                    // The copy keeps the request's own file name; only the folder changes.
                    string fileName = System.IO.Path.GetFileName(requestFilePath);
                    string destinationPath = System.IO.Path.Combine(saveDir, fileName);

                    // Just in case another request file was already present
                    if (System.IO.File.Exists(destinationPath))
                    {
                        // The delete and the recheck only add a log line if the old file survives;
                        // the copy below also passes overwrite true.
                        System.IO.File.Delete(destinationPath);

                        // Confirm the delete occured
                        if (System.IO.File.Exists(destinationPath))
                        {
                            Log.WriteLine("Failed to remove existing request file before creating new request.");
                        }
                    }

                    // Copy the file from the logged location to the user provided location
                    System.IO.File.Copy(requestFilePath, destinationPath, true);

                    // Open the target directory
                    Process.Start(saveDir);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the folder dialog, the delete or the copy are shown and logged,
                // and the offline dialog stays open for another try.
                ShowMessage(ex.Message, true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
            }
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Ends the process with exit code 0 instead of only closing the window.
            ESWindow.Terminate(0);
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // Help.Launch opens the help; this window stays as it is.
            Help.Launch();
        }

        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            // The trial window becomes the main window, and this one is hidden rather than closed.
            TrialRequestVerified t = new TrialRequestVerified(productID, fullVersion, machineKey, logPath);
            Application.Current.MainWindow = t;
            Hide();
            t.Show();
        }

        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // The purchase window is modal. Once it closes the process ends, so this hidden window
            // is never shown again.
            PurchasePlaceholder p = new PurchasePlaceholder(productID);
            Hide();
            p.ShowDialog();
            ESWindow.Terminate(0);
        }

        /// <summary>  
        /// Text change action on text changed in text boxes. 
        /// </summary>  
        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Re-evaluates the buttons after every edit in any of the code boxes.
            checkOKEnabled();
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                // Only Unicode text is handled; the second argument also accepts data that can be
                // converted to it.
                if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    // A cast that gives null makes the Contains call below throw into the catch.
                    string pastedText = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;

                    // Dashes, spaces and a fixed set of other characters and sequences are
                    // stripped before the length check, so a code copied with grouping marks still
                    // fits.
                    if (pastedText.Contains("-"))
                    {
                        pastedText = pastedText.Replace("-", "");
                    }

                    if (pastedText.Contains(" "))
                    {
                        pastedText = pastedText.Replace(" ", "");
                    }

                    if (pastedText.Contains("\u02D7"))
                    {
                        pastedText = pastedText.Replace("\u02D7", "");
                    }

                    if (pastedText.Contains("\u00AD\u00AD\u00AD\u2012"))
                    {
                        pastedText = pastedText.Replace("\u00AD\u00AD\u00AD\u2012", "");
                    }

                    if (pastedText.Contains("\u00AD\u00AD\u00AD\u2014"))
                    {
                        pastedText = pastedText.Replace("\u00AD\u00AD\u00AD\u2014", "");
                    }

                    if (pastedText.Contains("\u2015"))
                    {
                        pastedText = pastedText.Replace("\u2015", "");
                    }

                    // Accepts a single group (4) or a whole code (16 or 20). For example, 'ABCD
                    // EFGH IJKL MNOP' becomes 16 characters and fills boxes one to four. Other
                    // lengths leave the boxes as they are.
                    if ((pastedText.Length != 4) && (pastedText.Length != 16) && (pastedText.Length != 20))
                    {
                        return;
                    }

                    // The handler is attached to txtCode1 only, yet a full code is spread across
                    // the other boxes as well.
                    txtCode1.Text = pastedText.Substring(0, 4);

                    if (pastedText.Length > 4)
                    {
                        txtCode2.Text = pastedText.Substring(4, 4);
                        txtCode3.Text = pastedText.Substring(8, 4);
                        txtCode4.Text = pastedText.Substring(12, 4);
                    }
                    
                    if (pastedText.Length == 20)
                    {
                        // A 16-character paste leaves box five with its previous text.
                        txtCode5.Text = pastedText.Substring(16, 4);
                    }

                    checkOKEnabled();
                }
            }
            catch (Exception exc)
            {
                
                // Errors, such as a null clipboard string, are shown in a message box and not
                // logged.
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Returns false for Tab, either Shift key and the left and right arrows, so releasing them
        /// never moves focus. Every other key counts, including keys that type nothing.
        /// </summary>
        private bool isTextEntryKey(Key inputKey)
        {
            // Allow navigation between elements
            if (inputKey == Key.Tab || inputKey == Key.LeftShift || inputKey == Key.RightShift || inputKey == Key.Left || inputKey == Key.Right)
            {
                return false;
            }
            // All other keys are either text input keys, or navigation keys
            // In order to not break the user's navigation flow, we need to avoid
            // moving focus for any other keys.
            return true;
        }

        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // Focus moves on only when this box holds four characters and the next one is empty,
            // so editing a code that is already filled does not jump ahead. The other three KeyUp
            // handlers follow the same rule.
            if (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode2.Focus();
            }
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4 && txtCode3.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode3.Focus();
            }
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4 && txtCode4.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode4.Focus();
            }
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // The fifth box must also be visible, so focus stays here when it is hidden.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode5.Focus();
            }
        }

        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A left-button drag anywhere on the window moves it.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void btnCheckFeatures_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Wait cursor for the asset lookup; it is cleared right after GetAssetInfo
                // returns.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                int result;
                string updatedAt;
                string entitlementID;
                string licType;
                string components;
                string createdAt;
                bool isActive;
                int quantity;

                // Only the components (the features) from the asset information are shown. The other
                // values are read and then not used.
                result = esLib.GetAssetInfo(ActivationCode, logPath, out entitlementID, out licType, out components, out isActive, out quantity, out createdAt, out updatedAt);

                System.Windows.Input.Mouse.OverrideCursor = null;

                // On success the components string is shown as is, in an information dialog titled
                // CHECK_FEATURES, and logged only when verbose debugging is on. On failure the
                // code is logged and mapped to its error string.
                if (result == (int)ESError.ES_SUCCESS)
                {
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Successful CheckFeatures: " + components);
                    }
                    ShowMessage(components, false, Properties.Resources.CHECK_FEATURES);
                }
                else
                {
                    Log.WriteLine("CheckFeatures error code: " + result);
                    ShowMessage(ErrorStrings.GetStringForError((ESError)result), true, Properties.Resources.CHECK_FEATURES);
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception but shows only its message, under the same caption.
                Log.WriteLine("CheckFeatures exception: " + ex.ToString());
                ShowMessage(ex.Message, true, Properties.Resources.CHECK_FEATURES);
            }
        }

        private void WndDragEnter(object sender, DragEventArgs e)
        {
            // Signals a copy only for file drops; other data keeps the default effect.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = System.Windows.DragDropEffects.Copy;
            }
        }

        private void WndDragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            // Exactly one file must be dropped; none, several or non-file data do nothing. A file
            // that IsLicenseFile rejects is also ignored without a message, unlike the browse
            // path.
            if (files != null && files.Length == 1)
            {
                string file = files[0];

                // Install a dropped offline license file
                if (CmlInstaller.IsLicenseFile(file))
                {
                    CmlInstallResult res = CmlInstaller.InstallLocal(file, productID);
                    if (res == CmlInstallResult.Success)
                    {
                        ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                        ESWindow.Terminate(0);
                    }
                    else
                    {
                        Log.WriteLine("Activate failed to deploy offline CML: " + res.ToString());
                        ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                    }
                }
            }
        }

        private void WndDragLeave(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Maps a product ID to a fixed version string by exact, case-sensitive match. Several IDs
        /// share a version, and an unknown ID returns an empty string.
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
                    return "";
            }
        }
        
        /// <summary>
        /// True when suppressTrial is set. Otherwise HKLM is read through the 64-bit view and then
        /// the 32-bit view. The first view where the fixed subkey exists decides, returning true
        /// only when its ForOEM string value equals AG, ignoring case. A subkey missing from both
        /// views, or any exception (which is logged), gives false.
        /// </summary>
        private bool HideTrialButton
        {
            get
            {
                try
                {
                    if (suppressTrial)
                    {
                        return true;
                    }

                    // Get the OEM key from the registry
                    List<RegistryKey> hives = new List<RegistryKey>();
                    hives.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                    hives.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));
                    foreach (RegistryKey hive in hives)
                    {
                        if (hive != null)
                        {
                            string key = @"SOFTWARE\Mideren\3D Sprint";
                            RegistryKey ngnkey = hive.OpenSubKey(key, false);
                            if (ngnkey != null)
                            {
                                string oemname = "ForOEM";
                                string oemvalue = ngnkey.GetValue(oemname) as string;
                                return (!string.IsNullOrEmpty(oemvalue) && oemvalue.Equals("AG", StringComparison.InvariantCultureIgnoreCase));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception checking registry: " + ex.Message);
                }

                return false;
            }
        }

        private void ShowMessage(string message, bool isError, string caption = null)
        {
            // Shades the window, then shows a topmost modal WarningDialog, and hides the shade
            // once the dialog closes. A null caption keeps the dialog's own default.
            dialogShade.Visibility = Visibility.Visible;

            WarningDialog d = new WarningDialog();
            if (caption != null)
            {
                d.Caption = caption;
            }
            d.IsError = isError;
            d.Message = message;
            d.Topmost = true;
            d.ShowDialog();
            dialogShade.Visibility = Visibility.Hidden;
        }

        private void ShowOfflineMessage()
        {
            dialogShade.Visibility = Visibility.Visible;

            // ACTIVATION fills the placeholder in OFFLINE_REQUEST_MESSAGE_2 and
            // OFFLINE_REQUEST_MESSAGE_3.
            string product = Properties.Resources.ACTIVATION;
            string resultsfolder = Requests.FolderPath;
            // new Uri throws for a path that is not absolute, and that exception reaches the catch
            // in btnActivate_Click.
            Hyperlink link = new Hyperlink(new Run(resultsfolder)) { NavigateUri = new Uri(resultsfolder) };
            link.RequestNavigate += FolderLink_RequestNavigate;

            Hyperlink link2 = new Hyperlink(new Run("https://activation.example")) { NavigateUri = new Uri("https://activation.example"), FontWeight = FontWeights.Bold };
            link2.RequestNavigate += FolderLink_RequestNavigate;

            Hyperlink link3 = new Hyperlink(new Run(Properties.Resources.OFFLINE_ACTIVATION_SUPPORT_LINK_TEXT)
                    ) {
                    NavigateUri = new Uri("https://softwaresupport.example/s/article/Licensing-Firewall-Whitelist-SelteviaLM"),
                    FontWeight = FontWeights.Bold
                    };
            link3.RequestNavigate += FolderLink_RequestNavigate;

            // The fixed height makes room for the longer text and the two buttons.
            WarningDialog d = new WarningDialog() { IsError = false, Height = 310 };
            d.Inlines.Clear();

            // Inline order is the reading order: the support link, the request steps naming
            // CREATE_REQUEST_FILE, the activation site link, then the steps naming
            // OPEN_OFFLINE_LICENSE.
            d.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_1));
            d.Inlines.Add(link3);
            string message2 = Environment.NewLine + Environment.NewLine + string.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_2, product);
            d.Inlines.Add(new Run(message2));
            d.Inlines.Add(new Run(Properties.Resources.CREATE_REQUEST_FILE) { FontWeight = FontWeights.Bold });
            string attachMessage = string.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_3, product);
            d.Inlines.Add(new Run(attachMessage));
            d.Inlines.Add(link2);
            d.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_4));
            d.Inlines.Add(new Run(Properties.Resources.OPEN_OFFLINE_LICENSE) { FontWeight = FontWeights.Bold });
            string attachLicense = Properties.Resources.OFFLINE_REQUEST_MESSAGE_5 + Environment.NewLine + Environment.NewLine;
            d.Inlines.Add(new Run(attachLicense));

            Button browseButton = new Button();
            browseButton.Content = Properties.Resources.OPEN_OFFLINE_LICENSE;
            browseButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            browseButton.FontWeight = FontWeights.Bold;
            browseButton.FontSize = 12;
            browseButton.Padding = new Thickness(8.0);
            browseButton.Margin = new Thickness(8.0);
            browseButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            browseButton.Width = 200;
            browseButton.Click += BrowseButton_Click;

            Button saveButton = new Button();
            saveButton.Content = Properties.Resources.CREATE_REQUEST_FILE;
            saveButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            saveButton.FontWeight = FontWeights.Bold;
            saveButton.FontSize = 12;
            saveButton.Padding = new Thickness(8.0);
            saveButton.Margin = new Thickness(8.0);
            saveButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            saveButton.Width = 200;
            saveButton.Click += SaveButton_Click;

            // The buttons are added as inlines after the text, request file first. Their clicks
            // run SaveButton_Click and BrowseButton_Click while this dialog stays open.
            d.Inlines.Add(saveButton);
            d.Inlines.Add(browseButton);
            d.ShowDialog();
            dialogShade.Visibility = Visibility.Hidden;
        }
    }
}
