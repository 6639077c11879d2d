/*
 * Window that takes an activation code split across four or five 4-character boxes and asks the
 * entitlement library to deactivate the product named by the constructor arguments. The
 * constructor builds the controls, fills localized labels, then spreads any supplied code across
 * the boxes. Typing, pasting and the ActivationCode setter all lead to checkOKEnabled, which
 * decides whether Deactivate can be clicked. A click reads the code back from the boxes and calls
 * esLib.Deactivate. Success ends the process through ESWindow.Terminate, offline errors open an
 * instruction dialog with a folder link and a copy icon, and other errors show their message.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using EntitlementServices;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Deactivate.xaml
    /// </summary>
    public partial class Deactivate : Window
    {
        //Are we processing the request.
        bool isProcessing = false;

        /// <summary>
        /// The constructor captures these values and passes them unchanged to esLib.Deactivate.
        /// licFileName starts empty and changes only through LicFileName.
        /// </summary>
        private ESLibraryManaged esLib;
        private string productID;
        private string versionNumber;
        private string activationCode;
        private string licFileName;
        private bool isNetwork;
        private string nodeID;
        private string logPath;

        public Deactivate(string productID = "", string versionNumber = "", bool isNetwork = false, string nodeID = "", string activationCode = "", string logPath = "")
        {
            this.productID = productID;
            this.versionNumber = versionNumber;
            this.isNetwork = isNetwork;
            this.nodeID = nodeID;
            this.logPath = logPath;
            this.licFileName = "";

            esLib = new ESLibraryManaged();

            // InitializeComponent must run before InitializeResources and the ActivationCode
            // setter, because both write to controls it creates.
            InitializeComponent();
            InitializeResources();

            ActivationCode = activationCode;
            InitializeProductInfo();

            // Only the first box gets a paste handler, so pasting a whole code there fills every
            // box through the ActivationCode setter.
            DataObject.AddPastingHandler(txtCode1, OnPaste);
            // Sets the button state for whatever the supplied code did or did not fill in, so an
            // empty or badly sized code leaves Deactivate disabled.
            checkOKEnabled();

        }

        private void InitializeResources()
        {
            Title = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = ActivationResources.Properties.Resources.DEACTIVATION_DIALOG;
            btnClose.Content = ActivationResources.Properties.Resources.CLOSE_BUTTON;
            btnDeactivate.Content = ActivationResources.Properties.Resources.DEACTIVATE_BUTTON;
            lblActivationCode.Content = ActivationResources.Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = ActivationResources.Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
        }

        private void InitializeProductInfo()
        {
            // If a name or version lookup fails, a message box reports it and construction
            // continues with the labels unset.
            try
            {
                // The four leading spaces plus the space that getFormattedText adds put five
                // spaces between the bold label and the value.
                lblProduct.Content = getFormattedText(ActivationResources.Properties.Resources.PRODUCT,
                    "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = getFormattedText(ActivationResources.Properties.Resources.VERSION,
                    "    " + ProductNames.GetDisplayVersion(versionNumber));
            }
            catch (Exception e)
            {
                MessageBox.Show("InitializeProductInfoError: " + e.Message);
            }
        }

        public string LicFileName
        {
            set
            {
                licFileName = value;
            }

            get
            {
                return licFileName;
            }
        }


        /// <summary>
        /// The getter rebuilds the code from the text boxes, not from the activationCode field, so
        /// it returns whatever the user has since typed.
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
                    // Dashes are removed before the length check. For example,
                    // "ABCD-EFGH-IJKL-MNOP" becomes 16 characters and fills boxes 1 to 4 with four
                    // characters each.
                    if (activationCode.Contains("-"))
                    {
                        activationCode = activationCode.Replace("-", "");
                    }
                    // Any other length changes only the field and leaves the boxes and the button
                    // state as they were. A null value throws in Contains and is reported by the
                    // catch below.
                    if (activationCode.Length == 16 || activationCode.Length == 20)
                    {
                        txtCode1.Text = activationCode.Substring(0, 4);
                        txtCode2.Text = activationCode.Substring(4, 4);
                        txtCode3.Text = activationCode.Substring(8, 4);
                        txtCode4.Text = activationCode.Substring(12, 4);
                        // A 16-character code leaves txtCode5 untouched, so text already in that
                        // box survives.
                        if (activationCode.Length == 20)
                        {
                            txtCode5.Text = activationCode.Substring(16, 4);
                        }
                        checkOKEnabled();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
        }

        protected string GetActivationCode()
        {
            string str = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            // The fifth group is appended only when it holds non-whitespace text, so a blank fifth
            // box yields a 16-character code.
            if (!String.IsNullOrWhiteSpace(txtCode5.Text))
            {
                str += txtCode5.Text;
            }
            return str;
        }

        private void checkOKEnabled()
        {
            // Enabled only when boxes 1 to 4 each hold exactly 4 characters and box 5 holds 0 or
            // 4, which matches the 16- and 20-character forms.
            btnDeactivate.IsEnabled = txtCode1.Text.Length == 4 && txtCode2.Text.Length == 4 && txtCode3.Text.Length == 4 && txtCode4.Text.Length == 4 &&
                (txtCode5.Text.Length == 0 || txtCode5.Text.Length == 4);
        }

        private TextBlock getFormattedText(string bold, string regular)
        {
            // Builds two runs: the bold label, then the value in normal weight with a single
            // leading space.
            TextBlock r = new TextBlock
            {
                Inlines = { new Run($"{bold}") { FontWeight = System.Windows.FontWeights.Bold }, new Run($" {regular}") { FontWeight = System.Windows.FontWeights.Normal } }
            };
            return r;
        }

        private void btnDeactivate_Click(object sender, RoutedEventArgs e)
        {
            //if we are already processing a click, ignore this one.
            if (isProcessing)
            {
                return;
            }
            // The flag is cleared in finally, so every exit path, including exceptions and modal
            // dialogs, allows the next click.
            isProcessing = true;
           

            try {

                Mouse.OverrideCursor = Cursors.Wait;
                // When Requests.ErrorDebug holds a value, that value becomes the result and
                // esLib.Deactivate is not called.
                int retVal = Requests.ErrorDebug ??
                    esLib.Deactivate(ActivationCode, productID, versionNumber, LicFileName, isNetwork, nodeID, logPath);
                // The wait cursor is restored here on the normal path. The catch restores it when
                // the call throws before this line.
                Mouse.OverrideCursor = null;

                // Zero means success. Any other value is read as an ESError and sorted into
                // offline or general failures.
                if (retVal == 0)
                {
                    MessageBox.Show(isNetwork ? ActivationResources.Properties.Resources.NETWORK_DEACTIVATION_SUCCESS : ActivationResources.Properties.Resources.DEACTIVATION_SUCCESS);
                    //We're done.
                    ESWindow.Terminate(0);
                }
                else if (ErrorStrings.IsOfflineError((ESError)retVal))
                {
                    // The shade stays visible while the modal WarningDialog is open and is hidden
                    // again once ShowDialog returns.
                    dialogShade.Visibility = Visibility.Visible;
                    string path = Requests.FolderPath;
                    Hyperlink l = new Hyperlink();
                    l.Inlines.Add(new Run(path));
                    // new Uri needs an absolute path. A path it cannot parse throws
                    // UriFormatException, which the outer catch shows as an error.
                    l.NavigateUri = new Uri(path);
                    l.RequestNavigate += FolderLink_RequestNavigate;

                    Hyperlink webLink = new Hyperlink();
                    webLink.Inlines.Add(new Run("https://activation.elnetro.com") {  });
                    webLink.NavigateUri = new Uri("https://activation.elnetro.com");
                    // Both hyperlinks share one handler, which hands the URI to the shell.
                    webLink.RequestNavigate += FolderLink_RequestNavigate;
                    webLink.FontWeight = FontWeights.Bold;

                    // A 16x16 copy icon whose tooltip is the localized copy text. Clicking it puts
                    // the folder path on the clipboard.
                    System.Windows.Controls.Image copyImg = new System.Windows.Controls.Image();
                    ToolTip copyToolTip = new ToolTip();
                    copyToolTip.Content = ActivationResources.Properties.Resources.COPY_STR;
                    copyImg.Width = 16;
                    copyImg.Height = 16;
                    copyImg.Stretch = Stretch.UniformToFill;
                    copyImg.ToolTip = copyToolTip;
                    ImageSource imgSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                                    ActivationResources.Properties.Resources.Copy.GetHbitmap(),
                                    IntPtr.Zero,
                                    Int32Rect.Empty,
                                    BitmapSizeOptions.FromEmptyOptions());
                    copyImg.Source = imgSource;
                    copyImg.MouseLeftButtonDown += Container_MouseLeftButtonUp;

                    // The default inlines are cleared and replaced, in reading order, by offline
                    // text, web link, upload instruction, folder link, copy icon and closing
                    // instruction.
                    WarningDialog w = new WarningDialog();
                    w.Inlines.Clear();
                    w.Inlines.Add(new Run(ActivationResources.Properties.Resources.WORKING_OFFLINE + 
                        Environment.NewLine + Environment.NewLine 
                        + ActivationResources.Properties.Resources.OFFLINE_DEACTIVATION_1));
                    w.Inlines.Add(webLink);
                    // The formatted upload message names the file as "deactivate.file".
                    w.Inlines.Add(string.Format(ActivationResources.Properties.Resources.OFFLINE_UPLOAD, "deactivate.file"));
                    w.Inlines.Add(l);
                    w.Inlines.Add(new Run(" "));
                    w.Inlines.Add(copyImg);
                    w.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_DEACTIVATION_2));
                    w.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    dialogShade.Visibility = Visibility.Visible;
                    // ErrorStrings turns the numeric result into a user-facing message for this
                    // modal error dialog.
                    new WarningDialog { IsError = true, Message = ErrorStrings.GetStringForError((ESError)retVal) }.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // This covers exceptions from the library call and from building the offline
                // dialog. The cursor is reset because the throw may skip the earlier reset.
                Mouse.OverrideCursor = null;
                dialogShade.Visibility = Visibility.Visible;
                new WarningDialog { IsError = true, Message = ex.Message }.ShowDialog();
                dialogShade.Visibility = Visibility.Hidden;
            }
            finally
            {
                //we are done. Let another process come in. Just in case
                isProcessing = false;
            }
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies the folder path from Requests, not the text shown in the link.
            Clipboard.SetText(Requests.FolderPath);
        }
        private void FolderLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Process.Start hands the URI to the shell, which opens a folder or a browser. A
                // failure is only shown in a message box.
                System.Diagnostics.Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // Marks navigation as handled even after a failure, so the Hyperlink does not try to
            // navigate on its own.
            e.Handled = true;
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing ends the process with exit code 0, the same code a successful deactivation
            // uses.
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
            checkOKEnabled();
        }

        /// <summary>
        /// Focus moves forward only when this box is full and the next is still empty, so editing
        /// an already-filled code does not jump around.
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
            // Box 5 is skipped when hidden, which supports the four-group form of the code.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0)
            {
                txtCode5.Focus();
            }
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
                // Text of any length goes to the setter, which fills the boxes only when the code
                // has 16 or 20 characters once dashes are removed.
                ActivationCode = text;
            }
        }

        private void WndDeactivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A left-button press lets the user move the window by dragging.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
