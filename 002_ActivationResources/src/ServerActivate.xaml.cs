/*
 * Collects a license activation code in a WPF dialog and uses it to activate a network license
 * through ESLibraryManaged. The code is typed or pasted into four or five four-character boxes.
 * The Activate handler picks a dongle serial, fills a ManagedRequestData and branches on the
 * returned error code into success, offline, dongle, license-type and quota messages. Each message
 * is shown as a modal WarningDialog with a shade overlay behind it. An offline result stores a
 * request file path, which the offline dialog's save button later copies to a folder the user
 * picks. That dialog's open button, or a single file dropped on the window, installs a license
 * file instead of activating online.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Documents;
using System.Diagnostics;
using ActivationResources.Properties;
using EntitlementServices;
using Microsoft.Win32;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.IO;
using Path = System.IO.Path;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for ServerActivate.xaml
    /// </summary>
    public partial class ServerActivate : Window
    {
        /// <summary>
        /// Passed unchanged into the activation request as its machine key.
        /// </summary>
        string machineKey;
        /// <summary>
        /// Recomputed on every activation attempt, and also used as the serial shown in the
        /// blocked-dongle and over-maximum messages.
        /// </summary>
        string dongleSN;
        /// <summary>
        /// Holds the constructor's dongle serial, which replaces the detected DongleID whenever it
        /// is not blank.
        /// </summary>
        string dongleSN_LicenseManager;
        string logPath;
        /// <summary>
        /// Stays null until an activation returns an offline error; SaveButton_Click refuses to
        /// save while it is null or empty.
        /// </summary>
        string requestFilePath;
        /// <summary>
        /// Every parameter defaults to empty. InitializeComponent must run before
        /// InitializeResources and the paste handler, because both use controls that it creates.
        /// </summary>
        public ServerActivate(String machineKey = "", string dongleSN = "", string logPath = "")
        {
            this.machineKey = machineKey;
            // The dongleSN argument goes into dongleSN_LicenseManager; dongleSN itself is only
            // filled at activation time.
            this.dongleSN = string.Empty;
            this.dongleSN_LicenseManager = dongleSN;
            this.logPath = logPath;
            requestFilePath = null;
            InitializeComponent();
            InitializeResources();
            InitializeProductInfo();
            // Only the first box gets the paste handler, so a whole code pasted there is spread
            // across all the boxes.
            DataObject.AddPastingHandler(txtCode1, OnPaste);
            // With all the boxes empty this disables Activate and Check Features from the start.
            checkOKEnabled();
        }

        /// <summary>
        /// Copies localized strings from the resource file onto the window title and the labels and
        /// buttons named in the XAML.
        /// </summary>
        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.ACTIVATION_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnActivate.Content = Properties.Resources.ACTIVATE_BUTTON;
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
        }

        private void InitializeProductInfo()
        {                     
        }



        /// <summary>
        /// Reading joins the boxes through GetActivationCode. Writing splits a code the same way
        /// OnPaste does.
        /// </summary>
        public String ActivationCode
        {
            get { return GetActivationCode();  }
            set
            {
                try
                {
                    // Dashes are stripped before the length check, so "ABCD-EFGH-IJKL-MNOP"
                    // becomes 16 characters and passes.
                    string hash = value;
                    if (hash.Contains("-"))
                    {
                        hash = hash.Replace("-", "");
                    }
                    // Any length other than 16 or 20 returns quietly, leaving every box unchanged
                    // and showing no message.
                    if (!(hash.Length == 16 || hash.Length == 20))
                    {
                        return;
                    }
                    txtCode1.Text = hash.Substring(0, 4);
                    txtCode2.Text = hash.Substring(4, 4);
                    txtCode3.Text = hash.Substring(8, 4);
                    txtCode4.Text = hash.Substring(12, 4);
                    // A 20-character code fills the fifth box with characters 16 to 19.
                    if (hash.Length == 20)
                    {
                        txtCode5.Text = hash.Substring(16, 4);
                    }
                    checkOKEnabled();
                }
                catch (Exception ex)
                {
                    // A failure is both logged and shown in a plain message box.
                    Log.WriteLine("Exception setting ActivationCode: " + ex.Message);
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Concatenates the boxes without separators. Boxes ABCD, EFGH, IJKL, MNOP and an empty
        /// fifth give the 16-character "ABCDEFGHIJKLMNOP".
        /// </summary>
        protected string GetActivationCode()
        {
            string code = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            // A fifth box holding only whitespace is left out of the code.
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
            {
                code += txtCode5.Text;
            }
            return code;            
        }

        /// <summary>
        /// Keeps both action buttons disabled until the code has a valid shape.
        /// </summary>
        private void checkOKEnabled()
        {
            // Boxes one to four need exactly four characters each, and the fifth needs zero or
            // four. A fifth box with two characters therefore disables both buttons.
            bool enabled = (txtCode1.Text.Length == 4) &&
                (txtCode2.Text.Length == 4) &&
                (txtCode3.Text.Length == 4) &&
                (txtCode4.Text.Length == 4) &&
                ((txtCode5.Text.Length == 0) ||
                (txtCode5.Text.Length == 4));
            btnActivate.IsEnabled = enabled;
            btnCheckFeatures.IsEnabled = enabled;
        }

        /// <summary>
        /// Guards btnActivate_Click against re-entry while one activation is running.
        /// </summary>
        bool isProcessing = false;
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // A click that arrives while a request is already running is dropped.
            if (isProcessing)
                return;

            isProcessing = true;
            try
            {
                ESLibraryManaged es = new ESLibraryManaged();
                // The wait cursor is cleared separately on every path: the multiple-dongle return,
                // after the call returns, and in the catch block.
                Mouse.OverrideCursor = Cursors.Wait;
                // Starts from the detected DongleID and then lets a non-blank constructor serial
                // override it.
                dongleSN = SelteviaUtils.DongleID;
                if (!string.IsNullOrWhiteSpace(dongleSN_LicenseManager))
                {
                    dongleSN = dongleSN_LicenseManager;
                }

                string dongleIDs;
                // GetDongleIDs returns a count. Above one, the method stops with an error before
                // any request is built, and finally still clears isProcessing.
                if (SelteviaUtils.GetDongleIDs(out dongleIDs) > 1)
                {
                    Mouse.OverrideCursor = null;
                    ShowMessage(Properties.Resources.MULTIPLE_DONGLES_CONNECTED, true);
                    return;
                }
                ManagedRequestData request = new ManagedRequestData();
                request.activationCode = GetActivationCode();
                // Product ID and major version are sent empty, and isNetwork marks the request as
                // a network activation.
                request.productID = "";  
                request.majorVersion = "";  
                request.isNetwork = true;
                request.machineKey = machineKey;
                request.dongleSN = dongleSN;
                request.ipAddress = Requests.GetIPAddress();
                request.logPath = logPath;
                // When Requests.ErrorDebug has a value, the ?? operator uses that code and
                // es.Activate is never called.
                int licenseError = Requests.ErrorDebug ?? es.Activate(ref request);
                Mouse.OverrideCursor = null;
                // Success shows a confirmation and then calls ESWindow.Terminate with 0.
                if (licenseError == (int)ESError.ES_SUCCESS)
                {
                    ShowMessage(Properties.Resources.NETWORK_ACTIVATION_SUCCESS, false);
                    ESWindow.Terminate(0); //success
                }
                else if (ErrorStrings.IsOfflineError((ESError)licenseError))
                {
                    // Activate takes the request by ref, so the request file path it sets is read
                    // back and kept for SaveButton_Click.
                    requestFilePath = request.requestFilePath;
                    ShowOfflineMessage();
                }
                else if (licenseError == (int)ESError.ES_BLOCKED_DONGLE)
                {
                    // The error text is used as a format string, with the dongle serial as its
                    // first argument.
                    string message = String.Format(ErrorStrings.GetStringForError((ESError)licenseError), dongleSN);
                    ShowMessage(message, true);
                }
                else if (licenseError == (int)ESError.ES_OVER_MAX_DONGLE)
                {
                    var messageDialog = new WarningDialog();
                    messageDialog.IsError = true;
                    messageDialog.Inlines.Clear();
                    string message = string.Empty;
                    // With a maximum of 1 the single-dongle message lists the allowed dongles;
                    // otherwise the message also includes the count.
                    if (request.maxAllowed == 1)
                    {
                        message = string.Format(Properties.Resources.OVER_MAX_DONGLE_SINGLE, request.allowedDongleList);
                    }
                    else
                    {
                        message = string.Format(Properties.Resources.ES_OVER_MAX_DONGLE, request.maxAllowed, request.allowedDongleList);
                    }
                    // Appends the connected dongle ID and the first part of a sentence that the
                    // following link and run complete.
                    message += Environment.NewLine + Environment.NewLine + string.Format(Properties.Resources.CONNECTED_DONGLE_ID, dongleSN) + Environment.NewLine + Environment.NewLine + Properties.Resources.DONGLE_GETNODEID_1;
                    // The link opens through FolderLink_RequestNavigate, like every other link in
                    // this dialog.
                    var link = new Hyperlink(new Run(Properties.Resources.DONGLE_GETNODEID_2)) { NavigateUri = new Uri("https://contents.licensing.example/GetNodeID.htm"), FontWeight = FontWeights.Bold };
                    link.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
                    messageDialog.Inlines.Add(new Run(message));
                    messageDialog.Inlines.Add(link);
                    messageDialog.Inlines.Add(new Run(Properties.Resources.DONGLE_GETNODEID_3));
                    // The shade covers the window only while ShowDialog blocks, and it is hidden
                    // again once the dialog closes.
                    dialogShade.Visibility = Visibility.Visible;
                    messageDialog.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else if (licenseError == (int)ESError.ES_LCTYPE_NOT_MATCH)
                {
                    string message = ErrorStrings.GetStringForError((ESError)licenseError) + Environment.NewLine + Environment.NewLine + Properties.Resources.ACTIVATING_CLIENT_ON_NETWORK_ERROR;
                    ShowMessage(message, true);
                }
                else if (licenseError == (int)ESError.ES_OVER_MAX_AMOUNT)
                {    
                    // Here the shade is shown before the dialog is built, and it is hidden after
                    // the dialog closes.
                    dialogShade.Visibility = Visibility.Visible;
                    var messageDialog = new WarningDialog();
                    messageDialog.IsError = true;
                    messageDialog.Inlines.Clear();
                    string message = Properties.Resources.ES_OVER_MAX_AMOUNT + Environment.NewLine + Environment.NewLine;
                    messageDialog.Inlines.Add(new Run(message));
                    var link = new Hyperlink(new Run(Properties.Resources.LICENSE_DEACTIVATION)) { NavigateUri = new Uri("https://contents.licensing.example/LicenseDeactivation.htm") };
                    link.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
                    messageDialog.Inlines.Add(link);
                    // The message alternates plain runs and links, so the order in which Inlines
                    // are added is the order in which they read.
                    messageDialog.Inlines.Add(new Run(" - " + Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_1));

                    var link2 = new Hyperlink(new Run(Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_2)) { NavigateUri = new Uri("https://contents.licensing.example/ContactSupport.htm") };
                    link2.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
                    messageDialog.Inlines.Add(link2);
                    messageDialog.Inlines.Add(new Run(Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_3));

                    // activePcNames is comma separated and is shown one name per line, so
                    // "PC1,PC2" becomes two lines under the heading.
                    if (!string.IsNullOrWhiteSpace(request.activePcNames))
                    {
                        string activeComputerString = request.activePcNames.Replace(",", Environment.NewLine);
                        string activeComputerMessage = Environment.NewLine + Environment.NewLine + Properties.Resources.ACTIVE_COMPUTER_LIST + Environment.NewLine + activeComputerString;

                        messageDialog.Inlines.Add(new Run(activeComputerMessage));
                    }
                    messageDialog.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other code falls back to the generic text that ErrorStrings returns for
                    // it.
                    ShowMessage(ErrorStrings.GetStringForError((ESError)licenseError), true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("ServerActivate - Exception: " + ex.Message);
                Mouse.OverrideCursor = null;
                ShowMessage(ex.Message, true);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the next click is
                // accepted.
                this.isProcessing = false;
            }
        }

        /// <summary>
        /// Calls ESWindow.Terminate with 0, as btnExit_Click does.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ESWindow.Terminate(0); 
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            ESWindow.Terminate(0);
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        /// <summary>
        /// Whenever a box's text changes, the button state is evaluated again.
        /// </summary>
        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }

        /// <summary>
        /// Splits pasted Unicode text into the boxes using the same dash-stripping and 16/20 length
        /// rule as the ActivationCode setter.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                // The second argument allows auto-conversion, so text stored in other compatible
                // formats is also accepted.
                if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    var hash = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
                    if (hash.Contains("-"))
                    {
                        hash = hash.Replace("-", "");
                    }
                    // Other lengths return without a message.
                    if (!(hash.Length == 16 || hash.Length == 20))
                    {
                        return;
                    }
                    txtCode1.Text = hash.Substring(0, 4);
                    txtCode2.Text = hash.Substring(4, 4);
                    txtCode3.Text = hash.Substring(8, 4);
                    txtCode4.Text = hash.Substring(12, 4);
                    if (hash.Length == 20)
                    {
                        txtCode5.Text = hash.Substring(16, 4);
                    }
                    checkOKEnabled();
                }
            }

            catch (Exception ex)
            {
                // A failure is shown but not logged.
                MessageBox.Show(ex.Message);
            }

        }


        /// <summary>
        /// Moves focus to the next box once the current one is full, but only if the next box is
        /// empty, so existing text is not typed over.
        /// </summary>
        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 0)
            {
                txtCode2.Focus();
            }
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4 && txtCode3.Text.Length == 0)
            {
                txtCode3.Focus();
            }
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4 && txtCode4.Text.Length == 0)
            {
                txtCode4.Focus();
            }
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // The jump to the fifth box happens only while that box is visible.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0)
            {
                txtCode5.Focus();
            }
        }


        /// <summary>
        /// Implements dragging of the dialog by holding mousedown over any part
        /// of it's area except for any buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be pressed, which is why other buttons are
            // filtered out here.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies the request folder path to the clipboard when the left button is released.
            System.Windows.Clipboard.SetText(Requests.FolderPath);
        }

        /// <summary>
        /// Hands every dialog link, whether a web page or a folder, to Process.Start as a string,
        /// and shows the full exception text if that fails.
        /// </summary>
        private void FolderLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // Marking the event handled stops the Hyperlink from trying to navigate by itself.
            e.Handled = true;
        }

        /// <summary>
        /// Lets the user pick a license file, checks it with CmlInstaller.IsLicenseFile, then
        /// installs it as a network license.
        /// </summary>
        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // Only files with the .cml extension are listed, starting in the user's Documents
                // folder.
                openFileDialog.Filter = Properties.Resources.LICENSE_FILE + " (*.cml)|*.cml";
                openFileDialog.Title = Properties.Resources.OPEN_OFFLINE_LICENSE;
                openFileDialog.DefaultExt = "cml";
                openFileDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                bool? result = openFileDialog.ShowDialog();
                if (result == true)
                {
                    if (CmlInstaller.IsLicenseFile(openFileDialog.FileName))
                    {
                        var cmlResult = CmlInstaller.InstallNetwork(openFileDialog.FileName);
                        // Only CmlInstallResult.Success ends the tool; any other result is logged
                        // by name and shown as a generic error.
                        if (cmlResult == CmlInstallResult.Success)
                        {
                            ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                            ESWindow.Terminate(0); //success
                        }
                        else
                        {
                            Log.WriteLine("Server Activate failed to deploy offline CML: " + cmlResult.ToString());
                            ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                        }
                    }
                    else
                    {
                        // Reached when the chosen file does not pass the IsLicenseFile check.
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

        /// <summary>
        /// Looks up which features the entered code grants without activating it. Only the
        /// components string is displayed.
        /// </summary>
        private void btnCheckFeatures_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ESLibraryManaged es = new ESLibraryManaged();
                Mouse.OverrideCursor = Cursors.Wait;
                string entitlementID;
                string licType;
                string components;
                bool isActive;
                int quantity;
                string createdAt;
                string updatedAt;
                // The activation code is read through the ActivationCode property. The other out
                // values are received but not used here.
                var licenseError = es.GetAssetInfo(ActivationCode, logPath, out entitlementID, out licType, out components, out isActive, out quantity, out createdAt, out updatedAt);
                Mouse.OverrideCursor = null;
                if (licenseError == (int)ESError.ES_SUCCESS)
                {
                    // With verbose debugging on, the full component list is also written to the
                    // log.
                    if (Log.UseVerboseDebug)
                    {
                        Log.WriteLine("Successful CheckFeatures: " + components);
                    }
                    ShowMessage(components, false, Properties.Resources.CHECK_FEATURES);
                }
                else
                {
                    Log.WriteLine("CheckFeatures error code: " + licenseError);
                    // Failures reuse the same error-to-text mapping as activation, under the Check
                    // Features caption.
                    ShowMessage(ErrorStrings.GetStringForError((ESError)licenseError), true, Properties.Resources.CHECK_FEATURES);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("CheckFeatures exception: " + ex.ToString());
                Mouse.OverrideCursor = null;
                ShowMessage(ex.Message, true, Properties.Resources.CHECK_FEATURES);
            }
        }

        /// <summary>
        /// Copies the request file produced by the failed online activation into a folder the user
        /// chooses, then opens that folder.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If called before an offline error, this only writes a log line and returns
                // without telling the user.
                if (string.IsNullOrEmpty(requestFilePath))
                {
                    Log.WriteLine("Request file path not set when attempting to save request file.");
                    return;
                }
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
                folderBrowserDialog.Description = Properties.Resources.OFFLINE_REQUEST_SAVE_FILE;
                // Browsing is rooted at My Computer, with Documents preselected.
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                folderBrowserDialog.SelectedPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var folderName = folderBrowserDialog.SelectedPath;
                    // The copy keeps the request file's original name.
                    string requestFileName = Path.GetFileName(requestFilePath);
                    string requestCopyName = Path.Combine(folderName, requestFileName);
                    // Any existing copy is deleted first. If it still exists afterwards, that is
                    // logged, and Copy with overwrite set to true still replaces it.
                    if (File.Exists(requestCopyName))
                    {
                        File.Delete(requestCopyName);
                        if (File.Exists(requestCopyName))
                        {
                            Log.WriteLine("Failed to remove existing request file before creating new request.");
                        }
                    }
                    File.Copy(requestFilePath, requestCopyName, true);                    
                    // Opens the destination folder in the shell so the user can find the copied
                    // file.
                    Process.Start(folderName);
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Builds the offline instructions from runs, links and two buttons in one modal dialog.
        /// The buttons call SaveButton_Click and BrowseButton_Click while that dialog stays open.
        /// </summary>
        private void ShowOfflineMessage()
        {
            dialogShade.Visibility = Visibility.Visible;
            var activation = Properties.Resources.ACTIVATION;
            string prePopFolder = Requests.FolderPath;
            // Uri needs an absolute path here; a relative folder path would throw
            // UriFormatException.
            var folderLink1 = new Hyperlink(new Run(prePopFolder)) { NavigateUri = new Uri(prePopFolder) };
            folderLink1.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
            var activationPortalLink = new Hyperlink(new Run("https://activation.licensing.example")) { NavigateUri = new Uri("https://activation.licensing.example"), FontWeight=FontWeights.Bold };
            activationPortalLink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
            var supportPageLink = new Hyperlink(new Run(Properties.Resources.OFFLINE_ACTIVATION_SUPPORT_LINK_TEXT)) { NavigateUri = new Uri("https://support.licensing.example/s/article/Licensing-Firewall-Whitelist-SelteviaLM"), FontWeight = FontWeights.Bold };
            supportPageLink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
            // The fixed height of 310 leaves room for the instruction text and the two buttons
            // below it.
            var warningDialog = new WarningDialog() { IsError = false, Height = 310 };
            warningDialog.Inlines.Clear();
            warningDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_1));
            warningDialog.Inlines.Add(supportPageLink);
            // The ACTIVATION resource string fills the placeholder in both the second and the
            // third message.
            string infoMessage2 = Environment.NewLine + Environment.NewLine + string.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_2, activation);
            warningDialog.Inlines.Add(new Run(infoMessage2));
            var createMessage = new Run(Properties.Resources.CREATE_REQUEST_FILE);
            createMessage.FontWeight = FontWeights.Bold;
            warningDialog.Inlines.Add(createMessage);
            string infoMessage3 = string.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_3, activation);
            warningDialog.Inlines.Add(new Run(infoMessage3));
            warningDialog.Inlines.Add(activationPortalLink);
            warningDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_4));
            var openMessage = new Run(Properties.Resources.OPEN_OFFLINE_LICENSE);
            openMessage.FontWeight = FontWeights.Bold;
            warningDialog.Inlines.Add(openMessage);
            warningDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_5 + Environment.NewLine + Environment.NewLine));
            Button openOfflineLicenseButton = new Button();
            openOfflineLicenseButton.Content = Properties.Resources.OPEN_OFFLINE_LICENSE;
            openOfflineLicenseButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            openOfflineLicenseButton.FontWeight = FontWeights.Bold;
            openOfflineLicenseButton.FontSize = 12;
            openOfflineLicenseButton.Padding = new Thickness(8);
            openOfflineLicenseButton.Margin = new Thickness(8);
            openOfflineLicenseButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            openOfflineLicenseButton.Width = 200;
            openOfflineLicenseButton.Click += new RoutedEventHandler(BrowseButton_Click);
            Button saveRequestFileButton = new Button();
            saveRequestFileButton.Content = Properties.Resources.CREATE_REQUEST_FILE;
            saveRequestFileButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            saveRequestFileButton.FontWeight = FontWeights.Bold;
            saveRequestFileButton.FontSize = 12;
            saveRequestFileButton.Padding = new Thickness(8);
            saveRequestFileButton.Margin = new Thickness(8);
            saveRequestFileButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            saveRequestFileButton.Width = 200;
            saveRequestFileButton.Click += new RoutedEventHandler(SaveButton_Click);
            // The save button is added before the open button, matching the order of the steps in
            // the text.
            warningDialog.Inlines.Add(saveRequestFileButton);
            warningDialog.Inlines.Add(openOfflineLicenseButton);
            warningDialog.ShowDialog();
            dialogShade.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Allows a copy effect only when files are dragged; other data keeps the default effect.
        /// </summary>
        private void WndDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
            }
        }

        private void WndDragDrop(object sender, DragEventArgs e)
        {
            // Acts only on a drop of exactly one file. Multiple files, a missing file list or a
            // file that fails IsLicenseFile are ignored without a message.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null && files.Length == 1)
            {
                var file = files[0];
                if (CmlInstaller.IsLicenseFile(file))
                {
                    // Installs the file the same way as BrowseButton_Click, with the same success
                    // and failure handling.
                    var cmlResult = CmlInstaller.InstallNetwork(file);
                    if (cmlResult == CmlInstallResult.Success)
                    {
                        ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                        ESWindow.Terminate(0); //success
                    }
                    else
                    {
                        Log.WriteLine("Server Activate failed to deploy offline CML: " + cmlResult.ToString());
                        ShowMessage(Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                    }
                }
            }
        }

        private void WndDragLeave(object sender, DragEventArgs e)
        {           
        }

        /// <summary>
        /// Shows one modal WarningDialog above a shade. A null caption keeps the dialog's own
        /// caption, and Topmost keeps the dialog in front while it blocks.
        /// </summary>
        private void ShowMessage(string message, bool isError, string caption = null)
        {
            dialogShade.Visibility = Visibility.Visible;
            var messageDialog = new WarningDialog();
            if (caption != null)
            {
                messageDialog.Caption = caption;
            }
            messageDialog.IsError = isError;
            messageDialog.Message = message;
            messageDialog.Topmost = true;
            messageDialog.ShowDialog();
            dialogShade.Visibility = Visibility.Hidden;
        }
    }
}
