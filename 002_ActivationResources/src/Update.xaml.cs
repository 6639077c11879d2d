/*
 * Runs a licence-update window in which the user types a 16- or 20-character activation code
 * across up to five four-character boxes and then sends an update request through
 * ESLibraryManaged. The constructor fills the labels and any given code, and the code boxes keep
 * the Update button enabled only while their lengths form a whole code. A successful request shows
 * a message and then calls ESWindow.Terminate(0). An offline error instead keeps the request file
 * path the library returned and opens a guide with buttons that save that request file or install
 * a .cml licence file. Dropping a single .cml file on the window installs it the same way as
 * browsing for one.
 */
namespace ActivationResources
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Navigation;
    using System.Windows.Shapes;
    using System.IO;
    using System.Threading;
    using System.Security.Policy;
    using System.Diagnostics;
    using EntitlementServices;
    using System.Windows.Forms;
    using TextBox = System.Windows.Controls.TextBox;
    using MessageBox = System.Windows.Forms.MessageBox;
    using UserControl = System.Windows.Controls.UserControl;
    using DialogResult = System.Windows.Forms.DialogResult;
    using Button = System.Windows.Controls.Button;
    using HorizontalAlignment = System.Windows.HorizontalAlignment;

    public partial class Update : Window
    {
        /// <summary>
        /// One library instance per window, created in the constructor and used only by the Update
        /// click.
        /// </summary>
        ESLibraryManaged esLib;

        string productID, fullVersion, releaseDate, activationCode;
        bool isNetwork;
        string machineKey;
        /// <summary>
        /// Starts empty and is chosen again on every Update click, so a dongle that is plugged in
        /// after the window opens is still picked up.
        /// </summary>
        string dongleSN;
        /// <summary>
        /// Holds the dongleSN constructor argument, which overrides the detected dongle whenever it
        /// is not blank.
        /// </summary>
        string dongleSN_LicenseManager;
        string logPath;
        /// <summary>
        /// Null until an Update request returns an offline error; SaveButton_Click does nothing but
        /// log while it is still empty.
        /// </summary>
        string requestFilePath;
        /// <summary>
        /// Set for the length of one Update click so that a second click arriving during that run
        /// returns at once.
        /// </summary>
        bool isProcessing;

        /// <summary>
        /// Every argument is optional, so a bare Update() gives empty strings throughout and no
        /// prefilled code.
        /// </summary>
        public Update(string productID = "", string fullVersion = "", string releaseDate = "",
            bool isNetwork = false, string machineKey = "", string dongleSN = "", string activationCode = "", string logPath = "")
        {
            this.productID = productID;
            this.fullVersion = fullVersion;
            this.releaseDate = releaseDate;
            this.isNetwork = isNetwork;
            this.machineKey = machineKey;
            this.dongleSN = string.Empty;
            this.dongleSN_LicenseManager = dongleSN;
            this.logPath = logPath;

            this.activationCode = activationCode;
            this.requestFilePath = null;
            this.esLib = new ESLibraryManaged();

            // InitializeComponent must run before the ActivationCode setter and checkOKEnabled,
            // because both read or write the code text boxes that it creates.
            InitializeComponent();
            InitializeResources();
            ActivationCode = activationCode;
            InitializeProductInfo();
            // The paste handler is attached only to the first box, so a pasted full code is spread
            // across all boxes only when it is pasted there.
            System.Windows.DataObject.AddPastingHandler(this.txtCode1, OnPaste);
            checkOKEnabled();
        }

        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;

            lblHeading.Content = Properties.Resources.UPDATE_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnUpdate.Content = Properties.Resources.UPDATE_BUTTON;
            lblProduct.Content = Properties.Resources.PRODUCT;
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
        }

        /// <summary>
        /// A failure in the name lookup is logged and shown, and the window is still built with its
        /// default product label.
        /// </summary>
        private void InitializeProductInfo()
        {
            try
            {
                // The four spaces, plus the one that getFormattedText adds, push the product name
                // away from the bold label.
                lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
            }
            catch (Exception e)
            {
                Log.WriteLine("Exception initializing Update: " + e.Message);
                System.Windows.MessageBox.Show("InitializeProductInfoError: " + e.Message);
            }
        }

        /// <summary>
        /// The getter rebuilds the code from the text boxes, so typed edits win over the stored
        /// activationCode field.
        /// </summary>
        public string ActivationCode
        {
            get
            {
                return GetActivationCode();
            }
            set
            {
                try
                {
                    activationCode = value;
                    // Dashes are removed first, so "ABCD-EFGH-IJKL-MNOP" becomes 16 characters and
                    // goes into four boxes as ABCD, EFGH, IJKL and MNOP.
                    if (activationCode.Contains("-"))
                    {
                        activationCode = activationCode.Replace("-", "");
                    }

                    // Any other length, such as 19 after the dashes are removed, leaves every box
                    // as it was and only updates the field. A null value throws at Contains, and
                    // the catch block logs it and shows it.
                    if (activationCode.Length == 16 || activationCode.Length == 20)
                    {
                        txtCode1.Text = (activationCode.Substring(0, 4));
                        txtCode2.Text = (activationCode.Substring(4, 4));
                        txtCode3.Text = (activationCode.Substring(8, 4));
                        txtCode4.Text = (activationCode.Substring(12, 4));
                        if (activationCode.Length == 20)
                        {
                            txtCode5.Text = (activationCode.Substring(16, 4));
                        }
                        checkOKEnabled();
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLine("Exception setting ActivationCode: " + e.Message);
                    System.Windows.MessageBox.Show(e.Message);
                }
            }
        }

        protected string GetActivationCode()
        {
            // The boxes are joined with no separators, giving 16 characters, or 20 when the fifth
            // box is not blank.
            string activationCode = (txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text);
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
            {
                activationCode += txtCode5.Text;
            }
            return activationCode;
        }

        /// <summary>
        /// Example: boxes of 4, 4, 4, 4 and 0 characters enable the button, and 4, 4, 4, 4 and 2
        /// disable it. The length is counted whatever the characters are.
        /// </summary>
        private void checkOKEnabled()
        {
            btnUpdate.IsEnabled = (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 4 && txtCode3.Text.Length == 4 && txtCode4.Text.Length == 4 &&
                (txtCode5.Text.Length == 0 || txtCode5.Text.Length == 4));
        }

        /// <summary>
        /// Builds a TextBlock with a bold run followed by a normal-weight run, and puts one space
        /// between them.
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {
            return new TextBlock
            {
                Inlines =
                {
                    new Run(bold) { FontWeight = System.Windows.FontWeights.Bold },
                    new Run(" "+regular) { FontWeight = System.Windows.FontWeights.Normal}
                }
            };
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (isProcessing)
                return;

            isProcessing = true;
            // The wait cursor covers the dongle lookup and the library call, which run on the UI
            // thread.
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                dongleSN = SelteviaUtils.DongleID;
                // A dongle serial from the constructor is preferred over the one the utility class
                // detects.
                if (!string.IsNullOrWhiteSpace(this.dongleSN_LicenseManager))
                {
                    dongleSN = this.dongleSN_LicenseManager;
                }

                string dongleList;
                int numDongles = SelteviaUtils.GetDongleIDs(out dongleList);
                // With more than one dongle present the request is stopped before any request data
                // is built.
                if (numDongles > 1)
                {
                    ShowMessage(Properties.Resources.MULTIPLE_DONGLES_CONNECTED, true);
                    return;
                }

                // requestData is passed by ref so that the library can fill in requestFilePath,
                // which the offline branch below reads.
                ManagedRequestData requestData = new ManagedRequestData();
                requestData.activationCode = ActivationCode;
                requestData.productID = productID;
                requestData.fullVersion = fullVersion;
                requestData.releaseDate = releaseDate;
                requestData.isNetwork = isNetwork;
                requestData.machineKey = machineKey;
                requestData.dongleSN = dongleSN;
                requestData.ipAddress = Requests.GetIPAddress();
                // The locale is the UI culture name, such as "en-US", not the formatting culture.
                requestData.locale = Thread.CurrentThread.CurrentUICulture.Name;
                requestData.logPath = logPath;

                // A non-null Requests.ErrorDebug is used as the return code, and esLib.Update is
                // never called in that case.
                int returnCode = Requests.ErrorDebug ?? esLib.Update(ref requestData);

                System.Windows.Input.Mouse.OverrideCursor = null;

                if (returnCode == (int)ESError.ES_SUCCESS)
                {
                    // ShowMessage blocks until the user closes the dialog, so Terminate runs only
                    // after the success message has been seen.
                    ShowMessage(isNetwork ? Properties.Resources.NETWORK_UPDATE_SUCCESS : Properties.Resources.UPDATE_SUCCESS, false);
                    ESWindow.Terminate(0);
                }
                else if (ErrorStrings.IsOfflineError((ESError)returnCode))
                {
                    // The path is kept before the offline guide opens, because that guide's save
                    // button reads it through SaveButton_Click.
                    requestFilePath = requestData.requestFilePath;
                    ShowOfflineMessage();
                }
                else
                {
                    ShowMessage(ErrorStrings.GetStringForError((ESError)returnCode), true);
                }
            }
            catch(Exception ex)
            {
                Log.WriteLine("Update - Exception: " + ex.Message);
                System.Windows.Input.Mouse.OverrideCursor = null;
                ShowMessage(ex.Message, true);
            }
            finally
            {
                isProcessing = false;
            }
        }

        /// <summary>
        /// Copies the request folder path to the clipboard when the user releases the left mouse
        /// button over the container that raises this event.
        /// </summary>
        private void Container_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Clipboard.SetText(Requests.FolderPath);
        }

        /// <summary>
        /// Shared by every hyperlink in the offline guide. The URI is handed to the shell, so a
        /// folder path opens a file browser and a web address opens a browser.
        /// </summary>
        private void FolderLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.ToString()) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
            // The event is marked handled even when launching fails, so the hyperlink does no
            // further navigation of its own.
            e.Handled = true;
        }

        /// <summary>
        /// Called from the offline guide's open-licence button while that modal guide is still
        /// open.
        /// </summary>
        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog dlgOpen = new Microsoft.Win32.OpenFileDialog();
                dlgOpen.Filter = Properties.Resources.LICENSE_FILE + " (*.cml)|*.cml";
                dlgOpen.Title = Properties.Resources.OPEN_OFFLINE_LICENSE;
                dlgOpen.DefaultExt = "cml";
                dlgOpen.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (dlgOpen.ShowDialog() == true)
                {
                    // A file that fails the licence check is never passed to the installer.
                    if (CmlInstaller.IsLicenseFile(dlgOpen.FileName))
                    {
                        // A network install takes only the file, while a local install also ties
                        // it to this window's productID.
                        CmlInstallResult result = isNetwork ? CmlInstaller.InstallNetwork(dlgOpen.FileName)
                            : CmlInstaller.InstallLocal(dlgOpen.FileName, productID);
                        if (result == CmlInstallResult.Success)
                        {
                            ShowMessage(Properties.Resources.OFFLINE_UPDATE_SUCCESS, false);
                            ESWindow.Terminate(0);
                        }
                        else
                        {
                            Log.WriteLine("Update failed to deploy offline CML: " + result.ToString());
                            ShowMessage(Properties.Resources.OFFLINE_UPDATE_ERROR, true);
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

        /// <summary>
        /// Both close handlers shut down the whole application rather than closing only this
        /// window.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }

        private void txtCode1_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Focus moves on only when the next box is empty, so correcting an earlier group does
            // not jump into a group that is already filled.
            if (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 0)
            {
                txtCode2.Focus();
            }
        }

        private void txtCode2_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4 && txtCode3.Text.Length == 0)
            {
                txtCode3.Focus();
            }
        }

        private void txtCode3_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4 && txtCode4.Text.Length == 0)
            {
                txtCode4.Focus();
            }
        }

        private void txtCode4_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The fifth box gets focus only while it is visible, because 16-character codes may
            // leave it hidden.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0)
            {
                txtCode5.Focus();
            }
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.SourceDataObject.GetDataPresent(System.Windows.DataFormats.UnicodeText, true))
            {
                // Only Unicode text is handled. The whole clipboard string goes through the
                // ActivationCode setter, so it changes the boxes only when it is 16 or 20
                // characters once the dashes are removed.
                string fullText = e.SourceDataObject.GetData(System.Windows.DataFormats.UnicodeText) as string;
                ActivationCode = fullText;
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This handler is reachable only from the offline guide, which is opened after
                // requestFilePath has been set.
                if(string.IsNullOrEmpty(requestFilePath))
                {
                    Log.WriteLine("Request file path not set when attempting to save request file.");
                    return;
                }

                System.Windows.Forms.FolderBrowserDialog dlgOpen = new System.Windows.Forms.FolderBrowserDialog();
                dlgOpen.Description = Properties.Resources.OFFLINE_REQUEST_SAVE_FILE;
                dlgOpen.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgOpen.SelectedPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (dlgOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    String savePath = dlgOpen.SelectedPath;

                    // The copy keeps the request file's original name and puts it in the chosen
                    // folder.
                    String requestFileName = System.IO.Path.GetFileName(this.requestFilePath);
                    String newFilePath = System.IO.Path.Combine(savePath, requestFileName);
                    // Full paths are compared without regard to case, so choosing the folder that
                    // already holds the request file skips the copy instead of copying the file
                    // onto itself.
                    if (!string.Equals(System.IO.Path.GetFullPath(newFilePath), System.IO.Path.GetFullPath(this.requestFilePath), StringComparison.OrdinalIgnoreCase))
                    {
                        if (System.IO.File.Exists(newFilePath))
                        {
                            // Any file of the same name in the target folder is deleted first, and
                            // if it is still there afterwards that is only logged, because the
                            // copy below overwrites anyway.
                            System.IO.File.Delete(newFilePath);
                            if (System.IO.File.Exists(newFilePath))
                            {
                                Log.WriteLine("Failed to remove existing request file before creating new request.");
                            }
                        }
                        System.IO.File.Copy(this.requestFilePath, newFilePath, true);
                    }

                    // The chosen folder is opened after the copy, and also when the copy was
                    // skipped.
                    System.Diagnostics.Process.Start(savePath);
                }
            }
            catch(Exception ex)
            {
                ShowMessage(ex.Message, true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
            }
            e.Handled = true;
        }

        private void WndUpdate_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Window.DragMove throws unless the left button is down, so the drag starts only on a
            // left press.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void WndDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            // Without this the drop effect stays at its default and the window does not show a
            // copy cursor for dragged files.
            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
                e.Effects = System.Windows.DragDropEffects.Copy;
        }

        private void WndDragDrop(object sender, System.Windows.DragEventArgs e)
        {
            String[] fromExplorer = (String[])e.Data.GetData(System.Windows.DataFormats.FileDrop);
            // Only a drop of exactly one file is handled. A drop of several files, or of one file
            // that fails the licence check, does nothing and shows no message.
            if (fromExplorer != null && fromExplorer.Length == 1)
            {
                String filePath = fromExplorer[0];

                if (CmlInstaller.IsLicenseFile(filePath))
                {
                    CmlInstallResult result = isNetwork ? CmlInstaller.InstallNetwork(filePath)
                        : CmlInstaller.InstallLocal(filePath, productID);
                    if (result == CmlInstallResult.Success)
                    {
                        ShowMessage(Properties.Resources.OFFLINE_UPDATE_SUCCESS, false);
                        ESWindow.Terminate(0);
                    }
                    else
                    {
                        Log.WriteLine("Update failed to deploy offline CML: " + result.ToString());
                        ShowMessage(Properties.Resources.OFFLINE_UPDATE_ERROR, true);
                    }
                }
            }
        }

        private void WndDragLeave(object sender, System.Windows.DragEventArgs e)
        {
        }

        /// <summary>
        /// Puts the shade over this window, builds the offline guide as one run of inline text,
        /// links and buttons, and shows it modally.
        /// </summary>
        private void ShowOfflineMessage()
        {
            dialogShade.Visibility = Visibility.Visible;

            String dialogHeading = Properties.Resources.UPDATE;

            String requestFolderLink = Requests.FolderPath;
            // new Uri needs Requests.FolderPath to be an absolute path, or the constructor throws
            // here.
            var requestFolderLinkLauncher = new Hyperlink(new Run(requestFolderLink)) { NavigateUri = new Uri(requestFolderLink) };
            requestFolderLinkLauncher.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);

            var applinkLauncher = new Hyperlink(new Run("https://activation.vendor.example")) { NavigateUri = new Uri("https://activation.vendor.example"), FontWeight = System.Windows.FontWeights.Bold };
            applinkLauncher.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);

            var supportlinkLauncher = new Hyperlink(new Run(Properties.Resources.OFFLINE_ACTIVATION_SUPPORT_LINK_TEXT)) { NavigateUri = new Uri("https://support.vendor.example/s/article/Licensing-Firewall-Whitelist-SelteviaLM"), FontWeight = System.Windows.FontWeights.Bold };
            supportlinkLauncher.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);

            WarningDialog offlineDialog = new WarningDialog();
            offlineDialog.IsError = false;
            offlineDialog.Height = 310;
            // Existing inlines are cleared so that the guide contains only the content added
            // below, in the order it is added.
            offlineDialog.Inlines.Clear();
            offlineDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_1));
            offlineDialog.Inlines.Add(supportlinkLauncher);
            // The message 2 and message 3 format strings both receive the localized Update heading
            // as their first argument.
            var msg2 = Environment.NewLine + Environment.NewLine + String.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_2, dialogHeading);
            offlineDialog.Inlines.Add(new Run(msg2));

            Run msg3a = new Run(Properties.Resources.CREATE_REQUEST_FILE);
            msg3a.FontWeight = System.Windows.FontWeights.Bold;
            offlineDialog.Inlines.Add(msg3a);

            String msg3b = String.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_3, dialogHeading);
            offlineDialog.Inlines.Add(new Run(msg3b));
            offlineDialog.Inlines.Add(applinkLauncher);
            offlineDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_4));

            Run msg4 = new Run(Properties.Resources.OPEN_OFFLINE_LICENSE);
            msg4.FontWeight = System.Windows.FontWeights.Bold;
            offlineDialog.Inlines.Add(msg4);

            String msg5 = Properties.Resources.OFFLINE_REQUEST_MESSAGE_5 + Environment.NewLine + Environment.NewLine;
            offlineDialog.Inlines.Add(new Run(msg5));

            // Both buttons share the same size and style so that they line up side by side inside
            // the guide text.
            System.Windows.Controls.Button btnOfflineLicense = new Button {
                Content = Properties.Resources.OPEN_OFFLINE_LICENSE, HorizontalContentAlignment = HorizontalAlignment.Center,
                FontWeight = System.Windows.FontWeights.Bold, FontSize = 12, Padding = new Thickness(8, 8, 8, 8), Margin = new Thickness(8, 8, 8, 8),
                HorizontalAlignment = HorizontalAlignment.Stretch, Width = 200};
            btnOfflineLicense.Click += new RoutedEventHandler(BrowseButton_Click);

            System.Windows.Controls.Button btnRequest = new Button
            {
                Content = Properties.Resources.CREATE_REQUEST_FILE, HorizontalContentAlignment = HorizontalAlignment.Center,
                FontWeight = System.Windows.FontWeights.Bold, FontSize = 12, Padding = new Thickness(8, 8, 8, 8), Margin = new Thickness(8, 8, 8, 8),
                HorizontalAlignment = HorizontalAlignment.Stretch, Width = 200
            };
            // The request button is created second but added first, so it appears before the
            // open-licence button.
            btnRequest.Click += new RoutedEventHandler(SaveButton_Click);
            offlineDialog.Inlines.Add(btnRequest);

            offlineDialog.Inlines.Add(btnOfflineLicense);

            // The shade stays visible until the guide closes. A successful install started from
            // the guide's buttons reaches ESWindow.Terminate while the guide is still open.
            offlineDialog.ShowDialog();
            dialogShade.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shows a modal, topmost WarningDialog over a visible shade, and hides the shade again
        /// when the dialog closes. Callers rely on it blocking until then.
        /// </summary>
        private void ShowMessage(string message, bool isError)
        {
            dialogShade.Visibility = Visibility.Visible;
            WarningDialog warningDialog = new WarningDialog();
            warningDialog.IsError = isError;
            warningDialog.Message = message;
            warningDialog.Topmost = true;
            warningDialog.ShowDialog();
            dialogShade.Visibility = Visibility.Hidden;
        }
    }
}
