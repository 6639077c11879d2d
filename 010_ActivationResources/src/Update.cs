/*
 * Runs a WPF window that takes an activation code typed or pasted into four or five text boxes and
 * submits it with the product details to ESLibraryManaged.Update. The constructor stores the
 * product, version, machine and dongle details in fields, fills the labels, loads any starting
 * code into the boxes, and sets whether the update button can be pressed. The code always passes
 * through the ActivationCode property: its setter splits a code across the boxes, and its getter
 * joins the boxes back together. btnUpdate_Click sends the joined code and handles the result: on
 * success the app is ended, on an offline error a dialog with instructions is shown, and on any
 * other error a dialog shows the error text.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using EntitlementServices;
using ActivationResources.Properties;
using System.Windows.Interop;

namespace ActivationResources
{
    public partial class Update : Window
    {
        // members

        private ESLibraryManaged esLib;
        /// <summary>
        /// Kept from the constructor and passed unchanged to esLib.Update, except dongleSN, which
        /// btnUpdate_Click may replace with the serial read from an attached dongle.
        /// </summary>
        private string productID;
        private string versionNumber;
        private string activationCode;
        private bool isNetwork;
        private string machineKey;
        private string dongleSN;
        private string logPath;
        /// <summary>
        /// Set while btnUpdate_Click runs, so a second click is ignored until the first has
        /// finished.
        /// </summary>
        private bool isProcessing;

        // constructors

        public Update(string productID = "", string versionNumber = "", bool isNetwork = false, string machineKey = "", string dongleSN = "", string activationCode = "", string logPath = "")
        {
            // All arguments default to empty strings or false, so the window can be built with no
            // arguments and an empty code.
            this.productID = productID;
            this.versionNumber = versionNumber;
            this.isNetwork = isNetwork;
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.logPath = logPath;
            this.activationCode = activationCode;

            // init the EntitlementServices
            esLib = new ESLibraryManaged();

            // init the xaml
            InitializeComponent();

            // init UI strings
            this.InitializeResources();

            // set activation code
            ActivationCode = activationCode;

            // init the product info
            InitializeProductInfo();

            // enable paste into share id box
            DataObject.AddPastingHandler(txtCode1, OnPaste);

            // check green check and OK button conditions
            checkOKEnabled();
        }
      
        // UI Resources

        private void InitializeResources()
        {
            this.Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblHeading.Content = Properties.Resources.UPDATE_DIALOG;
            this.btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            this.btnUpdate.Content = Properties.Resources.UPDATE_BUTTON;

            this.lblProduct.Content = Properties.Resources.PRODUCT;
            this.lblVersion.Content = Properties.Resources.VERSION;
            this.lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            // These labels are replaced straight after by the bold and regular text from
            // InitializeProductInfo, so this plain text shows only if that step fails.
            this.lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
        }

        private void InitializeProductInfo()
        {
            try
            {
                // The "    " here plus the space that getFormattedText adds leaves five spaces
                // between the bold label and the product name.
                this.lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(this.productID));
                this.lblVersion.Content = getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(this.versionNumber));
            }
            catch (Exception ex)
            {
                // A failed lookup is reported in a message box and does not stop the window from
                // opening; the labels keep their plain text.
                MessageBox.Show("InitializeProductInfoError: " + ex.Message);
            }
        }

        // activation code

        public string ActivationCode
        {
            get
            {
                // Reads the text boxes, not the activationCode field, so typed edits are included
                // and a rejected code passed to the setter is not returned.
                return GetActivationCode();
            }

            set
            {
                try
                {
                    // The field is stored even when the code is rejected below; only the text
                    // boxes are left unchanged in that case.
                    this.activationCode = value;

                    // strip any hyphens
                    if (this.activationCode.Contains("-"))
                    {
                        this.activationCode = this.activationCode.Replace("-", "");
                    }

                    // must be 16 characters normal or 20 characters for share ID
                    if (this.activationCode.Length != 16 && this.activationCode.Length != 20)
                        return;

                    // For example "ABCD-EFGH-IJKL-MNOP" becomes "ABCDEFGHIJKLMNOP" (16 characters)
                    // and is split as ABCD, EFGH, IJKL, MNOP; a 20-character code also fills the
                    // fifth box.
                    this.txtCode1.Text = this.activationCode.Substring(0, 4);
                    this.txtCode2.Text = this.activationCode.Substring(4, 4);
                    this.txtCode3.Text = this.activationCode.Substring(8, 4);
                    this.txtCode4.Text = this.activationCode.Substring(12, 4);

                    // optional: share ID
                    if (this.activationCode.Length == 20)
                    {
                        this.txtCode5.Text = this.activationCode.Substring(16, 4);
                    }

                    checkOKEnabled();
                }
                catch (Exception ex)
                {
                    // Any exception in the setter, including one from a null value, is shown in a
                    // message box instead of being thrown to the caller.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        protected string GetActivationCode()
        {
            // If the fifth box holds only whitespace it is left off, so the result is 16
            // characters when the first four boxes are full.
            string code = this.txtCode1.Text + this.txtCode2.Text + this.txtCode3.Text + this.txtCode4.Text;

            // optional: share ID
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
                code = code + txtCode5.Text;

            return code;
        }

        /// <summary>
        /// Enables the update button only when the first four boxes have exactly 4 characters and
        /// the fifth has either 0 or 4; for example 4,4,4,4,2 leaves the button disabled.
        /// </summary>
        private void checkOKEnabled()
        {
            // green check and OK button enable/disable condition
            this.btnUpdate.IsEnabled = this.txtCode1.Text.Length == 4 && this.txtCode2.Text.Length == 4
                                    && this.txtCode3.Text.Length == 4 && this.txtCode4.Text.Length == 4
                                    && (this.txtCode5.Text.Length == 0 || this.txtCode5.Text.Length == 4);
        }

        private TextBlock getFormattedText(string bold, string regular)
        {
            // a control for formatting a string with a bold part and a regular part

            Run runBold = new Run(bold) { FontWeight = FontWeights.Bold };
            // The leading space keeps the regular text apart from the bold text that comes before
            // it.
            Run runRegular = new Run(" " + regular) { FontWeight = FontWeights.Normal };
            TextBlock textBlock = new TextBlock();

            textBlock.Inlines.Add(runBold);
            textBlock.Inlines.Add(runRegular);

            return textBlock;
        }

        // events

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (isProcessing)
            {
                return;
            }

            // Reset in the finally block, so an exception cannot leave further clicks blocked.
            isProcessing = true;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                if (DongleTool.IsAvailable)
                {
                    string sn = string.Empty;
                    // The dongle serial given to the constructor is kept if no dongle is available
                    // or its ID cannot be read.
                    if (DongleTool.GetPlugID(out sn))
                    {
                        this.dongleSN = sn;
                    }
                }

                int err;
                if (Requests.ErrorDebug.HasValue)
                {
                    // When Requests.ErrorDebug holds a value, that value is used as the result and
                    // esLib.Update is not called.
                    err = Requests.ErrorDebug.Value;
                }
                else
                {
                    err = esLib.Update(ActivationCode, this.productID, this.versionNumber, this.isNetwork, this.machineKey, this.dongleSN, this.logPath);
                }

                // Reset before any dialog opens so the wait cursor is not shown over it; the catch
                // block resets it too, for failures that happen before this line.
                Mouse.OverrideCursor = null;

                if (err == 0)    // Success
                {
                    // exit the app when finished
                    ESWindow.Terminate(Success: 0);
                }
                else
                {
                    // Offline errors get a dialog built from inline text: an introduction, a link
                    // to the activation site, text naming "update.file", a link to
                    // Requests.FolderPath, a copy icon and closing text.
                    if (ErrorStrings.IsOfflineError((ESError)err))
                    {
                        // show offline dialog
                        dialogShade.Visibility = Visibility.Visible;

                        #region Product Folder hyperlink

                        string folder = Requests.FolderPath;

                        Run run = new Run(folder);
                        // new Uri throws if the folder path is not a valid URI; the outer catch
                        // then shows that message in an error dialog.
                        Hyperlink hyperlink = new Hyperlink(run) { NavigateUri = new Uri(folder), };
                        hyperlink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);

                        #endregion

                        #region activation site hyperlink

                        Run runSite = new Run("https://activation.licensing.example");
                        Hyperlink hyperlinkSite = new Hyperlink(runSite) { NavigateUri = new Uri("https://activation.licensing.example"), FontWeight = FontWeights.Bold };
                        hyperlinkSite.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);

                        #endregion

                        #region copy icon
                        InlineUIContainer uiContainer = new InlineUIContainer();

                        Image container = new Image();

                        ToolTip toolTip = new ToolTip();

                        toolTip.Content = Properties.Resources.COPY_STR;

                        container.Width = 16;
                        container.Height = 16;
                        container.Stretch = System.Windows.Media.Stretch.UniformToFill;
                        container.ToolTip = toolTip;

                        // Turns the Copy bitmap resource into a WPF ImageSource through a GDI
                        // bitmap handle so it can be shown in an Image control.
                        ImageSource imgSrc = Imaging.CreateBitmapSourceFromHBitmap(
                            Properties.Resources.Copy.GetHbitmap(),
                            IntPtr.Zero,
                            Int32Rect.Empty,
                            BitmapSizeOptions.FromEmptyOptions());

                        container.Source = imgSrc;

                        // Pressing the left mouse button on the icon copies the folder path to the
                        // clipboard.
                        container.MouseLeftButtonDown += new MouseButtonEventHandler(Container_MouseLeftButtonUp);

                        #endregion copy icon

                        // show the dialog
                        WarningDialog wd = new WarningDialog();

                        // Inlines are cleared before the offline content is added, so the dialog
                        // shows only this content.
                        wd.Inlines.Clear();

                        wd.Inlines.Add(new Run(Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine + Properties.Resources.OFFLINE_UPDATE_1));
                        wd.Inlines.Add(hyperlinkSite);
                        wd.Inlines.Add(String.Format(Properties.Resources.OFFLINE_UPLOAD, "update.file"));
                        wd.Inlines.Add(hyperlink);
                        wd.Inlines.Add(new Run(" "));
                        wd.Inlines.Add(container);
                        wd.Inlines.Add(new Run(Properties.Resources.OFFLINE_UPDATE_2));

                        // ShowDialog blocks until the dialog closes; dialogShade stays visible
                        // behind it for that whole time.
                        wd.ShowDialog();

                        // hide dialog
                        dialogShade.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // show the dialog
                        dialogShade.Visibility = Visibility.Visible;

                        WarningDialog wd = new WarningDialog()
                        {
                            IsError = true,
                            Message = ErrorStrings.GetStringForError((ESError)err)
                        };
                        wd.ShowDialog();

                        // hide dialog
                        dialogShade.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch (Exception exc)
            {
                // The wait cursor may still be set here if the exception came before the normal
                // reset.
                Mouse.OverrideCursor = null;
                // show the dialog
                dialogShade.Visibility = Visibility.Visible;

                WarningDialog wd = new WarningDialog()
                {
                    IsError = true,
                    Message = exc.Message
                };
                wd.ShowDialog();

                // hide dialog
                dialogShade.Visibility = Visibility.Hidden;
            }

            finally
            {
                isProcessing = false;
            }
        }

        void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies the same folder path that the folder link in the offline dialog shows.
            Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Both the folder link and the site link use this handler, so each one is opened
                // by starting its URI through the system shell.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            // Marked handled even when starting the process fails, after the error has been shown.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Close and exit both shut down the whole application, not only this window.
            Application.Current.Shutdown();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs after every text change in the code boxes, so the button state keeps up with
            // typing, pasting and the ActivationCode setter.
            checkOKEnabled();
        }

        /// <summary>
        /// Each KeyUp handler moves focus on only when its own box is full and the next box is
        /// empty, so editing a full box does not make focus jump away.
        /// </summary>
        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // if txt block 1 full, go to txt block 2
            if (this.txtCode1.Text.Length == 4 && this.txtCode2.Text.Length == 0)
                this.txtCode2.Focus();
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            // if txt block 2 full, go to txt block 3
            if (this.txtCode2.Text.Length == 4 && this.txtCode3.Text.Length == 0)
                this.txtCode3.Focus();
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            // if txt block 3 full, go to txt block 4
            if (this.txtCode3.Text.Length == 4 && this.txtCode4.Text.Length == 0)
                this.txtCode4.Focus();
        }

        /// <summary>
        /// The fifth box gets focus only while it is visible.
        /// </summary>
        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // if txt block 4 full, go to txt block 5
            if (this.txtCode4.Text.Length == 4 && this.txtCode5.IsVisible && this.txtCode5.Text.Length == 0)
                this.txtCode5.Focus();
        }

        /// <summary>
        /// Attached only to the first box, so a full code pasted there is split across every box by
        /// the ActivationCode setter.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                return;

            // Text that is not 16 or 20 characters long after hyphens are removed leaves the boxes
            // unchanged.
            string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            ActivationCode = text;
        }

        private void WndUpdate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A left-button press on the window starts a drag that moves the window.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
