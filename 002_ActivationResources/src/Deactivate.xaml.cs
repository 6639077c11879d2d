/*
 * Runs the deactivation window, which collects an activation code typed or pasted into four or
 * five four-character boxes, shows the product and version labels, and passes a request built from
 * the constructor arguments to the entitlement library. Every text change or code assignment
 * re-checks whether the Deactivate button may be enabled. On success it reports and terminates; on
 * an offline error it keeps the request file path the library returned and shows a dialog whose
 * button copies that file to a chosen folder. The isProcessing flag stops overlapping clicks, and
 * requestFilePath is the state shared between the click handler and the save button.
 */
using EntitlementServices;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Shapes;
using WinForms = System.Windows.Forms;
namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Deactivate.xaml
    /// </summary>
    public partial class Deactivate : Window
    {
        /// <summary>
        /// Created in the constructor and used only by the Deactivate click handler.
        /// </summary>
        ESLibraryManaged esLib;
        string productID;
        string majorVersion;
        string fullVersion;
        string activationCode;
        string licFileName;
        bool isNetwork;
        string nodeID;
        string logPath;
        /// <summary>
        /// Stays null until a deactivation returns an offline error, and SaveButton_Click does
        /// nothing while it is empty.
        /// </summary>
        string requestFilePath = null;
        /// <summary>
        /// Guards btnDeactivate_Click against running again while a request is in progress.
        /// </summary>
        bool isProcessing = false;
        /// <summary>
        /// Not read anywhere except when it is copied into the request data.
        /// </summary>
        bool isLocalOperation;
        /// <summary>
        /// All arguments default to empty or false, so the window can be built without product
        /// details; the labels then come from whatever ProductNames returns for empty input.
        /// </summary>
        public Deactivate(string productID = "",
                          string majorVersion = "",
                          string fullVersion = "",
                          bool isNetwork = false,
                          string nodeID = "",
                          string activationCode = "",
                          string logPath = "")
        {
            this.productID = productID;
            this.majorVersion = majorVersion;
            this.fullVersion = fullVersion;
            this.isNetwork = isNetwork;
            this.nodeID = nodeID;
            this.logPath = logPath;
            licFileName = "";
            esLib = new ESLibraryManaged();

            // Must run before InitializeResources and the ActivationCode setter, because both
            // write to controls that exist only after the XAML is loaded.
            InitializeComponent();
            InitializeResources();

            // Goes through the property setter, which splits the code into the boxes; a code of
            // the wrong length leaves the boxes empty.
            ActivationCode = activationCode;
            InitializeProductInfo();
            // Intercept pasting of activation code into the txtCode1 TextBox
            DataObject.AddPastingHandler(txtCode1, OnPaste);
            // Sets the initial button state, since the setter skips its own check when the code
            // length is not 16 or 20.
            checkOKEnabled();
        }
        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.DEACTIVATION_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnDeactivate.Content = Properties.Resources.DEACTIVATE_BUTTON;
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
        }
        private void InitializeProductInfo()
        {
            try
            {
                // A failed lookup is logged and shown, but the window still opens with the labels
                // unset.
                lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(majorVersion));
            }
            catch (Exception ex)
            {
                Log.WriteLine("Exception initializing Deactivate: " + ex.Message);
                MessageBox.Show("InitializeProductInfoError: " + ex.Message);
            }
        }
        public string LicFileName
        {
            get
            {
                return licFileName;
            }
            set
            {
                licFileName = value;
            }
        }
        public string ActivationCode
        {
            get
            {
                return GetActivationCode();
            }
            // Dashes are stripped first, so "ABCD-EFGH-IJKL-MNOP" becomes 16 characters and fills
            // the first four boxes. Only 16 or 20 characters are split; any other length is kept
            // in the field but changes no box. A null value throws on Contains and is caught
            // below.
            set
            {
                try
                {
                    activationCode = value;
                    if (activationCode.Contains("-"))
                        activationCode = activationCode.Replace("-", "");
                    if (activationCode.Length != 16 && activationCode.Length != 20) return;
                    this.txtCode1.Text = activationCode.Substring(0, 4);
                    this.txtCode2.Text = activationCode.Substring(4, 4);
                    this.txtCode3.Text = activationCode.Substring(8, 4);
                    this.txtCode4.Text = activationCode.Substring(12, 4);
                    if (activationCode.Length == 20)
                        this.txtCode5.Text = activationCode.Substring(16, 4);
                    checkOKEnabled();
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception setting ActivationCode: " + ex.Message);
                    MessageBox.Show(ex.ToString());
                }
            }
        }
        public bool IsLocalOperation
        {
            get
            {
                return isLocalOperation;
            }

            set
            {
                isLocalOperation = value;
            }
        }
        /// <summary>
        /// The getter of ActivationCode reads the boxes, not the activationCode field, so it
        /// returns what the user currently sees; the fifth box is appended only when it holds
        /// non-whitespace text.
        /// </summary>
        protected string GetActivationCode()
        {
            string code = this.txtCode1.Text + this.txtCode2.Text + this.txtCode3.Text + this.txtCode4.Text;
            if (!string.IsNullOrWhiteSpace(this.txtCode5.Text))
                code += this.txtCode5.Text;
            return code;
        }
        /// <summary>
        /// Enabled only when boxes one to four hold exactly four characters and the fifth is empty
        /// or holds four; for example lengths 4,4,4,3 or a fifth box of 2 keep it disabled.
        /// </summary>
        private void checkOKEnabled()
        {
            this.btnDeactivate.IsEnabled = this.txtCode1.Text.Length == 4
                && this.txtCode2.Text.Length == 4
                && this.txtCode3.Text.Length == 4
                && this.txtCode4.Text.Length == 4
                && (this.txtCode5.Text.Length == 0 || this.txtCode5.Text.Length == 4);
        }
        /// <summary>
        /// Returns a TextBlock with the bold label followed by the regular text after one space.
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {
            var result = new TextBlock();
            result.Inlines.Add(new Run(bold) { FontWeight = FontWeights.Bold });
            result.Inlines.Add(new Run(" " + regular) { FontWeight = FontWeights.Normal });
            return result;
        }
        private void btnDeactivate_Click(object sender, RoutedEventArgs e)
        {
            // A second click while isProcessing is set returns at once; the finally block clears
            // the flag.
            if (isProcessing) { return; } else { isProcessing = true; }
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                ManagedRequestData requestData = new ManagedRequestData();
                requestData.activationCode = ActivationCode;
                requestData.productID = productID;
                requestData.majorVersion = majorVersion;
                requestData.fullVersion = fullVersion;
                requestData.licFileName = LicFileName;
                requestData.isNetwork = isNetwork;
                requestData.nodeID = nodeID;
                requestData.logPath = logPath;
                requestData.isLocalOperation = isLocalOperation;
                // When Requests.ErrorDebug holds an int, that value replaces the library call;
                // otherwise the request is passed by ref so the library can fill fields such as
                // requestFilePath.
                int deactivateResult = (Requests.ErrorDebug is int value) ? value : esLib.Deactivate(ref requestData);
                Mouse.OverrideCursor = null;
                // Zero means success; any other value is cast to ESError to choose the message.
                if (deactivateResult == 0)
                {
                    ShowMessage(isNetwork ? Properties.Resources.NETWORK_DEACTIVATION_SUCCESS
                                          : Properties.Resources.DEACTIVATION_SUCCESS, false);
                    ESWindow.Terminate(0);
                }
                else if (ErrorStrings.IsOfflineError((ESError)deactivateResult))
                {
                    // Stored before the dialog is shown, because the dialog's save button reads
                    // it.
                    requestFilePath = requestData.requestFilePath;
                    ShowOfflineMessage();
                }
                else
                {
                    ShowMessage(ErrorStrings.GetStringForError((ESError)deactivateResult), true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("Deactivate exception: " + ex.Message);
                // The cursor is reset here as well, since an exception can skip the reset after
                // the call.
                Mouse.OverrideCursor = null;
                ShowMessage(ex.Message, true);
            }
            finally
            {
                isProcessing = false;
            }
        }
        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Puts the request folder path on the clipboard.
            Clipboard.SetText(Requests.FolderPath);
        }
        /// <summary>
        /// Shared by all three hyperlinks in the offline dialog; it starts the link's URI with the
        /// shell, shows any failure, and marks the event handled either way.
        /// </summary>
        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            e.Handled = true;
        }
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
        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Re-evaluates the button on every text change.
            checkOKEnabled();
        }
        /// <summary>
        /// Focus moves only when the next box is empty, so editing a full code does not jump
        /// between boxes.
        /// </summary>
        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode1.Text.Length == 4
                && txtCode2.Text.Length == 0)
            {
                txtCode2.Focus();
            }
        }
        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4
               && txtCode3.Text.Length == 0)
            {
                txtCode3.Focus();
            }
        }
        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4
               && txtCode4.Text.Length == 0)
            {
                txtCode4.Focus();
            }
        }
        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // The fifth box is skipped when it is not visible.
            if (txtCode4.Text.Length == 4
               && txtCode5.IsVisible
               && txtCode5.Text.Length == 0)
            {
                txtCode5.Focus();
            }
        }
        /// <summary>
        /// Pasted Unicode text is routed through the ActivationCode setter, so a dashed code is
        /// split across the boxes; pastes without text are ignored.
        /// </summary>
        private void OnPaste(Object sender, DataObjectPastingEventArgs e)
        {
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                return;
            string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            this.ActivationCode = text;
        }
        /// <summary>
        /// Copies the request file into the chosen folder under its existing file name, then opens
        /// that folder.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(requestFilePath))
                {
                    Log.WriteLine("Request file path not set when attempting to save request file.");
                    return;
                }
                WinForms.FolderBrowserDialog folderDialog = new WinForms.FolderBrowserDialog();
                folderDialog.Description = Properties.Resources.OFFLINE_REQUEST_SAVE_FILE;
                folderDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                // The dialog starts in the user's documents folder.
                folderDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (folderDialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    string savePath = folderDialog.SelectedPath;
                    string existingFileName = System.IO.Path.GetFileName(requestFilePath);
                    string newFileLocation = System.IO.Path.Combine(savePath, existingFileName);
                    // An existing file with the same name is deleted first; if it is still there
                    // the failure is only logged and the overwrite copy below is attempted anyway.
                    if (System.IO.File.Exists(newFileLocation))
                    {
                        System.IO.File.Delete(newFileLocation);
                        if (System.IO.File.Exists(newFileLocation))
                        {
                            Log.WriteLine("Failed to remove existing request file before creating new request.");
                        }
                    }
                    System.IO.File.Copy(requestFilePath, newFileLocation, true);
                    Process.Start(savePath);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, delete or copy is shown to the user and logged.
                ShowMessage(ex.Message, true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
            }
            e.Handled = true;
        }

        private void WndDeactivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Left-button presses drag the window.
            if(e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void ShowMessage(string message, bool isError)
        {
            // The shade covers the window only while the modal dialog is open, because ShowDialog
            // blocks until it closes.
            dialogShade.Visibility = System.Windows.Visibility.Visible;
            WarningDialog warningDialog = new WarningDialog();
            warningDialog.IsError = isError;
            warningDialog.Message = message;
            warningDialog.Topmost = true;
            warningDialog.ShowDialog();
            dialogShade.Visibility = System.Windows.Visibility.Hidden;
        }
        private void ShowOfflineMessage()
        {
            dialogShade.Visibility = System.Windows.Visibility.Visible;
            // Substituted into the formatted offline messages below.
            string productName = Properties.Resources.DEACTIVATION;
            var folderLink = new Hyperlink(new Run(Requests.FolderPath)) { NavigateUri = new Uri(Requests.FolderPath) };
            folderLink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
            var link = new Hyperlink(new Run("https://activation.example")) { NavigateUri = new Uri("https://activation.example"), FontWeight = FontWeights.Bold };
            link.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
            var selteviaLmFirewallLink = new Hyperlink(new Run(Properties.Resources.OFFLINE_ACTIVATION_SUPPORT_LINK_TEXT)) { NavigateUri = new Uri("https://support.example/s/article/Licensing-Firewall-Whitelist-SelteviaLM"), FontWeight = FontWeights.Bold };
            selteviaLmFirewallLink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
            // Its default inlines are cleared and replaced by the runs, hyperlinks and save button
            // added below, in display order.
            var warningDialog = new WarningDialog() { IsError = false, Height = 280 };
            warningDialog.Inlines.Clear();
            warningDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_1));
            warningDialog.Inlines.Add(selteviaLmFirewallLink);
            string message2 = Environment.NewLine + Environment.NewLine + String.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_2, productName);
            warningDialog.Inlines.Add(new Run(message2));
            Run boldedText = new Run(Properties.Resources.CREATE_REQUEST_FILE);
            boldedText.FontWeight = FontWeights.Bold;
            warningDialog.Inlines.Add(boldedText);
            string message3 = String.Format(Properties.Resources.OFFLINE_REQUEST_MESSAGE_3, productName);
            warningDialog.Inlines.Add(new Run(message3));
            warningDialog.Inlines.Add(link);
            warningDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_REQUEST_MESSAGE_4_DEACTIVATE + Environment.NewLine + Environment.NewLine));
            Button saveButton = new Button();
            saveButton.Content = Properties.Resources.CREATE_REQUEST_FILE;
            saveButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            saveButton.FontWeight = FontWeights.Bold;
            saveButton.FontSize = 12;
            saveButton.Padding = new Thickness(8);
            saveButton.Margin = new Thickness(8);
            saveButton.HorizontalAlignment = HorizontalAlignment.Center;
            saveButton.Width = 200;
            // The button's handler depends on requestFilePath, which the click handler sets just
            // before calling this method.
            saveButton.Click += new RoutedEventHandler(SaveButton_Click);
            warningDialog.Inlines.Add(saveButton);
            warningDialog.ShowDialog();
            // Runs only after the offline dialog closes, so the shade stays visible for its whole
            // lifetime.
            dialogShade.Visibility = System.Windows.Visibility.Hidden;
        }
    }
}
