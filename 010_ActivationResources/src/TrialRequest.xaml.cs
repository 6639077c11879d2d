/*
 * Runs a WPF dialog that collects a user's contact, company, address and industry details and
 * requests a trial license for the product, version and machine key given to the constructor. As
 * fields change, checkOKEnabled decides whether the activate button is enabled. The first and last
 * name boxes show greyed placeholder text, and the hasFirstNameEntry and hasLastNameEntry flags
 * track whether real input is present. On click, the phone and email are validated, country and
 * state names are converted to codes, and everything goes to the entitlement library's Trial call.
 * The returned code then either ends the process with 0 or selects which dialog to show: offline
 * instructions, a non-compliance notice with a support link, or a mapped error message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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
    /// TrialRequest.xaml 的互動邏輯
    /// </summary>
    public partial class TrialRequest : Window
    {       
        /// <summary>
        /// Limit on repeats of the same digit in hasValidPhoneNumber. The first occurrence sets the
        /// count to 0, so seven identical digits pass and the eighth gives 7 &gt; 6 and rejects the
        /// number.
        /// </summary>
        int maxPhoneNumberRepetitions = 6;
        /// <summary>
        /// Entitlement library instance, created once per window; btnActivate_Click calls its Trial
        /// method.
        /// </summary>
        EntitlementServices.ESLibraryManaged esLib;
        String productID, version, machineKey, logPath;
        /// <summary>
        /// True only when the name box holds user-typed text, not the placeholder. checkOKEnabled
        /// needs both flags set, because the boxes are never empty while they show a placeholder.
        /// </summary>
        bool hasFirstNameEntry;
        bool hasLastNameEntry;
        /// <summary>
        /// Set for the length of one activate click, so a second click during the modal dialogs or
        /// the Trial call is ignored.
        /// </summary>
        bool isProcessing;
        /// <summary>
        /// Whitelist checked character by character in hasValidPhoneNumber. Space is not included,
        /// so any space makes the number invalid, which matches the no-spaces tag on the phone
        /// label.
        /// </summary>
        List<char> validPhoneChars = new List<char>() {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'e', 'x', 't', '.', '-', '(', ')', ':', '+', ','
        };


        /********************************
        * Constructor
        ********************************/
        public TrialRequest(string productID = "", string version = "", string machineKey = "", string logPath = "")
        {
            // logPath may be empty, but the other three values are required and checked below.
            this.productID = productID;
            this.version = version;
            this.machineKey = machineKey;
            this.logPath = logPath;
            // Whitespace-only values are rejected as well as empty ones, and the exception is
            // thrown before any controls are built.
            if (string.IsNullOrWhiteSpace(productID) || string.IsNullOrWhiteSpace(version) || string.IsNullOrWhiteSpace(machineKey))
            {
                throw new ArgumentNullException();
            }
            hasFirstNameEntry = false;
            hasLastNameEntry = false;
            esLib = new EntitlementServices.ESLibraryManaged();
            // Must run before the Initialize calls below, because they all set properties on named
            // controls from the XAML.
            InitializeComponent();     // set up the window using the .xaml

            InitializeResources();
            InitializeCountryList();
            // Runs after InitializeCountryList because it reads the country combo's selection to
            // decide whether a state list exists.
            InitializeStateList();
            InitializeIndustryList();
            InitializeProductInfo();
            // Called last so the activate button starts disabled until every required field is
            // filled.
            checkOKEnabled();
        }
        // Initialize the text sources
        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.TRIAL_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnActivate.Content = Properties.Resources.ACTIVATE_TRIAL_BUTTON;
            txtFirstName.Text = Properties.Resources.FIRST;
            txtLastName.Text = Properties.Resources.LAST;
            // Each required field gets a bold name plus a normal-weight tag. The company, phone
            // and website labels use different tags or none at all.
            lblEmail.Content = getFormattedText(Properties.Resources.EMAIL_ADDRESS, Properties.Resources.REQUIRED_FIELD_TAG);
            lblCompany.Content = getFormattedText(Properties.Resources.COMPANY, Properties.Resources.REQUIRED_UNABBREVIATED_FIELD_TAG);
            lblCountry.Content = getFormattedText(Properties.Resources.COUNTRY, Properties.Resources.REQUIRED_FIELD_TAG);
            lblName.Content = getFormattedText(Properties.Resources.NAME, Properties.Resources.REQUIRED_FIELD_TAG);
            lblPhone.Content = getFormattedText(Properties.Resources.PHONE, Properties.Resources.REQUIRED_NO_SPACES_FIELD_TAG);
            lblState.Content = getFormattedText(Properties.Resources.STATE, Properties.Resources.REQUIRED_FIELD_TAG);
            lblIndustry.Content = getFormattedText(Properties.Resources.INDUSTRY, Properties.Resources.REQUIRED_FIELD_TAG);
            lblCompanyWebsite.Content = Properties.Resources.COMPANY_WEBSITE;
            lblAddress.Content = getFormattedText(Properties.Resources.STREET_ADDRESS, Properties.Resources.REQUIRED_FIELD_TAG);
            lblCity.Content = getFormattedText(Properties.Resources.CITY, Properties.Resources.REQUIRED_FIELD_TAG);
            lblZipCode.Content = getFormattedText(Properties.Resources.ZIP_CODE, Properties.Resources.REQUIRED_FIELD_TAG);
        }
        private void InitializeCountryList()
        {
            cbxCountry.ItemsSource = CountryList.GetCountryNames();
            // Default selection; InitializeStateList then shows that country's state list, if one
            // exists.
            cbxCountry.SelectedValue = "United States of America";
        }
        /// <summary>
        /// Shows the state combo and its required label only when StateList has entries for the
        /// country. Otherwise both are hidden and the label loses its required tag. Hidden, unlike
        /// Collapsed, keeps their layout space. btnActivate_Click reads cbxState.Visibility to
        /// decide whether a state is sent.
        /// </summary>
        private void InitializeStateList(string countryCode = null)
        {
            if (countryCode == null)
            {
                // provide the obvious default, even though it should be in sync already
                countryCode = CountryList.GetCodeForName(cbxCountry.SelectedItem as string);
            }
            if (!string.IsNullOrWhiteSpace(countryCode) && StateList.HasListForCountry(countryCode))
            {
                lblState.Content = getFormattedText(Properties.Resources.STATE, Properties.Resources.REQUIRED_FIELD_TAG);
                cbxState.Visibility = Visibility.Visible;
                lblState.Visibility = Visibility.Visible;
                cbxState.ItemsSource = StateList.GetStateNames(countryCode);
                // Selects the first entry so the combo never starts empty after the country
                // changes.
                cbxState.SelectedIndex = 0;
            }
            else
            {
                lblState.Content = Properties.Resources.STATE;
                cbxState.Visibility = Visibility.Hidden;
                lblState.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Localized display strings. The first entry is a placeholder that checkOKEnabled treats
        /// as no selection, and SelectedIndustry maps the rest to fixed values for the request.
        /// </summary>
        static List<String> industries = new List<String>()
        {
            Properties.Resources.INDUSTRY_SELECT,
            Properties.Resources.INDUSTRY_ACADEMIC,
            Properties.Resources.INDUSTRY_AEROSPACE,
            Properties.Resources.INDUSTRY_DENTAL,
            Properties.Resources.INDUSTRY_HEALTHCARE,
            Properties.Resources.INDUSTRY_MANUFACTURE,
            Properties.Resources.INDUSTRY_TRANSPORT
        };
        private void InitializeIndustryList()
        {
            cbxIndustry.ItemsSource = industries;
            cbxIndustry.SelectedValue = Properties.Resources.INDUSTRY_SELECT;
        }
        /// <summary>
        /// Lookup failures from ProductNames are shown in a message box instead of propagating, so
        /// the dialog still opens without the product and version labels.
        /// </summary>
        private void InitializeProductInfo()
        {
            try
            {
                lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(version));
            }
            catch (Exception e)
            {
                MessageBox.Show("InitializeProductInfoError: " + e.Message);
            }
        }
        /// <summary>
        /// Recomputed on every relevant text or selection change. All conditions must hold:
        /// non-blank email containing '@', company, address, city, zip and phone; both real name
        /// entries; a country that maps to a code; and an industry other than the placeholder.
        /// Phone format and full email validity are checked only on click.
        /// </summary>
        private void checkOKEnabled()
        {
            String country = CountryList.GetCodeForName(cbxCountry.Text);
            btnActivate.IsEnabled = (!string.IsNullOrWhiteSpace(txtEmail.Text)
                && !string.IsNullOrWhiteSpace(txtCompany.Text)
                && hasFirstNameEntry && hasLastNameEntry
                && !string.IsNullOrWhiteSpace(country)
                && !((cbxIndustry.SelectedItem as string) == Properties.Resources.INDUSTRY_SELECT)
                && !string.IsNullOrWhiteSpace(txtAddress.Text)
                && !string.IsNullOrWhiteSpace(txtCity.Text)
                && !string.IsNullOrWhiteSpace(txtZipCode.Text)
                && txtEmail.Text.Contains("@")
                && !string.IsNullOrWhiteSpace(txtPhone.Text)
                );
        }


        // Returns a TextBlock with appropriate fonts for a string in the form of 'NAME (Required field)'
        //  used as a Content attribute for certain buttons.
        private TextBlock getFormattedText(string bold, string regular)
        {
            return new TextBlock
            {
                Inlines =
                {
                    new Run(bold) { FontWeight = FontWeights.Bold },
                    new Run(" " + regular) { FontWeight = FontWeights.Normal }
                }
            };
        }

        /// <summary>
        /// Rejects blank input, input shorter than 7 characters (separators count toward the
        /// length) and any character outside validPhoneChars. It also limits runs of the same
        /// digit. Non-digits neither reset nor update lastChar, so repeats separated by punctuation
        /// still count as one run: "5555555-5" has eight fives and fails.
        /// </summary>
        private bool hasValidPhoneNumber()
        {
            String phoneStr = txtPhone.Text;
            if(String.IsNullOrWhiteSpace(phoneStr))
            {
                return false;
            }
            if(phoneStr.Length < 7)
            {
                return false;
            }
            char lastChar = ' ';
            int sameCharCount = 0;
            foreach(char ch in phoneStr)
            {
                if(!validPhoneChars.Contains(ch))
                {
                    return false;
                }
                if(char.IsDigit(ch))
                {
                    if(ch == lastChar)
                    {
                        if(++sameCharCount > maxPhoneNumberRepetitions)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        lastChar = ch;
                        sameCharCount = 0;
                    }
                }
            }
            return true;
        }


        /********************************
        * GUI EVENT HANDLERS
        ********************************/
        // Submit the request to generate a license
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            if (isProcessing)
            {
                // avoid reentrancy
                return;
            }
            isProcessing = true;
            try
            {
                if (!hasValidPhoneNumber())
                {
                    // The shade is shown behind each modal warning and hidden once ShowDialog
                    // returns; the same pattern is used for every dialog below.
                    dialogShade.Visibility = Visibility.Visible;
                    new WarningDialog() { IsError = true, Message = Properties.Resources.INVALID_PHONE_ERROR }.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                    return;
                }
                if (!Requests.IsEmailValid(txtEmail.Text))
                {
                    dialogShade.Visibility = Visibility.Visible;
                    new WarningDialog() { IsError = true, Message = Properties.Resources.INVALID_EMAIL }.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                    return;
                }
                // Despite its name, this holds the country code that the Trial call expects.
                String countryName = CountryList.GetCodeForName(cbxCountry.Text);
                // Hidden combo means the country has no state list, so an empty state code is
                // sent.
                String stateName = cbxState.Visibility == Visibility.Hidden ? "" : StateList.GetCodeForName(cbxState.Text, countryName);
                // Free-text fallback: when the combo is visible but its text maps to no code, the
                // raw text is sent as stateOrProvince. Otherwise the field is empty and only the
                // code is used.
                String stateOrProvince = cbxState.Visibility == Visibility.Visible && String.IsNullOrWhiteSpace(stateName) ? cbxState.Text : "";
                Mouse.OverrideCursor = Cursors.Wait;
                // send the request to create an offline activation file
                int error = Requests.ErrorDebug ?? esLib.Trial(
                    productID,
                    version,
                    txtEmail.Text,
                    txtCompany.Text,
                    txtCompanyWebsite.Text,
                    SelectedIndustry,
                    txtFirstName.Text,
                    txtLastName.Text,
                    countryName,
                    stateOrProvince,
                    stateName,
                    txtAddress.Text,
                    txtCity.Text,
                    txtZipCode.Text,
                    txtPhone.Text,
                    machineKey,
                    logPath);
                // Restores the normal cursor before any dialog is shown. The catch block does the
                // same in case Trial throws while the wait cursor is active.
                Mouse.OverrideCursor = null;
                if (error == 0)
                {
                    // Zero means the trial request succeeded, and the process ends with exit code
                    // 0.
                    ESWindow.Terminate(0);
                }
                else if (ErrorStrings.IsOfflineError((ESError)error))
                {
                    // Offline case: a dialog explains manual activation and shows a portal link,
                    // the upload file name, a clickable request-folder link and a copy icon. Both
                    // links go through FolderLink_RequestNavigate.
                    dialogShade.Visibility = Visibility.Visible;

                    /**
                        OFFLINE MODE
                        Notify user return the activation file
                        -TXT FILE-
                    **/
                    String path = Requests.FolderPath;
                    Hyperlink folderLink = new Hyperlink(new Run(path)) { NavigateUri = new Uri(path) };
                    folderLink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
                    Hyperlink portalLink = new Hyperlink(new Run("https://activation.vendor.example")) { NavigateUri = new Uri("https://activation.vendor.example"), FontWeight=FontWeights.Bold };
                    portalLink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
                    Image copyImg = new Image();
                    ToolTip copyToolTip = new ToolTip();
                    copyToolTip.Content = Properties.Resources.COPY_STR;
                    copyImg.Width = 16;
                    copyImg.Height = 16;
                    copyImg.Stretch = Stretch.UniformToFill;
                    copyImg.ToolTip = copyToolTip;
                    // Converts the bitmap resource into a WPF BitmapSource so it can be shown in
                    // an Image inside the dialog's inline text.
                    var bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                        ActivationResources.Properties.Resources.Copy.GetHbitmap(),
                        IntPtr.Zero, Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
                    copyImg.Source = bitmapSource;
                    // Clicking the icon copies the request folder path to the clipboard.
                    copyImg.MouseLeftButtonDown += Container_MouseLeftButtonUp;
                    WarningDialog w = new WarningDialog();
                    // Cleared first so the composed inlines replace any default content the dialog
                    // sets.
                    w.Inlines.Clear();
                    w.Inlines.Add(new Run($"{Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine +  Properties.Resources.OFFLINE_ACTIVATION_1}"));
                    w.Inlines.Add(portalLink);
                    w.Inlines.Add(string.Format(Properties.Resources.OFFLINE_UPLOAD, "trial.file")); // upload
                    w.Inlines.Add(folderLink);  // folder path
                    w.Inlines.Add(new Run(" "));
                    w.Inlines.Add(copyImg); // icon image
                    w.Inlines.Add(new Run(Properties.Resources.OFFLINE_TRIAL_2));
                    w.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else if (error == (int)ESError.ES_ERR_NON_COMPLIANT)
                {
                    // Non-compliant result: an error dialog with a link to the support contact
                    // page.
                    dialogShade.Visibility = Visibility.Visible;
                    Hyperlink portalLink = new Hyperlink(new Run("https://support.vendor.example/s/contact-support-page")) { NavigateUri = new Uri("https://support.vendor.example/s/contact-support-page"), FontWeight = FontWeights.Bold };
                    portalLink.RequestNavigate += new RequestNavigateEventHandler(FolderLink_RequestNavigate);
                    WarningDialog w = new WarningDialog() { IsError = true };
                    w.Inlines.Clear();
                    w.Inlines.Add(new Run($"{Properties.Resources.ES_NON_COMPLIANT_SCREEN}"));
                    w.Inlines.Add(portalLink);  // support center page
                    w.Inlines.Add(new Run($"{Properties.Resources.SENTENCE_END_DELIMITER}"));
                    w.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    dialogShade.Visibility = Visibility.Visible;
                    // Any other code is turned into a user message by ErrorStrings.
                    String errorMsg = ErrorStrings.GetStringForError((ESError)error);
                    new WarningDialog() { IsError = true, Message = errorMsg }.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                dialogShade.Visibility = Visibility.Visible;
                new WarningDialog() { IsError = true, Message = ex.Message }.ShowDialog();
                dialogShade.Visibility = Visibility.Hidden;
            }
            finally
            {
                this.isProcessing = false;
            }
        }
        // Copies the request folder path to the clipboard
        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Clipboard.SetText(Requests.FolderPath);
        }

        // Takes the user to the link in the Explorer window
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


        // Exit the window (discard license)
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing also ends the process with exit code 0, the same code used after a
            // successful request.
            ESWindow.Terminate(0);
        }
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            ESWindow.Terminate(0);
        }


        // Provide Help text
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }


        // Validate text field entries and enable licence generation if compliant
        private void textFieldChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }
        /// <summary>
        /// Rebuilds or hides the state list for the new country, then rechecks the button, since
        /// the country code is one of its conditions.
        /// </summary>
        private void cbxCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            InitializeStateList();
            checkOKEnabled();
        }


        private void cbxIndustry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            checkOKEnabled();
        }

        // Allow the window to be dragged anywhere to move the dialog
        private void WndTrialRequest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is pressed, so other buttons are
            // ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        #region CUSTOM STYLE OF TEXTBOX

        // custom First Name textbox processing
        private void TxtFirstName_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!hasFirstNameEntry)
            {
                txtFirstName.Text = "";
                txtFirstName.Foreground = Brushes.Black;
            }
        }
        /// <summary>
        /// Leaving the box empty restores the grey placeholder and clears the flag; any text,
        /// including whitespace, counts as an entry.
        /// </summary>
        private void TxtFirstName_LostFocus(object sender, RoutedEventArgs e)
        {

            if (String.IsNullOrEmpty(txtFirstName.Text))
            {
                hasFirstNameEntry = false;
                txtFirstName.Text = Properties.Resources.FIRST;
                txtFirstName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                hasFirstNameEntry = true;
            }
        }

        // custom Last Name textbox processing
        private void TxtLastName_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!hasLastNameEntry)
            {
                txtLastName.Text = "";
                txtLastName.Foreground = Brushes.Black;
            }
        }
        private void TxtLastName_LostFocus(object sender, RoutedEventArgs e)
        {

            if (String.IsNullOrEmpty(txtLastName.Text))
            {
                hasLastNameEntry = false;
                txtLastName.Text = Properties.Resources.LAST;
                txtLastName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                hasLastNameEntry = true;
            }
        }

        /// <summary>
        /// Only acts while focused. Setting the text in code, such as restoring the placeholder in
        /// LostFocus or the initial text from InitializeResources, must not mark the name as
        /// entered.
        /// </summary>
        private void TxtFirstName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtFirstName.IsFocused)
            {
                hasFirstNameEntry = !String.IsNullOrEmpty(txtFirstName.Text);
                checkOKEnabled();
            }
        }
        private void TxtLastName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtLastName.IsFocused)
            {
                hasLastNameEntry = !String.IsNullOrEmpty(txtLastName.Text);
                checkOKEnabled();
            }
        }

        #endregion
        #region HELPER FUNCTION

        /// <summary>
        /// Maps the localized industry choice to the fixed string sent to Trial. A null or blank
        /// selection gives "", and unmatched text, including the placeholder, is returned as it is.
        /// </summary>
        private string SelectedIndustry
        {
            get
            {
                String selectedIndustry = cbxIndustry.SelectedItem as String;
                if (String.IsNullOrWhiteSpace(selectedIndustry))
                {
                    return "";
                }
                if (selectedIndustry.Equals(Properties.Resources.INDUSTRY_ACADEMIC))
                {
                    return "Academic & Research";
                }
                else if (selectedIndustry.Equals(Properties.Resources.INDUSTRY_AEROSPACE))
                {
                    return "Aerospace & Defense";
                }
                else if (selectedIndustry.Equals(Properties.Resources.INDUSTRY_DENTAL))
                {
                    return "Dental";
                }
                else if (selectedIndustry.Equals(Properties.Resources.INDUSTRY_HEALTHCARE))
                {
                    return "Healthcare";
                }
                else if (selectedIndustry.Equals(Properties.Resources.INDUSTRY_MANUFACTURE))
                {
                    return "Manufacturing";
                }
                else if (selectedIndustry.Equals(Properties.Resources.INDUSTRY_TRANSPORT))
                {
                    return "Transportation & Motorsports";
                }
                else
                {
                    return selectedIndustry;
                }
            }
        }

        #endregion
    }
}
