/*
 * Runs an activation window: the constructor stores the product, machine and license details,
 * fills labels from resources and the country and state lists, and then sets the initial button
 * states. The user types or pastes a 16- or 20-character code into the code boxes, enters an email
 * and presses Verify. The result of esLib.VerifyEmail either marks the email as verified, reveals
 * extra contact fields along with a verification code to match, or shows an error. checkOKEnabled
 * runs after each relevant edit and uses the isVerified and needsAdditionalInfo flags to decide
 * whether Verify and Activate can be clicked. Activate sends every entered field to esLib.Activate
 * and branches on the returned code. The trial, purchase, close and successful-activation paths
 * all end through ESWindow.Terminate(0).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.IO;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for ActivateVerified.xaml
    /// </summary>
    public partial class ActivateVerified : Window
    {
        /// <summary>
        /// Joined to the folder of the executing assembly by NGLUtilFilepath and launched from
        /// txtNGLCode_RequestNavigate.
        /// </summary>
        private const string NGLUtilFilename = "GSLicenseUtil.exe";
        /// <summary>
        /// Parsed with new Uri in InitializeResources, so it must stay an absolute URI or the
        /// constructor throws.
        /// </summary>
        private const string PrivacyPolicyUrl = "https://www.vendor.example/privacy-policy";

        /// <summary>
        /// One library instance per window, shared by BtnVerify_Click and btnActivate_Click.
        /// </summary>
        private EntitlementServices.ESLibraryManaged esLib = new EntitlementServices.ESLibraryManaged();
        private string productID;
        private string version;
        private string machineKey;
        /// <summary>
        /// Starts as the constructor value. btnActivate_Click overwrites it when a plug ID is read,
        /// and the error 29 message formats it in.
        /// </summary>
        private string dongleSN;
        private bool hasActiveTrial;
        /// <summary>
        /// Set to true only when VerifyEmail returns 0. It is never cleared in this class, so once
        /// it is set Verify stays disabled.
        /// </summary>
        private bool isVerified = false;
        /// <summary>
        /// Set to true only when VerifyEmail returns 1013. It is never cleared here, and it makes
        /// Activate depend on the extra contact fields.
        /// </summary>
        private bool needsAdditionalInfo = false;
        /// <summary>
        /// Tells whether txtFirstName holds real input rather than the placeholder text put there
        /// by InitializeResources. hasLastNameEntry does the same for txtLastName.
        /// </summary>
        private bool hasFirstNameEntry = false;
        private bool hasLastNameEntry = false;
        private bool hasActiveLicense;
        /// <summary>
        /// Filled by VerifyEmail through a ref argument. checkOKEnabled compares it, ignoring case,
        /// with what the user types in txtVerifiationCode.
        /// </summary>
        private string verificationCode;
        private string logPath;
        /// <summary>
        /// Re-entry guard for btnActivate_Click. It is set before the work starts and cleared in
        /// its finally block.
        /// </summary>
        private bool isProcessing = false;

        /// <summary>
        /// Fields are assigned before InitializeComponent because InitializeProductInfo reads
        /// productID, version, hasActiveTrial and hasActiveLicense. logPath defaults to an empty
        /// string and is passed unchanged to every library call and child dialog.
        /// </summary>
        public ActivateVerified(string productID, string versionNumber, string machineKey, string dongleSN, bool hasActiveLicense, bool hasActiveTrial, string logPath = "")
        {
            this.productID = productID;
            this.version = versionNumber;
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.hasActiveLicense = hasActiveLicense;
            this.hasActiveTrial = hasActiveTrial;
            this.logPath = logPath;

            // Creates the XAML controls; every Initialize call below touches them, so it must come
            // first.
            InitializeComponent();
            InitializeResources();
            InitializeCountryList();
            // Reads the country selected on the line above, so the country list must be filled
            // first. cbxCountry.IsVisible is false until the window is shown, so the state
            // controls start hidden here.
            InitializeStateList();
            // Runs after InitializeResources because it replaces the plain lblProduct and
            // lblVersion content set there with formatted text, and it may turn the form
            // read-only.
            InitializeProductInfo();

            // hook up paste for the first box
            DataObject.AddPastingHandler(txtCode1, new DataObjectPastingEventHandler(OnPaste));

            // set the initial state of the Verify and Activate buttons
            checkOKEnabled();
        }

        // Sets/gets the activation code.
        public string ActivationCode
        {
            // Rebuilds the code from the boxes rather than from any stored copy.
            get { return GetActivationCode(); }
            set
            {
                try
                {
                    // Example: "ABCD-EFGH-IJKL-MNOP" has 19 characters; removing the dashes leaves
                    // 16, which fill txtCode1 to txtCode4. A null value throws on Contains, and
                    // the catch below shows that in a message box.
                    string code = value;

                    // take it out of the parameter just in case it
                    // is passed in the form AAAA-BBBB-CCCC-DDDD or
                    // AAAA-BBBB-CCCC-DDDD-EEEE
                    if (code.Contains("-"))
                    {
                        code = code.Replace("-", "");
                    }

                    // return if the code is invalid length
                    if (code.Length != 16 && code.Length != 20)
                    {
                        // Any other length is ignored silently and the boxes keep their old text.
                        return;
                    }

                    // chop it up and put the right pieces in the right place
                    txtCode1.Text = code.Substring(0, 4);
                    txtCode2.Text = code.Substring(4, 4);
                    txtCode3.Text = code.Substring(8, 4);
                    txtCode4.Text = code.Substring(12, 4);
                    // For a 16-character code txtCode5 keeps whatever it held before.
                    if (code.Length == 20)
                    {
                        txtCode5.Text = code.Substring(16, 4);
                    }

                    // Re-evaluates the buttons once, after all boxes have been written.
                    checkOKEnabled();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        // Disables the input controls and buttons so the form is read-only.
        public void SetReadOnly()
        {
            // Only disables controls. Verify stays under checkOKEnabled, and Close remains usable.
            btnActivate.IsEnabled = false;
            btnTrial.IsEnabled = false;
            btnPurchase.IsEnabled = false;
            txtCode1.IsEnabled = false;
            txtCode2.IsEnabled = false;
            txtCode3.IsEnabled = false;
            txtCode4.IsEnabled = false;
            txtCode5.IsEnabled = false;
            txtEmail.IsEnabled = false;
        }

        // internal routines

        // InitializeResources:
        // This routine initializes all the resource values for
        // this window. This is where text could be localized for
        // different environments.
        private void InitializeResources()
        {
            // The window title and the heading label share the same resource string.
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.ACTIVATION_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnActivate.Content = Properties.Resources.ACTIVATE_BUTTON;
            lblProduct.Content = Properties.Resources.PRODUCT;
            lblVersion.Content = Properties.Resources.VERSION;
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            lblNoLicense.Content = Properties.Resources.NO_LICENSE_PROMPT;
            btnTrial.Content = Properties.Resources.ACTIVATE_TRIAL_LICENSE_BUTTON;
            btnPurchase.Content = Properties.Resources.PURCHASE_LICENSE_BUTTON;
            lblCompany.Content = Properties.Resources.COMPANY;
            lblCountry.Content = Properties.Resources.COUNTRY;
            lblName.Content = Properties.Resources.NAME;
            lblPhone.Content = Properties.Resources.PHONE;
            lblEmail.Content = Properties.Resources.EMAIL_ADDRESS;
            lblVerificationCode.Content = Properties.Resources.VERIFICATION_CODE;
            btnVerify.Content = Properties.Resources.VERIFY;
            chkAccept.Content = Properties.Resources.CONTACT_CONSENT_ACCEPT;
            // The name boxes get their placeholder as real Text. hasFirstNameEntry and
            // hasLastNameEntry stay false, which marks this text as placeholder.
            txtFirstName.Text = Properties.Resources.FIRST;
            txtLastName.Text = Properties.Resources.LAST;

            lblState.Content = Properties.Resources.STATE;

            // The consent text is rebuilt as three inlines: a leading run, a bold hyperlink to
            // PrivacyPolicyUrl and a trailing run. Clearing first stops duplicates if this runs
            // again.
            lblPrivacyPolicy.Inlines.Clear();
            lblPrivacyPolicy.Inlines.Add(new Run(Properties.Resources.CONTACT_CONSENT_1));
            Hyperlink privacyPolicyHyperlink = new Hyperlink(new Run(Properties.Resources.CLICK_HERE)) { NavigateUri = new Uri(PrivacyPolicyUrl), FontWeight = FontWeights.Bold };
            lblPrivacyPolicy.Inlines.Add(privacyPolicyHyperlink);
            lblPrivacyPolicy.Inlines.Add(new Run(Properties.Resources.CONTACT_CONSENT_2));
        }

        // Initialize the information displayed to the user
        private void InitializeProductInfo()
        {
            try
            {
                // Bold label plus the product name. The four leading spaces are added to the
                // single space that getFormattedText inserts.
                lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(version));
                // ACTIVATION_MESSAGE is a format string that receives the product name as {0}.
                lblMain.Text = string.Format(Properties.Resources.ACTIVATION_MESSAGE, ProductNames.GetNameForID(productID));
                // An active trial only disables the trial button. If both flags are true, this
                // branch wins and the form stays editable with the normal message.
                if (hasActiveTrial)
                {
                    btnTrial.IsEnabled = false;
                }
                else if (hasActiveLicense)
                {
                    // Reached only with an active license and no active trial; the code boxes,
                    // email and purchase/trial buttons are disabled and the message is replaced.
                    SetReadOnly();
                    lblMain.Text = Properties.Resources.LICENSE_ALREADY_ACTIVE;
                }
            }
            catch (Exception e)
            {
                // Any failure in the ProductNames lookups or the formatting is shown with a prefix
                // so its source is visible; the constructor then carries on.
                MessageBox.Show("InitializeProductInfoError: " + e.Message);
            }
        }

        private void InitializeCountryList()
        {
            cbxCountry.ItemsSource = CountryList.GetCountryNames();
            // Selects by display name, so the value must match an entry returned by
            // GetCountryNames exactly.
            cbxCountry.SelectedValue = "United States of America";
        }

        // set the values in the combo box for state/provence
        // country code is an optional parameter
        private void InitializeStateList(string countryCode = null)
        {
            if (countryCode == null)
            {
                // With no argument, the code comes from the current country selection. Every
                // caller in this class passes no argument.
                countryCode = CountryList.GetCodeForName(cbxCountry.SelectedItem as string);
            }
            // All three tests must pass to show the state controls. Hidden rather than Collapsed
            // keeps their layout space, so the form does not shift.
            if (!String.IsNullOrWhiteSpace(countryCode) && StateList.HasListForCountry(countryCode) && cbxCountry.IsVisible)
            {                
                lblState.Visibility = Visibility.Visible;
                cbxState.Visibility = Visibility.Visible;
                cbxState.ItemsSource = StateList.GetStateNames(countryCode);
                // The first state is preselected each time the list is rebuilt, so changing the
                // country resets the state choice.
                cbxState.SelectedIndex = 0;
            }
            else
            {                
                lblState.Visibility = Visibility.Hidden;
                cbxState.Visibility = Visibility.Hidden;
            }
        }

        // GetActivationCode:
        // Gets the activation code from the form.
        protected string GetActivationCode()
        {
            // Example: boxes "AAAA","BBBB","CCCC","DDDD" with txtCode5 blank give the 16-character
            // "AAAABBBBCCCCDDDD"; a filled fifth box makes it 20.
            var value = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
            {
                value += txtCode5.Text;
            }
            return value;
        }

        // checkOKEnabled:
        // Check the state of the code and enable the OK button
        // if it's valid. Disable if not.
        private void checkOKEnabled()
        {
            // Verify needs a non-blank email, a full code, and neither flag set. After
            // verification, Activate needs only the code and email. In the additional-info mode it
            // also needs a matching verification code, company, both real names and phone; the
            // country, state and consent box are not checked. Otherwise Activate is disabled.
            bool isEmail = !string.IsNullOrWhiteSpace(txtEmail.Text);
            // True only when all five boxes hold exactly four characters each, txtCode5 included.
            bool isNoFields = txtCode1.Text.Length == 4 && txtCode2.Text.Length == 4 && txtCode3.Text.Length == 4 && txtCode4.Text.Length == 4 && txtCode5.Text.Length == 4;
            btnVerify.IsEnabled = isEmail && isNoFields && !isVerified && !needsAdditionalInfo;
            if (isVerified)
            {
                btnActivate.IsEnabled = isNoFields && isEmail;
            }
            else if (needsAdditionalInfo)
            {
                // If verificationCode is still null, Equals returns false, so Activate stays
                // disabled until VerifyEmail has supplied a code.
                bool verificationInprogress = !string.IsNullOrWhiteSpace(txtVerifiationCode.Text) && (txtVerifiationCode.Text.Equals(verificationCode, StringComparison.InvariantCultureIgnoreCase));
                bool hasCompany = !string.IsNullOrWhiteSpace(txtCompany.Text);
                // The placeholder text is not blank, so the entry flags are what stop it from
                // counting as a name.
                bool hasName = hasFirstNameEntry && !string.IsNullOrWhiteSpace(txtFirstName.Text) && hasLastNameEntry && !string.IsNullOrWhiteSpace(txtLastName.Text);
                bool hasPhone = !string.IsNullOrWhiteSpace(txtPhone.Text);
                btnActivate.IsEnabled = isNoFields && isEmail && verificationInprogress && hasCompany && hasName && hasPhone;
            }
            else
            {
                btnActivate.IsEnabled = false;
            }
        }

        // gets the text formatted to bold the first part and regular the second part, no paragraph
        private TextBlock getFormattedText(string bold, string regular)
        {
            // Returns a new TextBlock holding two runs: the bold label and the regular text
            // prefixed with one space.
            return new TextBlock()
            {
                Inlines = { new Run(bold) { FontWeight = FontWeights.Bold },
                            new Run(" " + regular) { FontWeight = FontWeights.Normal }
                }
            };
        }

        // Activate Button:
        // Complete the process and validate the code
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // Returns at once while an earlier call has not yet reached its finally block, so a
            // second click cannot start a second activation.
            if (isProcessing)
            {
                return;
            }
            isProcessing = true;

            try
            {
                // The wait cursor is cleared after the library call returns, and also in the catch
                // in case an exception skips that step.
                Mouse.OverrideCursor = Cursors.Wait;

                // A plug ID replaces dongleSN only when the tool is available and GetPlugID
                // reports success. Otherwise the constructor value is sent.
                if (DongleTool.IsAvailable)
                {
                    string plugID = string.Empty;
                    if (DongleTool.GetPlugID(out plugID))
                    {
                        dongleSN = plugID;
                    }
                }

                // The codes are looked up from the combo box text. The state code depends on the
                // country, and both are sent even when those fields are hidden.
                string countryCode = CountryList.GetCodeForName(cbxCountry.Text);
                string stateCode = StateList.GetCodeForName(cbxState.Text, countryCode);
                // A null (indeterminate) check state counts as not accepted.
                bool acceptLicense = chkAccept.IsChecked ?? false;
                int isPermanent = 0;
                string errorMessage = string.Empty;
                // When Requests.ErrorDebug has a value, the ?? operator uses it and esLib.Activate
                // is never called. In that case isPermanent stays 0 and errorMessage stays empty.
                Int32 error = (int)(Requests.ErrorDebug ?? esLib.Activate(GetActivationCode(),
                                                                        productID,
                                                                        version,
                                                                        Fulfilled: false,
                                                                        MachineKey: machineKey,
                                                                        DongleKey: dongleSN,
                                                                        Email: txtEmail.Text,
                                                                        VerificationCode: txtVerifiationCode.Text,
                                                                        Company: txtCompany.Text,
                                                                        Country: countryCode,
                                                                        State: stateCode,
                                                                        FirstName: txtFirstName.Text,
                                                                        LastName: txtLastName.Text,
                                                                        Phone: txtPhone.Text,
                                                                        AcceptLicense: acceptLicense,
                                                                        LogPath: logPath,
                                                                        IsPermanent: ref isPermanent,
                                                                        ErrorMessage: ref errorMessage));

                // Reset before any dialog opens so the dialog does not show the wait cursor.
                Mouse.OverrideCursor = null;

                // Zero means success: a message box, then the process ends through
                // ESWindow.Terminate(0).
                if (error == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTIVATION_SUCCESS);
                    ESWindow.Terminate(0);
                }
                else if (ErrorStrings.IsOfflineError((ESError)error))
                {
                    // The shade stays visible behind the modal WarningDialog and is hidden once
                    // ShowDialog returns. Every dialog in this class uses the same pattern.
                    dialogShade.Visibility = Visibility.Visible;
                    string filePath = Requests.FolderPath;

                    // new Uri throws if FolderPath is not an absolute path or URI. The catch below
                    // then shows that message instead of the offline instructions.
                    Hyperlink folderLink = new Hyperlink(new Run(filePath)) { NavigateUri = new Uri(filePath) };
                    folderLink.RequestNavigate += FolderLink_RequestNavigate;

                    Hyperlink linkWebsite = new Hyperlink(new Run("https://activation.vendor.example")) { NavigateUri = new Uri("https://activation.vendor.example"), FontWeight = FontWeights.Bold };
                    // Both links share FolderLink_RequestNavigate, which passes the URI to
                    // Process.Start.
                    linkWebsite.RequestNavigate += FolderLink_RequestNavigate;

                    Image img = new Image();
                    ToolTip tooltipCopy = new ToolTip();
                    tooltipCopy.Content = Properties.Resources.COPY_STR;
                    img.Width = 16;
                    img.Height = 16;
                    img.Stretch = Stretch.UniformToFill;
                    img.ToolTip = tooltipCopy;

                    // The copy icon is converted from a resource bitmap into a WPF ImageSource.
                    // Pressing it runs copyButton_MouseLeftButtonUp, which copies the folder path.
                    ImageSource image = Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.Copy.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    img.Source = image;
                    img.MouseLeftButtonDown += copyButton_MouseLeftButtonUp;

                    new WarningDialog
                    {
                        Inlines =    {
                            new Run(Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine + Properties.Resources.OFFLINE_ACTIVATION_1),
                            linkWebsite,
                            new Run(string.Format(Properties.Resources.OFFLINE_UPLOAD, "activate.file")),
                            folderLink,
                            new Run(" "),
                            img,
                            new Run(Properties.Resources.OFFLINE_ACTIVATION_2)
                        }
                    }.ShowDialog();

                    dialogShade.Visibility = Visibility.Hidden;
                }
                else if (error == 29)
                {
                    // For error 29, the message is a format string that receives dongleSN as {0}.
                    string licences = String.Format(ErrorStrings.GetStringForError((ESError)error), dongleSN);
                    dialogShade.Visibility = Visibility.Visible;
                    new WarningDialog
                    {
                        IsError = true,
                        Message = licences
                    }.ShowDialog();

                    dialogShade.Visibility = Visibility.Hidden;
                }
                else if (error == 30)
                {
                    // For error 30, the format string receives isPermanent as {0} and errorMessage
                    // as {1}; both come from the ref arguments.
                    string licences = String.Format(ErrorStrings.GetStringForError((ESError)error), isPermanent, errorMessage);
                    dialogShade.Visibility = Visibility.Visible;
                    new WarningDialog
                    {
                        IsError = true,
                        Message = licences
                    }.ShowDialog();

                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other nonzero code is cast to ESError and mapped to its message text.
                    dialogShade.Visibility = Visibility.Visible;
                    new WarningDialog
                    {
                        IsError = true,
                        Message = ErrorStrings.GetStringForError((ESError)error)
                    }.ShowDialog();

                    dialogShade.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception e1)
            {
                // Catches failures from the dongle check, the list lookups, the library call or
                // the offline dialog. The cursor is reset here because the earlier reset may have
                // been skipped.
                Mouse.OverrideCursor = null;
                dialogShade.Visibility = Visibility.Visible;
                new WarningDialog
                {
                    IsError = true,
                    Message = e1.Message
                }.ShowDialog();

                dialogShade.Visibility = Visibility.Hidden;
            }
            finally
            {
                // Releases the re-entry guard on every path, including errors and dialogs that
                // were closed.
                isProcessing = false;
            }
        }

        private void copyButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {   
            // Reads Requests.FolderPath at click time rather than the path shown in the link.
            Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Opens the URI with the shell: a folder path opens a folder window and a web
                // address opens the browser. Setting Handled afterwards stops the event from
                // routing further.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            e.Handled = true;
        }

        // Close Button:
        // close the dialog box and return.
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Free up Entitlement Services.
            ESWindow.Terminate(0);
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // Runs Help.Launch when the help button is clicked; the window stays open.
            Help.Launch();
        }

        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            // request a trial
            TrialRequest requestDialog = new TrialRequest(productID, version, machineKey, logPath);

            this.Hide();
            requestDialog.ShowDialog();

            // Free up Entitlement Services.
            ESWindow.Terminate(0);
        }

        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // purchase a license
            PurchasePlaceholder purchaseDialog = new PurchasePlaceholder(productID, version, logPath);

            this.Hide();
            purchaseDialog.ShowDialog();

            // Free up Entitlement Services.
            ESWindow.Terminate(0);
        }

        // CODE CHANGE:
        // This routine fires when any of the code fields change.
        // This is where we check the fields to see if the OK button
        // should be enabled or disabled.
        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Shared by the code boxes; each keystroke re-evaluates both buttons.
            checkOKEnabled();
        }


        // OnPaste
        // Handle the paste event and take the values from the clipboard
        // and put them in the correct position.
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Attached only to txtCode1 in the constructor. It splits a pasted code the same way
            // as the ActivationCode setter.
            try
            {
                // get the text from the clipboard
                if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    return;
                }

                string code = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;

                // take it out of the parameter just in case it
                // is passed in the form AAAA-BBBB-CCCC-DDDD or
                // AAAA-BBBB-CCCC-DDDD-EEEE
                code = code.Contains("-") ? code.Replace("-", "") : code;

                // return if the code is invalid length
                if ((code.Length != 16) && (code.Length != 20))
                {
                    // A paste of any other length returns without splitting it into the boxes.
                    return;
                }

                // chop it up and put the right pieces in the right place
                txtCode1.Text = code.Substring(0, 4);
                txtCode2.Text = code.Substring(4, 4);
                txtCode3.Text = code.Substring(8, 4);
                txtCode4.Text = code.Substring(12, 4);

                if (code.Length == 20)
                {
                    txtCode5.Text = code.Substring(16, 4);
                }

                checkOKEnabled();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // Focus moves on only when this box has exactly four characters and the next box is
            // empty, so editing a filled code does not jump between boxes.
            if ((txtCode1.Text.Length == 4) && (txtCode2.Text.Length == 0))
            {
                txtCode2.Focus();
            }
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if ((txtCode2.Text.Length == 4) && (txtCode3.Text.Length == 0))
            {
                txtCode3.Focus();
            }
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if ((txtCode3.Text.Length == 4) && (txtCode4.Text.Length == 0))
            {
                txtCode4.Focus();
            }
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // The last move also requires txtCode5 to be visible, because it is the only box whose
            // visibility is tested.
            if ((txtCode4.Text.Length == 4) && (txtCode5.IsVisible) && (txtCode5.Text.Length == 0))
            {
                txtCode5.Focus();
            }
        }

        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // Lets the user drag the window by pressing the left button on it.
                DragMove();
            }
        }

        private void txtNGLCode_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Starts the executable found in the application folder, as computed by
                // NGLUtilFilepath. Failures are shown in full.
                Process.Start(NGLUtilFilepath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            e.Handled = true;
        }

        // get the path that the exe is at
        private string NGLUtilFilepath
        {
            get
            {
                System.UriBuilder uri = new System.UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path) + Path.DirectorySeparatorChar + NGLUtilFilename;
            }
        }

        private void BtnVerify_Click(object sender, RoutedEventArgs e)
        {
            // The email is checked locally first; an invalid address shows an error and never
            // reaches the library.
            if (!Requests.IsEmailValid(txtEmail.Text))
            {
                dialogShade.Visibility = Visibility.Visible;
                new WarningDialog
                {
                    IsError = true,
                    Message = Properties.Resources.INVALID_EMAIL
                }.ShowDialog();

                dialogShade.Visibility = Visibility.Hidden;
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;
            // Sends the code through the ActivationCode getter along with the email.
            // verificationCode is filled by reference.
            int verficationRequired = esLib.VerifyEmail(ActivationCode, txtEmail.Text, logPath, ref verificationCode);
            Mouse.OverrideCursor = null;
            if (verficationRequired == 0)
            {
                // Success hides every extra contact field and shows a success icon with text.
                isVerified = true;
                Image img = new Image();
                img.Width = 16;
                img.Height = 16;
                img.Stretch = Stretch.UniformToFill;
                ImageSource warningImage = Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.success.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                img.Source = warningImage;
                lblVerifyStatus.Inlines.Clear();
                lblVerifyStatus.Inlines.Add(img);
                lblVerifyStatus.Inlines.Add(new Run(Properties.Resources.VERIFY_SUCCESS));
                lblVerifyStatus.Visibility = Visibility.Visible;

                lblVerificationCode.Visibility = Visibility.Hidden;
                txtVerifiationCode.Visibility = Visibility.Hidden;

                lblCompany.Visibility = Visibility.Hidden;
                txtCompany.Visibility = Visibility.Hidden;

                lblName.Visibility = Visibility.Hidden;
                txtFirstName.Visibility = Visibility.Hidden;
                txtLastName.Visibility = Visibility.Hidden;

                lblCountry.Visibility = Visibility.Hidden;
                cbxCountry.Visibility = Visibility.Hidden;

                lblPhone.Visibility = Visibility.Hidden;
                txtPhone.Visibility = Visibility.Hidden;

                lblPrivacyPolicy.Visibility = Visibility.Hidden;
                chkAccept.Visibility = Visibility.Hidden;

                lblState.Visibility = Visibility.Hidden;
                cbxState.Visibility = Visibility.Hidden;
            }
            else if (verficationRequired == 1013)
            {
                // Reveals the verification code, company, name, country, phone and consent fields
                // that checkOKEnabled then requires.
                needsAdditionalInfo = true;

                lblVerifyStatus.Visibility = Visibility.Hidden;

                lblVerificationCode.Visibility = Visibility.Visible;
                txtVerifiationCode.Visibility = Visibility.Visible;

                lblCompany.Visibility = Visibility.Visible;
                txtCompany.Visibility = Visibility.Visible;

                lblName.Visibility = Visibility.Visible;
                txtFirstName.Visibility = Visibility.Visible;
                txtLastName.Visibility = Visibility.Visible;

                lblCountry.Visibility = Visibility.Visible;
                cbxCountry.Visibility = Visibility.Visible;

                lblPhone.Visibility = Visibility.Visible;
                txtPhone.Visibility = Visibility.Visible;

                lblPrivacyPolicy.Visibility = Visibility.Visible;
                chkAccept.Visibility = Visibility.Visible;

                // Rebuilds the state list now that the country box has been made visible; at
                // construction it was hidden.
                InitializeStateList();
            }
            else
            {
                // Any other result shows a warning icon with the mapped error text and hides the
                // extra fields again.
                Image img = new Image();
                img.Width = 16;
                img.Height = 16;
                img.Stretch = Stretch.UniformToFill;
                ImageSource warningImage = Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.Warning.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                img.Source = warningImage;
                lblVerifyStatus.Inlines.Clear();
                lblVerifyStatus.Inlines.Add(img);
                lblVerifyStatus.Inlines.Add(new Run(ErrorStrings.GetStringForError((ESError)verficationRequired)));
                lblVerifyStatus.Visibility = Visibility.Visible;

                lblVerificationCode.Visibility = Visibility.Hidden;
                txtVerifiationCode.Visibility = Visibility.Hidden;

                lblCompany.Visibility = Visibility.Hidden;
                txtCompany.Visibility = Visibility.Hidden;

                lblName.Visibility = Visibility.Hidden;
                txtFirstName.Visibility = Visibility.Hidden;
                txtLastName.Visibility = Visibility.Hidden;

                lblCountry.Visibility = Visibility.Hidden;
                cbxCountry.Visibility = Visibility.Hidden;

                lblPhone.Visibility = Visibility.Hidden;
                txtPhone.Visibility = Visibility.Hidden;

                lblPrivacyPolicy.Visibility = Visibility.Hidden;
                chkAccept.Visibility = Visibility.Hidden;

                lblState.Visibility = Visibility.Hidden;
                cbxState.Visibility = Visibility.Hidden;
            }

            // Runs last so the new flags take effect; once either flag is set, Verify stays
            // disabled.
            checkOKEnabled();
        }

        private void txtEmail_TextChanged(object sender, RoutedEventArgs e)
        {
            // Both handlers only re-evaluate the buttons whenever the email or any extra field
            // changes.
            checkOKEnabled();
        }

        private void textFieldChanged(object sender, RoutedEventArgs e)
        {
            checkOKEnabled();
        }

        private void TxtFirstName_GotFocus(object sender, RoutedEventArgs e)
        {
            // Since we are using "real" placeholder text, we need to remove the placeholder 
            // text when the element gets focus
            if (!hasFirstNameEntry)
            {
                txtFirstName.Text = "";
                txtFirstName.Foreground = Brushes.Black;
            }
        }

        private void TxtFirstName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Before the element loses focus, there is a chance that the value of the TextBox is changed
            // and the placeholder is restored
            if (String.IsNullOrEmpty(txtFirstName.Text))
            {
                hasFirstNameEntry = false;
                txtFirstName.Text = Properties.Resources.FIRST;
                txtFirstName.Foreground = new SolidColorBrush(Color.FromArgb(255, 0x61, 0x61, 0x61));
            }
            else
            {
                hasFirstNameEntry = true;
            }
        }

        private void TxtLastName_GotFocus(object sender, RoutedEventArgs e)
        {
            // Since we are using "real" placeholder text, we need to remove the placeholder 
            // text when the element gets focus
            if (!hasLastNameEntry)
            {
                txtLastName.Text = "";
                txtLastName.Foreground = Brushes.Black;
            }
        }

        private void TxtLastName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Before the element loses focus, there is a chance that the value of the TextBox is changed
            // and the placeholder is restored
            if (String.IsNullOrEmpty(txtLastName.Text))
            {
                hasLastNameEntry = false;
                txtLastName.Text = Properties.Resources.LAST;
                txtLastName.Foreground = new SolidColorBrush(Color.FromArgb(255, 0x61, 0x61, 0x61));
            }
            else
            {
                hasLastNameEntry = true;
            }
        }


        private void TxtFirstName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // KeyDown fires before the key changes the text, so this records whether the box was
            // empty at that moment. LostFocus recomputes the flag from the final text.
            hasFirstNameEntry = String.IsNullOrEmpty(txtFirstName.Text);
        }

        private void TxtLastName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Same as the first-name handler, for txtLastName.
            hasLastNameEntry = String.IsNullOrEmpty(txtLastName.Text);
        }

        private void cbxCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Refreshes the state list for the newly selected country; it is hidden when that
            // country has no list.
            InitializeStateList();
        }
    }
}
