/*
 * Lets the user enter a 16- or 20-character activation code across four or five four-character
 * boxes and submit it together with a machine key, dongle serial and log path. Typing, pasting and
 * assigning ActivationCode all fill the same boxes, and checkOKEnabled reruns after each, so
 * Activate is enabled only when every group is complete. Clicking Activate calls the entitlement
 * library, or takes a preset value from Requests.ErrorDebug. On success it hands off to
 * Winform.ESWindow.Terminate. Offline, dongle and other errors each show a WarningDialog over a
 * visible shade. A background worker's result can fill the code while the boxes are still empty.
 */
using EntitlementServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for ServerActivate.xaml
    /// </summary>
    public partial class ServerActivate : Window
    {
        /// <summary>
        /// Passed unchanged to lib.Activate; only the constructor sets it.
        /// </summary>
        private string machineKey;
        /// <summary>
        /// Starts as the constructor argument but is overwritten in btnActivate_Click whenever a
        /// dongle reports its plug ID. The new value stays for later clicks and for the code 29
        /// message.
        /// </summary>
        private string dongleSN;
        private string logPath;

        /// <summary>
        /// Set on entry to btnActivate_Click and cleared in its finally block, so a click that
        /// arrives while an activation is still in progress returns at once.
        /// </summary>
        private bool isProcessing = false;

        public ServerActivate( string machineKey = "", string dongleSN = "", string logPath = "" )
        {
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.logPath = logPath;

            InitializeComponent();
            InitializeResources();
            InitializeProductInfo();

            // paste the activation code into the textfields individually
            DataObject.AddPastingHandler( this.txtCode1, OnPaste );

            checkOKEnabled();
        }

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
        /// Reading joins the boxes through GetActivationCode. Writing strips every dash and accepts
        /// only 16 or 20 remaining characters, split into four-character groups. For example,
        /// 'ABCD-EFGH-IJKL-MNOP' has 19 characters, becomes 16 and fills boxes 1 to 4, leaving box
        /// 5 untouched. Any other length is ignored without a message.
        /// </summary>
        public string ActivationCode
        {
            get { return GetActivationCode(); }

            set {
                try
                {
                    string text = value;
                    if (text.Contains("-"))
                    {
                        text = text.Replace("-", "");
                    }
                    if (text.Length != 16 && text.Length != 20)
                    { return; }
                    txtCode1.Text = text.Substring(0, 4);
                    txtCode2.Text = text.Substring(4, 4);
                    txtCode3.Text = text.Substring(8, 4);
                    txtCode4.Text = text.Substring(12, 4);
                    if (text.Length == 20)
                    {
                        txtCode5.Text = text.Substring(16, 4);
                    }
                    checkOKEnabled();
                }
                catch (Exception ex)
                {
                    // A null value throws on Contains and ends up here, shown in a message box
                    // instead of propagating.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Fills the code from a worker result only while the boxes are empty, so it never
        /// overwrites what the user typed. A null or non-string result is ignored.
        /// </summary>
        public void NglWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string result = e.Result as string;
            if (result != null && string.IsNullOrWhiteSpace(this.ActivationCode))
            {
                this.ActivationCode = result;
            }
        }

        protected string GetActivationCode()
        {
            string code = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            // The fifth group is appended only when it holds non-whitespace text, so a
            // 16-character code stays 16 characters long.
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
            {
                code += txtCode5.Text;
            }
            return code;
        }

        private void checkOKEnabled()
        {
            // Accepts an empty fifth box for a 16-character code or exactly four characters for a
            // 20-character code. A partial fifth group, such as two characters, keeps Activate
            // disabled.
            bool is20Code = ( txtCode5.Text.Length == 0 || txtCode5.Text.Length == 4);
            btnActivate.IsEnabled = ( txtCode1.Text.Length == 4 && txtCode2.Text.Length == 4 && txtCode3.Text.Length == 4 && txtCode4.Text.Length == 4 && is20Code ); 
        }
             
        private void btnActivate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (isProcessing)
            {
                // if another worker thread is active, quit  WI570263
                return;
            }
            // Set before the try so that the finally block always clears it, including after an
            // exception.
            isProcessing = true;

            try
            {
                ESLibraryManaged lib = new ESLibraryManaged();
                Mouse.OverrideCursor = Cursors.Wait;
                int returnCode = 0;
                string detail = String.Empty;

                // A dongle plug ID read here takes priority over the serial given to the
                // constructor; if the read fails, the previous value is kept.
                if (DongleTool.IsAvailable)
                {
                    string ds = string.Empty;
                    if (DongleTool.GetPlugID(out ds))
                    {
                        dongleSN = ds;
                    }
                }

                int nErrorDebug;
                // When Requests.ErrorDebug has a value, that value becomes the result and
                // lib.Activate is not called. Otherwise the library result is used, and the call
                // also fills returnCode and detail for the code 30 message.
                nErrorDebug = (int)(Requests.ErrorDebug == null ? lib.Activate(GetActivationCode(), "", "", true, machineKey, dongleSN, null, null, null, null, null, null, null, null, false, logPath, ref returnCode, ref detail) : Requests.ErrorDebug);

                // The wait cursor is cleared before any dialog opens, so the modal boxes show a
                // normal pointer.
                Mouse.OverrideCursor = null;
                if (nErrorDebug == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTIVATION_SUCCESS);
                    // Success goes to Winform.ESWindow.Terminate(0) instead of closing only this
                    // window.
                    Winform.ESWindow.Terminate(0);
                }
                else if (ErrorStrings.IsOfflineError((ESError)nErrorDebug))
                {
                    // The shade is made visible before the modal dialog and hidden after
                    // ShowDialog returns, the same pattern every error branch follows.
                    this.dialogShade.Visibility = System.Windows.Visibility.Visible;
                    WarningDialog warningDialog = new WarningDialog();
                    string s = Requests.FolderPath;
                    // The folder path serves as both link text and target, so it must form a valid
                    // absolute Uri; otherwise the constructor throws and the outer catch reports
                    // it.
                    Hyperlink hl_file = new Hyperlink(new Run(s)) { NavigateUri = new Uri(s) };
                    hl_file.RequestNavigate += FolderLink_RequestNavigate;
                    Hyperlink hl_url = new Hyperlink(new Run(@"https://activation.vendor.example")) { NavigateUri = new Uri(@"https://activation.vendor.example"), FontWeight = FontWeights.Bold };
                    hl_url.RequestNavigate += FolderLink_RequestNavigate;
                    InlineUIContainer container;
                    container = new InlineUIContainer();
                    // A 16x16 copy icon made from a resource bitmap. Clicking it copies the folder
                    // path through Container_MouseLeftButtonUp, which is attached to the
                    // button-down event despite its name.
                    Image img = new Image();
                    ToolTip tt = new ToolTip();
                    tt.Content = Properties.Resources.COPY_STR;
                    img.Width = 16;
                    img.Height = 16;
                    img.Stretch = System.Windows.Media.Stretch.UniformToFill;
                    img.ToolTip = tt;
                    ImageSource src = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                        Properties.Resources.Copy.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
                    img.Source = src;
                    img.MouseLeftButtonDown += Container_MouseLeftButtonUp;

                    // Clearing first removes any default text. The inlines then read: offline
                    // notice, site link, upload instruction naming the file, folder link, copy
                    // icon and closing text.
                    warningDialog.Inlines.Clear();
                    warningDialog.Inlines.Add(new Run(Properties.Resources.WORKING_OFFLINE + System.Environment.NewLine + System.Environment.NewLine+ Properties.Resources.OFFLINE_ACTIVATION_1));
                    warningDialog.Inlines.Add(hl_url);
                    warningDialog.Inlines.Add(String.Format(Properties.Resources.OFFLINE_UPLOAD, "activate.file"));
                    warningDialog.Inlines.Add(hl_file);
                    warningDialog.Inlines.Add(new Run(" "));
                    warningDialog.Inlines.Add(img);
                    warningDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_ACTIVATION_2));

                    warningDialog.ShowDialog();
                    this.dialogShade.Visibility = System.Windows.Visibility.Hidden;
                } 
                else if ( (int)nErrorDebug == 29 ) // FENDELOR_DONGLE_LIST
                {
                    // The code 29 message template receives the dongle serial as its single format
                    // argument.
                    string s = String.Format(ErrorStrings.GetStringForError((ESError)nErrorDebug), dongleSN);
                    this.dialogShade.Visibility = System.Windows.Visibility.Visible;
                    WarningDialog warningDialog = new WarningDialog() { IsError = true, Message = s };
                    warningDialog.ShowDialog();
                    this.dialogShade.Visibility = System.Windows.Visibility.Hidden;
                }
                else if ( (int)nErrorDebug == 30 ) // FENDELOR_DONGLE_DUPLICATE
                {
                    // The code 30 template takes the library's returnCode and detail as format
                    // arguments 0 and 1.
                    string s = String.Format(ErrorStrings.GetStringForError((ESError)nErrorDebug), returnCode, detail);
                    this.dialogShade.Visibility = System.Windows.Visibility.Visible;
                    WarningDialog warningDialog = new WarningDialog() { IsError = true, Message = s };
                    warningDialog.ShowDialog();
                    this.dialogShade.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.dialogShade.Visibility = System.Windows.Visibility.Visible;
                    WarningDialog warningDialog = new WarningDialog() { IsError = true, Message = ErrorStrings.GetStringForError((ESError)nErrorDebug) };
                    warningDialog.ShowDialog();
                    this.dialogShade.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while building the offline dialog, resets
                // the cursor and is shown as an error dialog with the same shade handling.
                Mouse.OverrideCursor = null;
                this.dialogShade.Visibility = System.Windows.Visibility.Visible;
                WarningDialog warningDialog = new WarningDialog() { IsError = true, Message = ex.Message };
                warningDialog.ShowDialog();
                this.dialogShade.Visibility = System.Windows.Visibility.Hidden;
            }
            finally
            {
                // let this or another worker thread become active now   WI570263
                isProcessing = false;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing calls Winform.ESWindow.Terminate(0) instead of Close, unlike the purchase
            // window.
            Winform.ESWindow.Terminate(0);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Winform.ESWindow.Terminate(0);
        }
        private void btnHelp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                // Only Unicode text, with conversion allowed, is handled; other formats are
                // skipped. The text is normalized and split exactly as in the ActivationCode
                // setter.
                if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
                    if (text.Contains("-"))
                    {
                        text = text.Replace("-", "");
                    }
                    if (text.Length != 16 && text.Length != 20)
                    { return; }
                    txtCode1.Text = text.Substring(0, 4);
                    txtCode2.Text = text.Substring(4, 4);
                    txtCode3.Text = text.Substring(8, 4);
                    txtCode4.Text = text.Substring(12, 4);
                    if (text.Length == 20)
                    {
                        txtCode5.Text = text.Substring(16, 4);
                    }
                    checkOKEnabled();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtCode1_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Moves focus forward once the group is full, but only when the next box is empty, so
            // editing an already filled code does not jump between boxes.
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

            // Moves on to the fifth box only when that box is visible and still empty.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0)
            {
                txtCode5.Focus();
            }
        }

        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void Container_MouseLeftButtonUp(object sender,
        MouseButtonEventArgs e)
        {
            // Copies the same folder path that the offline dialog shows as its file link.
            Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender,
        RequestNavigateEventArgs e)
        {
            try
            {
                // Opens the link target through the shell for both the folder path and the web
                // address. Failures show the full exception text, and setting Handled stops
                // further navigation handling.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            e.Handled = true;
        }
    }
}
