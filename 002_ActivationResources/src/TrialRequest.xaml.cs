/*
 * Shows a window that collects contact details for a product trial, checks them as the user types,
 * and submits them to the entitlement library on a background worker. The constructor requires a
 * product ID and machine key, fills the labels and the country, state, industry and job-role
 * lists, and wires the static worker. Validation stays silent until the first Activate click sets
 * hasTriedSubmit; after that, field, selection, checkbox and scroll changes re-run
 * checkValidInput, which decorates fields and sets the status line. A valid click packs the form
 * into a TrialRequestData struct, DoWork calls esLib.Trial and keeps the request file path, and
 * the completion handler branches on the result code. The offline branch opens a dialog whose
 * buttons save that request file or install a .cml license, which can also be dropped onto the
 * window.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using Microsoft.Win32;
using EntitlementServices;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for TrialRequest.xaml
    /// </summary>
    public partial class TrialRequest : Window
    {
        #region Constructor

        /// <summary>
        /// The empty defaults let the window be created without arguments, but the check below
        /// rejects a blank product ID or machine key, so callers must pass both. fullVersion and
        /// logPath are only copied into the request data.
        /// </summary>
        public TrialRequest(string productID = "", string fullVersion = "",
                            string machineKey = "", string logPath = "")
        {
            this.productID = productID;
            this.fullVersion = fullVersion;
            this.machineKey = machineKey;
            this.logPath = logPath;
            // Stays null until a background trial run reports a request file; SaveButton_Click
            // only logs and returns while it is empty.
            requestFilePath = null;

            // The fields are assigned before this check, and whitespace-only values count as
            // missing, so a machineKey of " " also throws ArgumentNullException.
            if(String.IsNullOrWhiteSpace(productID) || String.IsNullOrWhiteSpace(machineKey)) {
                throw new System.ArgumentNullException();
            }

            hasFirstNameEntry = false;
            hasLastNameEntry = false;

            // Each window gets its own library object, used only from RequestWorker_DoWork.
            esLib = new ESLibraryManaged();
            // requestWorker is a static field, so these handlers are added to one worker shared by
            // every instance of the window.
            requestWorker.DoWork += new DoWorkEventHandler(RequestWorker_DoWork);
            requestWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RequestWorker_RunWorkerCompleted);

            // InitializeComponent must run before the Initialize calls below, because they read
            // and set the named controls it creates.
            InitializeComponent();

            InitializeResources();
            InitializeCountryList();
            InitializeStateList();
            InitializeIndustryList();
            InitializeJobRoleList();
            InitializeOptIns();

            // Caps the window at the desktop work-area height so a tall form still fits on small
            // screens.
            if (Height > SystemParameters.WorkArea.Height) {
                Height = SystemParameters.WorkArea.Height;
            }

            // hasTriedSubmit is still false here, so this call returns false at once and leaves
            // every field undecorated.
            checkValidInput();
        }

        /// <summary>
        /// Sets the visible strings from the localized resources. Required fields get a label from
        /// getFormattedText, with a bold name and a normal-weight tag. The website and job-role
        /// labels are plain text and carry no tag.
        /// </summary>
        private void InitializeResources()
        {
            Title = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            // The heading resource is a format string whose placeholder receives the product name
            // looked up from productID.
            lblHeading.Text = String.Format(ActivationResources.Properties.Resources.TRIAL_DIALOG,
                                                                                  ProductNames.GetNameForID(productID));
            btnActivate.Content = ActivationResources.Properties.Resources.ACTIVATE_TRIAL_BUTTON;

            // The name boxes start with placeholder text in their Text property. hasFirstNameEntry
            // and hasLastNameEntry, both false at this point, record that no real name is there
            // yet.
            txtFirstName.Text = ActivationResources.Properties.Resources.FIRST;
            txtLastName.Text = ActivationResources.Properties.Resources.LAST;

            lblEmail.Content = getFormattedText(ActivationResources.Properties.Resources.EMAIL_ADDRESS,
                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            lblCompany.Content = getFormattedText(ActivationResources.Properties.Resources.COMPANY,
                                                    ActivationResources.Properties.Resources.REQUIRED_UNABBREVIATED_FIELD_TAG);
            lblCountry.Content = getFormattedText(ActivationResources.Properties.Resources.COUNTRY,
                                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            lblName.Content = getFormattedText(ActivationResources.Properties.Resources.NAME,
                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            lblPhone.Content = getFormattedText(ActivationResources.Properties.Resources.PHONE,
                                                ActivationResources.Properties.Resources.REQUIRED_NO_SPACES_FIELD_TAG);
            lblState.Content = getFormattedText(ActivationResources.Properties.Resources.STATE,
                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            lblIndustry.Content = getFormattedText(ActivationResources.Properties.Resources.INDUSTRY,
                                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            lblCompanyWebsite.Content = ActivationResources.Properties.Resources.COMPANY_WEBSITE;
            lblJobRole.Content = ActivationResources.Properties.Resources.JOB_ROLE;
            lblAddress.Content = getFormattedText(ActivationResources.Properties.Resources.STREET_ADDRESS,
                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            lblCity.Content = getFormattedText(ActivationResources.Properties.Resources.CITY,
                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            lblZipCode.Content = getFormattedText(ActivationResources.Properties.Resources.ZIP_CODE,
                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            GEASTextBlock.Text = ActivationResources.Properties.Resources.GEAS_CHECKBOX;
            // Both links in the consent sentence are bold and open through
            // FolderLink_RequestNavigate, which hands the URI to the shell.
            Hyperlink gdpr = new Hyperlink(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_2))
            { NavigateUri = new Uri("https://contents.vendor.example/SoftwarePrivacyPolicy.htm"), FontWeight = FontWeights.Bold };
            gdpr.RequestNavigate += FolderLink_RequestNavigate;

            Hyperlink cti = new Hyperlink(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_4))
            { NavigateUri = new Uri("https://contents.vendor.example/CommunicationPreferences.htm"), FontWeight = FontWeights.Bold };
            cti.RequestNavigate += FolderLink_RequestNavigate;

            // The XAML content is cleared so the sentence is rebuilt in order: opening text, first
            // link, middle text, second link, end delimiter.
            communicationsTextBlock.Inlines.Clear();
            communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_1));
            communicationsTextBlock.Inlines.Add(gdpr);
            communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_3));
            communicationsTextBlock.Inlines.Add(cti);
            communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.SENTENCE_END_DELIMITER));

            lblStatus.Text = "";
        }

        private void InitializeCountryList()
        {
            cbxCountry.ItemsSource = CountryList.GetCountryNames();
            // The default is matched by its displayed name, so it only takes effect if that exact
            // string is among the country names.
            cbxCountry.SelectedValue = "United States of America";
        }

        /// <summary>
        /// Rebuilds the state box for a country code; with no argument, the code is looked up from
        /// the selected country name. A country with a state list enables the box with the required
        /// tag and preselects its first state. Any other country disables and greys out the box and
        /// clears its items, and btnActivate_Click then sends empty state values.
        /// </summary>
        private void InitializeStateList(string countryCode = null)
        {
            if(countryCode == null) {
                countryCode = CountryList.GetCodeForName(cbxCountry.SelectedItem as string);
            }

            if(!String.IsNullOrWhiteSpace(countryCode) && StateList.HasListForCountry(countryCode))
            {
                lblState.Content = getFormattedText(ActivationResources.Properties.Resources.STATE, 
                                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
                cbxState.IsEnabled = true;
                lblState.IsEnabled = true;
                lblState.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 51, 51, 51));
                cbxState.ItemsSource = StateList.GetStateNames(countryCode);
                // Index 0 picks the first state so an enabled box never sits on an empty
                // selection.
                cbxState.SelectedIndex = 0;
            }
            else
            {
                lblState.Content =  ActivationResources.Properties.Resources.STATE;
                cbxState.IsEnabled = false;
                lblState.IsEnabled = false;
                lblState.Foreground = Brushes.Gray;
                cbxState.ItemsSource = null;
            }

        }

        private void InitializeIndustryList()
        {
            // The first list item is the INDUSTRY_SELECT placeholder, selected here. Validation
            // treats it as no choice made.
            cbxIndustry.ItemsSource = industries;
            cbxIndustry.SelectedValue = ActivationResources.Properties.Resources.INDUSTRY_SELECT;
        }

        private void InitializeJobRoleList()
        {
            // The job-role box reuses the industry placeholder string, so btnActivate_Click also
            // compares the job role against INDUSTRY_SELECT.
            cbxJobRole.ItemsSource = jobRoles;
            cbxJobRole.SelectedValue = ActivationResources.Properties.Resources.INDUSTRY_SELECT;
        }

        /// <summary>
        /// A scroll viewer without a visible vertical bar already shows all of its text. In that
        /// case the matching seen flag is set to true, and its ScrollChanged handler returns early
        /// from then on.
        /// </summary>
        private void InitializeOptIns()
        {
            if(GEASScrollViewer.ComputedVerticalScrollBarVisibility != System.Windows.Visibility.Visible) {
                hasSeenGEAS = true;
            }
            if(communicationsScrollViewer.ComputedVerticalScrollBarVisibility != System.Windows.Visibility.Visible) {
                hasSeenCommsOptIn = true;
            }
        }

        #endregion

        #region Private Properties

        private string SelectedCountryCode
        {
            // Reads the displayed text of the country box and converts it to a code through
            // CountryList. checkValidInput treats a blank code as a missing country.
            get { return CountryList.GetCodeForName(this.cbxCountry.Text); }
        }

        #endregion

        #region UI Event Handlers

        /// <summary>
        /// Recomputes the whole form state on each call: required-field flags, non-Latin checks,
        /// email and phone validity, then per-field decorations and a single status message. Before
        /// the first submit attempt it returns false without touching the UI.
        /// </summary>
        private bool checkValidInput()
        {
            if(!hasTriedSubmit)
            {
                return false;
            }

            string countryCode = SelectedCountryCode;

            // Required fields
            bool hasEmail = !String.IsNullOrWhiteSpace(txtEmail.Text);
            bool hasPhone = !String.IsNullOrWhiteSpace(txtPhone.Text);
            bool hasCompany = !String.IsNullOrWhiteSpace(txtCompany.Text);
            bool hasCountry = !String.IsNullOrWhiteSpace(countryCode);
            // The industry counts as chosen when the selected item differs from the
            // INDUSTRY_SELECT placeholder string.
            bool hasIndustry = (cbxIndustry.SelectedItem as string) != ActivationResources.Properties.Resources.INDUSTRY_SELECT;
            bool hasAddress = !String.IsNullOrWhiteSpace(txtAddress.Text);
            bool hasCity = !String.IsNullOrWhiteSpace(txtCity.Text);
            bool hasZipCode = !String.IsNullOrWhiteSpace(txtZipCode.Text);

            bool hasGEAS = chkGEAS.IsChecked == true;
            bool hasComms = chkCommunications.IsChecked == true;

            // Names count only through hasFirstNameEntry and hasLastNameEntry. The placeholder
            // text in the name boxes is non-empty and would otherwise pass as an entry.
            bool hasAllRequire = hasEmail & hasPhone & hasCompany & hasCountry & hasIndustry & hasAddress & 
                                    hasCity & hasZipCode & hasGEAS & hasComms & hasFirstNameEntry & hasLastNameEntry;

            // Field Contents
            bool hasNonLatinCompany = Requests.HasNonLatinChars(txtCompany.Text);
            // Placeholder text is never checked for non-Latin characters: with no name entered,
            // the flag stays false without calling HasNonLatinChars.
            bool hasNonLatinFirstName = hasFirstNameEntry && Requests.HasNonLatinChars(txtFirstName.Text);
            bool hasNonLatinLastName = hasLastNameEntry && Requests.HasNonLatinChars(txtLastName.Text);
            bool hasNonLatinAddress = Requests.HasNonLatinChars(txtAddress.Text);
            bool hasNonLatinCity = Requests.HasNonLatinChars(txtCity.Text);
            bool hasNonLatinZipCode = Requests.HasNonLatinChars(txtZipCode.Text);

            bool hasNonLatinChar = hasNonLatinCompany | hasNonLatinFirstName | hasNonLatinLastName |
                                hasNonLatinAddress | hasNonLatinCity | hasNonLatinZipCode;

            bool hasValidPhone = Requests.IsPhoneValid(txtPhone.Text);
            bool hasValidEmail = Requests.IsEmailValid(txtEmail.Text);

            // True only when no field has non-Latin characters and email and phone are each either
            // empty or valid. It gates every missing-field highlight below, so empty fields are
            // not marked while a format error is showing. Example: an email of "abc" that
            // IsEmailValid rejects makes this false, so an empty city box stays unmarked and only
            // the email box is flagged.
            bool hasValidPhoneState = !hasNonLatinChar && ((!hasEmail || (hasEmail && hasValidEmail)) && (!hasPhone || (hasPhone && hasValidPhone)));
            // Highlights the email box for a bad address or, when it is empty, as a missing field.
            // Traces: empty email and empty phone give true with an empty message. Empty email
            // with a phone that IsPhoneValid rejects gives false, leaving the phone error alone. A
            // valid email gives false. A rejected non-empty email gives true with the short
            // invalid-email text.
            bool hasInvalidEmailState = !hasNonLatinChar && (hasEmail || !hasPhone || hasValidPhone) && (!hasEmail || !hasValidEmail);

            string emailMessage = hasInvalidEmailState && hasEmail && !hasValidEmail ? ActivationResources.Properties.Resources.INVALID_EMAIL_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtEmail, hasInvalidEmailState, emailMessage);
            // Mirror of the email rule: the phone box is flagged when it is empty or rejected, but
            // only if the email is empty or valid. Example: empty phone with empty email gives
            // true and an empty message. A rejected email makes this false, so only one of the two
            // boxes shows an error.
            bool hasInvalidPhoneState = !hasNonLatinChar && (!hasEmail || hasValidEmail) && (!hasPhone || !hasValidPhone);
            string phoneMessage = hasInvalidPhoneState && hasPhone && !hasValidPhone ? ActivationResources.Properties.Resources.INVALID_PHONE_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtPhone, hasInvalidPhoneState, phoneMessage);

            // Update Individual Required Fields
            bool nameFirstError = hasNonLatinFirstName || (hasValidPhoneState && !hasFirstNameEntry);
            string nameFirstMessage = hasFirstNameEntry & hasNonLatinFirstName ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtFirstName, nameFirstError, nameFirstMessage);

            bool nameLastError = hasNonLatinLastName || (hasValidPhoneState && !hasLastNameEntry);
            string nameLastMessage = hasLastNameEntry & hasNonLatinLastName ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtLastName, nameLastError, nameLastMessage);

            bool companyError = hasNonLatinCompany || (hasValidPhoneState && !hasCompany);
            string companyMessage = hasCompany & hasNonLatinCompany ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtCompany, companyError, companyMessage);

            // The industry box has no message text; updateFieldDecoration colours the Border named
            // after it instead of the combo box itself.
            bool industryError = hasValidPhoneState && !hasIndustry;
            updateFieldDecoration(cbxIndustry, industryError);

            bool addressError = hasNonLatinAddress || (hasValidPhoneState && !hasAddress);
            string addressMessage = hasAddress & hasNonLatinAddress ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtAddress, addressError, addressMessage);

            bool cityError = hasNonLatinCity || (hasValidPhoneState && !hasCity);
            string cityMessage = hasCity & hasNonLatinCity ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtCity, cityError, cityMessage);

            bool zipError = hasNonLatinZipCode || (hasValidPhoneState && !hasZipCode);
            string zipMessage = hasZipCode & hasNonLatinZipCode ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            updateFieldDecoration(txtZipCode, zipError, zipMessage);

            // Both consent checkboxes are required. An unchecked box is flagged only under the
            // same contact-field condition as the empty text fields.
            bool gEASError = hasValidPhoneState && !hasGEAS;
            updateFieldDecoration(chkGEAS, gEASError);

            bool optInError = hasValidPhoneState && !hasComms;
            updateFieldDecoration(chkCommunications, optInError);

            // Only one status message is shown, chosen by priority: non-Latin text first, then a
            // bad email, then a bad phone, then any missing required field. Example: a form with a
            // rejected email and an empty company shows the invalid-email text, not the
            // required-fields text.
            if(hasNonLatinChar)
            {
                this.lblStatus.Text = ActivationResources.Properties.Resources.NON_LATIN_ERROR;
            }
            else if(hasEmail && !hasValidEmail)
            {
                this.lblStatus.Text = ActivationResources.Properties.Resources.INVALID_EMAIL;
            }
            else if(hasPhone && !hasValidPhone)
            {
                this.lblStatus.Text = ActivationResources.Properties.Resources.INVALID_PHONE_ERROR;
            }
            else if(!hasAllRequire)
            {
                this.lblStatus.Text = ActivationResources.Properties.Resources.COMPLETE_REQUIRED_FIELDS_STATUS;
            }
            else
            {
                this.lblStatus.Text = string.Empty;
            }

            // Only this full result allows a submit. First and last name count among the
            // required fields, so a form with empty names cannot be sent.
            return hasAllRequire && !hasNonLatinChar && hasValidPhone && hasValidEmail;
        }

        // Specify hasError = true to highlight the control in yellow
        private void updateFieldDecoration(Control field, bool hasError, string message = "")
        {
            // A null control is ignored. Otherwise the styling depends on the control type, and
            // the message goes to an optional Label named after the control, so the default empty
            // message also clears earlier text.
            if (field == null) return;

            // Handle Border Decoration
            if (field is ComboBox)
            {
                // Get cbxXBorder since the decoration needs to be applied to the Border instead of combobox
                string borderName = field.Name + "Border";
                // The border is found by the name convention control name plus "Border", for
                // example cbxIndustryBorder. If no element has that name, FindName returns null
                // and the border step is skipped; an element of another type would make this cast
                // throw InvalidCastException.
                Border borderForCombox = (Border)this.FindName(borderName);
                if (borderForCombox != null)
                {
                    borderForCombox.BorderBrush = hasError ? ESWindow.BorderErrorBrush : Brushes.Transparent;
                }
            }
            else if(field is CheckBox)
            {
                // Checkboxes change only their brush; their thickness stays as set in XAML.
                field.BorderBrush = hasError ? ESWindow.BorderErrorBrush : ESWindow.BorderDefaultBrush;
            }
            else
            {
                // Text boxes and other controls get both the error brush and the error thickness,
                // and return to the default pair when hasError is false.
                field.BorderBrush = hasError ? ESWindow.BorderErrorBrush : ESWindow.BorderDefaultBrush;
                field.BorderThickness = hasError ? ESWindow.BorderErrorThickness : ESWindow.BorderDefaultThickness;
            }

            // Handle Label Message
            string labelName = field.Name + "Status";
            // Example: txtEmail looks for a Label named txtEmailStatus; if none exists, the
            // message is dropped.
            Label status = (Label)this.FindName(labelName);
            if (status != null)
            {
                status.Content = message;
            }
        }

        private TextBlock getFormattedText(string bold, string regular = "")
        {

            // Builds a two-run label: the first argument in bold, then a space and the second
            // argument in normal weight. With "Email" and "(required)" it renders "Email
            // (required)" with only the first word bold. An empty second argument still leaves a
            // trailing space.
            return new TextBlock {
                Inlines =
                {
                new Run(bold) {  FontWeight = FontWeights.Bold },
                new Run(" " + regular) {  FontWeight = FontWeights.Normal },
                }
            };
        }

        /// <summary>
        /// Blocks a second submission while one is being validated or running on the worker. It is
        /// cleared when validation fails and in RequestWorker_RunWorkerCompleted.
        /// </summary>
        private bool isProcessing = false;
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            if(isProcessing) {
                return;
            }
            isProcessing = true;

            try
            {
                // Mouse.OverrideCursor sets the wait cursor for the whole application, so each
                // path that ends processing sets it back to null.
                Mouse.OverrideCursor = Cursors.Wait;
                // From here on, every edit re-runs the full validation, since checkValidInput only
                // evaluates once this flag is set.
                hasTriedSubmit = true;
                if (!checkValidInput())
                {
                    Mouse.OverrideCursor = null;
                    isProcessing = false;
                    return;
                }

                // Gather Request Data
                string countryCode = CountryList.GetCodeForName(this.cbxCountry.Text);
                // A disabled state box means the country has no state list, so both state values
                // are sent empty. When the box is enabled but its text has no code, the text
                // itself is sent as stateName. Otherwise stateName is empty and only the code is
                // sent.
                string stateCode = !cbxState.IsEnabled ? "" : StateList.GetCodeForName(cbxState.Text, countryCode);
                string stateName = (cbxState.IsEnabled && String.IsNullOrWhiteSpace(stateCode)) ? cbxState.Text : "";

                // Disable GUI
                EnableInput(false);

                // Process Request
                if(Requests.ErrorDebug != null) {
                    // A non-null Requests.ErrorDebug ends the click here, before any request data
                    // is built or sent.
                    return;
                }

                // Gather manual request information
                TrialRequestData data;
                // data is a struct local declared without new, so the compiler requires every
                // field to be assigned before it is passed below. A field added to
                // TrialRequestData must be set here too.
                data.productID = productID;
                data.fullVersion = fullVersion;
                data.email = txtEmail.Text;
                // emailVerification and requestFilePath go out empty. The request file path is
                // read back after esLib.Trial in DoWork.
                data.emailVerification = String.Empty;
                data.company = txtCompany.Text;
                data.website = txtCompanyWebsite.Text;
                // SelectedIndustry converts the localized display text to the fixed English value
                // sent with the request.
                data.industry = SelectedIndustry;
                // The job role is optional: the placeholder item maps to an empty string, and any
                // other item goes through SelectedJobRole.
                data.jobRole = (cbxJobRole.SelectedItem as string == ActivationResources.Properties.Resources.INDUSTRY_SELECT) ? "" : SelectedJobRole;
                data.firstName = txtFirstName.Text;
                data.lastName = txtLastName.Text;
                data.countryCode = countryCode;
                data.stateName = stateName;
                data.stateCode = stateCode;
                data.address = txtAddress.Text;
                data.city = txtCity.Text;
                data.zipCode = txtZipCode.Text;
                data.phone = txtPhone.Text;
                data.machineKey = machineKey;
                data.ipAddress = Requests.GetIPAddress();
                data.logPath = logPath;
                data.requestFilePath = String.Empty;

                // The struct is boxed into the worker argument, which copies it, so later edits to
                // the form cannot change what DoWork sends. RunWorkerCompleted re-enables input
                // and clears isProcessing.
                requestWorker.RunWorkerAsync(data);
            }
            catch (Exception ex)
            {
                // An exception while gathering data or starting the worker is logged and shown,
                // the cursor is reset and input is re-enabled.
                Log.WriteLine("TrialRequest - Exception: " + ex.Message);
                Mouse.OverrideCursor = null;
                EnableInput(true);
                ShowMessage(ex.Message, isError: true);
            }
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the container copies Requests.FolderPath to the clipboard.
            Clipboard.SetText(Requests.FolderPath);
        }

        /// <summary>
        /// Shared handler for web, mailto and folder links. Process.Start opens the URI with its
        /// registered handler, and a failure is shown in a message box with the full exception
        /// text. Setting Handled stops the routed event from going further.
        /// </summary>
        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            e.Handled = true;
        }

        /// <summary>
        /// Lets the user pick a .cml license file, starting in the user's documents folder. The
        /// file is checked with CmlInstaller.IsLicenseFile, then installed for this productID.
        /// Success shows a message and calls ESWindow.Terminate(0); any other result is logged and
        /// reported, and a file that fails the check gets the invalid-file message.
        /// </summary>
        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = ActivationResources.Properties.Resources.LICENSE_FILE + " (*.cml)|*.cml";
                dlg.Title = ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE;
                dlg.DefaultExt = "cml";
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (dlg.ShowDialog() == true)
                {
                    if (CmlInstaller.IsLicenseFile(dlg.FileName)) {
                        CmlInstallResult result = CmlInstaller.InstallLocal(dlg.FileName, productID);
                        if(result == CmlInstallResult.Success) {
                            ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                            ESWindow.Terminate(0);
                        } else {
                            Log.WriteLine("Trial failed to deploy offline CML: " + result);
                            ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                        }
                    } else {
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_LICENSE_FILE_INVALID, true);
                    }
                }
            }
            catch(Exception ex) {
                ShowMessage(ex.Message, true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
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

        /// <summary>
        /// Re-runs validation on text edits; it has a visible effect only after the first submit
        /// attempt.
        /// </summary>
        private void textFieldChanged(object sender, TextChangedEventArgs e)
        {
            checkValidInput();
        }

        /// <summary>
        /// The state list must be rebuilt before validation, because a country change can enable or
        /// disable the state box.
        /// </summary>
        private void cbxCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            InitializeStateList();
            checkValidInput();
        }

        private void cbxIndustry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            checkValidInput();
        }

        private void CbxJobRole_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            checkValidInput();
        }

        /// <summary>
        /// Lets the user drag the window by pressing the left button anywhere on it.
        /// </summary>
        private void WndTrialRequest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton == MouseButton.Left) {
                DragMove();
            }
        }

        /// <summary>
        /// The box holds the placeholder as real Text. On focus, the placeholder is removed and the
        /// text turns black. Typed text is kept because hasFirstNameEntry is then true.
        /// </summary>
        private void TxtFirstName_GotFocus(object sender, RoutedEventArgs e)
        {
            if(!hasFirstNameEntry)
            {
                this.txtFirstName.Text = "";
                this.txtFirstName.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Leaving an empty box brings the placeholder back in grey (97, 97, 97) and clears the
        /// entry flag. Any non-empty text, even spaces only, counts as an entry.
        /// </summary>
        private void TxtFirstName_LostFocus(object sender, RoutedEventArgs e)
        {
            if(String.IsNullOrEmpty(this.txtFirstName.Text))
            {
                hasFirstNameEntry = false;
                this.txtFirstName.Text = ActivationResources.Properties.Resources.FIRST;
                this.txtFirstName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                hasFirstNameEntry = true;
            }
        }

        /// <summary>
        /// Same placeholder handling as the first-name box, using the LAST resource and
        /// hasLastNameEntry.
        /// </summary>
        private void TxtLastName_GotFocus(object sender, RoutedEventArgs e)
        {
            if(!hasLastNameEntry)
            {
                this.txtLastName.Text = "";
                this.txtLastName.Foreground = Brushes.Black;
            }
        }

        private void TxtLastName_LostFocus(object sender, RoutedEventArgs e)
        {
            if(String.IsNullOrEmpty(this.txtLastName.Text))
            {
                hasLastNameEntry = false;
                this.txtLastName.Text = ActivationResources.Properties.Resources.LAST;
                this.txtLastName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                hasLastNameEntry = true;
            }
        }

        /// <summary>
        /// Only edits made while the box has focus update the flag, so placeholder text written by
        /// the focus handlers does not count as a name. Example: LostFocus restores the placeholder
        /// after focus has left, so hasFirstNameEntry stays false.
        /// </summary>
        private void TxtFirstName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if(this.txtFirstName.IsFocused)
            {
                hasFirstNameEntry = !String.IsNullOrEmpty(this.txtFirstName.Text);
                checkValidInput();
            }
        }

        /// <summary>
        /// Same focus rule as the first-name box, applied to hasLastNameEntry.
        /// </summary>
        private void TxtLastName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if(this.txtLastName.IsFocused)
            {
                hasLastNameEntry = !String.IsNullOrEmpty(this.txtLastName.Text);
                checkValidInput();
            }
        }

        /// <summary>
        /// Set to true once the consent text has been fully visible, either at start-up with no
        /// scroll bar or after scrolling to the end.
        /// </summary>
        private bool hasSeenGEAS = true;
        /// <summary>
        /// Re-runs validation so the consent box highlight and the status line follow its check
        /// state.
        /// </summary>
        private void ChkGEAS_Checked(object sender, RoutedEventArgs e)
        {
            checkValidInput();
        }

        private bool hasSeenCommsOptIn = true;
        private void ChkCommunications_Checked(object sender, RoutedEventArgs e)
        {
            checkValidInput();
        }

        /// <summary>
        /// Fires on every scroll and returns immediately once the flag is true. The end is reached
        /// when no scrollable height remains: ScrollableHeight 120 with VerticalOffset 120 gives 0,
        /// which sets the flag and re-runs validation.
        /// </summary>
        private void chkGEAS_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if(hasSeenGEAS) {
                return;
            }
            ScrollViewer scrollviewer = sender as ScrollViewer;
            if (scrollviewer != null && scrollviewer.ScrollableHeight - e.VerticalOffset <= 0)
            {
                hasSeenGEAS = true;
                checkValidInput();
            }
        }

        /// <summary>
        /// Same end-of-text detection for the communications text, recorded in hasSeenCommsOptIn.
        /// </summary>
        private void chkCommunications_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if(hasSeenCommsOptIn) {
                return;
            }
            ScrollViewer scrollviewer = sender as ScrollViewer;
            if(scrollviewer != null && scrollviewer.ScrollableHeight - e.VerticalOffset <= 0)
            {
                hasSeenCommsOptIn = true;
                checkValidInput();
            }
        }
        #endregion

        #region Recrods Handling

        /// <summary>
        /// Maps the localized industry name shown in the box to the fixed English value sent with
        /// the request. A blank selection gives an empty string, and any item not in the map,
        /// including the placeholder, is returned unchanged.
        /// </summary>
        private string SelectedIndustry
        {
            get
            {
                string selected = cbxIndustry.SelectedItem as string;
                if(String.IsNullOrWhiteSpace(selected))
                {
                    return "";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.INDUSTRY_ACADEMIC))
                {
                    return "Academic & Research";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.INDUSTRY_AEROSPACE))
                {
                    return "Aerospace & Defense";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.INDUSTRY_DENTAL))
                {
                    return "Dental";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.INDUSTRY_HEALTHCARE))
                {
                    return "Healthcare";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.INDUSTRY_MANUFACTURE))
                {
                    return "Manufacturing";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.INDUSTRY_TRANSPORT))
                {
                    return "Transportation & Motorsports";
                }

                return selected;
            }
        }

        /// <summary>
        /// Same mapping for job roles. btnActivate_Click replaces the placeholder with an empty
        /// string before this property is read.
        /// </summary>
        private string SelectedJobRole
        {
            get
            {
                string selected = cbxJobRole.SelectedItem as string;
                if(String.IsNullOrWhiteSpace(selected))
                {
                    return "";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_CLEVEL))
                {
                    return "C-Level";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_PRESIDENT))
                {
                    return "President or VP";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_DIRECTOR))
                {
                    return "Director";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_MANAGER))
                {
                    return "Manager";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_PROSTAFF))
                {
                    return "Professional Staff";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_CONTRACT))
                {
                    return "Consultant or Contractor";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_INTERN))
                {
                    return "Intern or Student";
                }
                else if(selected.Equals(ActivationResources.Properties.Resources.JOB_HOBBY))
                {
                    return "Hobbyist";
                }

                return selected;
            }
        }

        /// <summary>
        /// Static, so one worker serves every window instance. RunWorkerAsync throws
        /// InvalidOperationException if it is called while that worker is still busy.
        /// </summary>
        private static BackgroundWorker requestWorker = new BackgroundWorker();
        /// <summary>
        /// The static lists are built when the class is first used, so they keep the resource
        /// strings of that moment. The first item of each is the placeholder that
        /// InitializeIndustryList and InitializeJobRoleList select.
        /// </summary>
        private static readonly List<string> industries = new List<string>
        {
            ActivationResources.Properties.Resources.INDUSTRY_SELECT, ActivationResources.Properties.Resources.INDUSTRY_ACADEMIC,
            ActivationResources.Properties.Resources.INDUSTRY_AEROSPACE, ActivationResources.Properties.Resources.INDUSTRY_DENTAL,
            ActivationResources.Properties.Resources.INDUSTRY_HEALTHCARE, ActivationResources.Properties.Resources.INDUSTRY_MANUFACTURE,
            ActivationResources.Properties.Resources.INDUSTRY_TRANSPORT
        };

        private static readonly List<string> jobRoles = new List<string>
        {
            ActivationResources.Properties.Resources.INDUSTRY_SELECT,       ActivationResources.Properties.Resources.JOB_CLEVEL,
            ActivationResources.Properties.Resources.JOB_PRESIDENT,         ActivationResources.Properties.Resources.JOB_DIRECTOR,
            ActivationResources.Properties.Resources.JOB_MANAGER,           ActivationResources.Properties.Resources.JOB_PROSTAFF,
            ActivationResources.Properties.Resources.JOB_CONTRACT,          ActivationResources.Properties.Resources.JOB_INTERN,
            ActivationResources.Properties.Resources.JOB_HOBBY
        };
        #endregion

        #region Request Processing
        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls. It converts the form data
        /// and calls esLib.Trial with a ref argument the call can update. It returns the result
        /// code as e.Result and keeps the request file path for SaveButton_Click.
        /// </summary>
        private void RequestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ManagedRequestData md = Requests.TrialDataToManagedRequest((TrialRequestData)e.Argument);
            int trialResult = esLib.Trial(ref md);
            e.Result = trialResult;

            // The path is written on the worker thread and read later on the UI thread, after
            // RunWorkerCompleted has run.
            this.requestFilePath = md.requestFilePath;
        }

        /// <summary>
        /// Runs on the thread that started the worker, here the UI thread, so it can update
        /// controls. The busy state is cleared first so every branch leaves the form usable.
        /// </summary>
        private void RequestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                isProcessing = false;
                Mouse.OverrideCursor = null;
                EnableInput(true);

                // e.Error is checked before e.Result, because reading Result after DoWork threw
                // raises an exception instead of returning a value.
                if(e.Error != null)
                {
                    ShowMessage(e.Error.Message, isError: true);
                }
                else if(e.Result is int)
                {
                    // The code is compared as an ESError value. Success launches the success page
                    // and closes the window, offline errors open the offline dialog, the
                    // non-compliance result shows a contact dialog, and any other code shows its
                    // error string.
                    int result = (int)e.Result;
                    if(result == (int)ESError.ES_SUCCESS)
                    {
                        ShowMessage(ActivationResources.Properties.Resources.TRIAL_SUCCESS, isError: false);
                        Help.LaunchTrialSuccessPage(productID);
                        ESWindow.Terminate(0); // Close the activation window on success.
                    }
                    else if(ErrorStrings.IsOfflineError((ESError)result))
                    {
                        ShowOfflineMessage();
                    }
                    else if(result == (int)ESError.ES_NON_COMPLIANT_SCREEN)
                    {
                        // The shade covers the window while the modal dialog is open and is hidden
                        // again after ShowDialog returns.
                        dialogShade.Visibility = Visibility.Visible;
                        WarningDialog compliance = new WarningDialog();
                        compliance.IsError = true;
                        compliance.Inlines.Clear();
                        string countryMessage = ActivationResources.Properties.Resources.ES_NON_COMPLIANT_SCREEN + Environment.NewLine + Environment.NewLine;
                        compliance.Inlines.Add(new Run(countryMessage));
                        compliance.Inlines.Add(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_1));
                        // The support address is both the link text and the mailto target, opened
                        // through FolderLink_RequestNavigate.
                        Hyperlink conatctLicensing = new Hyperlink(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_2)) 
                                                    { NavigateUri = new Uri("mailto:"+ ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_2)};
                        conatctLicensing.RequestNavigate += FolderLink_RequestNavigate;
                        compliance.Inlines.Add(conatctLicensing);
                        compliance.Inlines.Add(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_3));
                        compliance.ShowDialog();
                        dialogShade.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Codes that ErrorStrings marks as notifications are shown as information;
                        // all others are shown as errors.
                        ShowMessage(ErrorStrings.GetStringForError((ESError)result), !ErrorStrings.IsNotification((ESError)result));
                    }
                }
                else
                {
                    // A result that is not an int is reported as an unknown error.
                    Log.WriteLine("TrialRequest - Unkown Error");
                    ShowMessage(ErrorStrings.GetStringForError(ESError.ES_UNKNOWN_ERROR), isError:true);
                }
            }
            catch(Exception ex)
            {
                Log.WriteLine("TrialRequest - Exception: " + ex.Message);
                Mouse.OverrideCursor = null;
                ShowMessage(ex.Message, isError: true);
            }
        }
        #endregion

        /// <summary>
        /// Copies the request file from the last trial run into a folder the user chooses, keeping
        /// its file name, then opens that folder. Without a recorded path, it only logs and
        /// returns.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if(String.IsNullOrEmpty(requestFilePath))
                {
                    Log.WriteLine("Request file path not set when attempting to save request file.");
                    return;
                }

                System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
                fbd.Description = ActivationResources.Properties.Resources.OFFLINE_REQUEST_SAVE_FILE;
                fbd.RootFolder = Environment.SpecialFolder.MyComputer;
                fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if(fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = fbd.SelectedPath;
                    string fileName = System.IO.Path.GetFileName(this.requestFilePath);
                    string fullPath = System.IO.Path.Combine(path, fileName);

                    // An existing file of the same name is deleted first. If it is still there,
                    // this is only logged, and the copy below runs anyway.
                    if(System.IO.File.Exists(fullPath))
                    {
                        System.IO.File.Delete(fullPath);
                        if(System.IO.File.Exists(fullPath))
                        {
                            Log.WriteLine("Failed to remove existing request file before creating new request.");
                        }
                    }

                    // Passing true lets the copy overwrite a file that survived the delete.
                    // Process.Start on the folder path then opens it through the shell.
                    System.IO.File.Copy(this.requestFilePath, fullPath, true);
                    Process.Start(path);
                }

            }
            catch(Exception ex)
            {
                ShowMessage(ex.Message, isError: true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
            }

            e.Handled = true;
        }

        private void WndDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            // Only file drops get the Copy effect; other data keeps the default effect.
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Only a drop of exactly one file is handled. Several files, or a file that fails
        /// IsLicenseFile, are ignored without a message, unlike BrowseButton_Click, which reports
        /// an invalid file.
        /// </summary>
        private void WndDragDrop(object sender, System.Windows.DragEventArgs e)
        {
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if(fileNames != null && fileNames.Length == 1)
            {
                string fileName = fileNames[0];
                if(CmlInstaller.IsLicenseFile(fileName))
                {
                    CmlInstallResult result = CmlInstaller.InstallLocal(fileName, productID);
                    if(result == CmlInstallResult.Success) {
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                        ESWindow.Terminate(0);
                    } else {
                        Log.WriteLine("Trial failed to deploy offline CML: " + result);
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                    }
                }
            }
        }

        private void WndDragLeave(object sender, System.Windows.DragEventArgs e)
        {

        }

        /// <summary>
        /// Builds the offline-activation instructions as inlines in a modal WarningDialog. They
        /// contain a message with a firewall support link, steps that show the CREATE_REQUEST_FILE
        /// and OPEN_OFFLINE_LICENSE texts in bold, and a link to the activation site. Last come
        /// buttons that run SaveButton_Click and BrowseButton_Click. The shade stays visible until
        /// the dialog closes.
        /// </summary>
        private void ShowOfflineMessage()
        {
            dialogShade.Visibility = Visibility.Visible;
            string offlineAmptyLink = ActivationResources.Properties.Resources.ACTIVATION;
            string folderPath = Requests.FolderPath;

            // Uri accepts an absolute local folder path as a file URI; a relative path makes this
            // constructor throw UriFormatException.
            Hyperlink folder = new Hyperlink(new Run(folderPath))
                                { NavigateUri = new Uri(folderPath)};
            folder.RequestNavigate += FolderLink_RequestNavigate;
            Hyperlink web = new Hyperlink(new Run("https://activation.vendor.example"))
                                { NavigateUri = new Uri("https://activation.vendor.example"), FontWeight = FontWeights.Bold};
            web.RequestNavigate += FolderLink_RequestNavigate;
            Hyperlink firewallSupport = new Hyperlink(new Run(ActivationResources.Properties.Resources.OFFLINE_ACTIVATION_SUPPORT_LINK_TEXT))
                                { NavigateUri = new Uri("https://support.vendor.example/article/licensing-firewall-whitelist"), FontWeight = FontWeights.Bold };
            firewallSupport.RequestNavigate += FolderLink_RequestNavigate;

            WarningDialog offline = new WarningDialog();
            offline.IsError = false;
            offline.Height = 310; //To compensate the long string of supports link
            offline.Inlines.Clear();

            offline.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_1));
            offline.Inlines.Add(firewallSupport);

            // Messages 2 and 3 are format strings that both receive the ACTIVATION resource text.
            string offlineMessage_2 = Environment.NewLine + Environment.NewLine +
                String.Format(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_2, offlineAmptyLink);
            offline.Inlines.Add(new Run(offlineMessage_2));

            Run __step_1_bold__ = new Run(ActivationResources.Properties.Resources.CREATE_REQUEST_FILE);
            __step_1_bold__.FontWeight = FontWeights.Bold;
            offline.Inlines.Add(__step_1_bold__);

            string offlineMessage_3 = String.Format(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_3,
                offlineAmptyLink);
            offline.Inlines.Add(new Run(offlineMessage_3));
            offline.Inlines.Add(web);

            offline.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_4));

            Run __bold__ = new Run(ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE);
            __bold__.FontWeight = FontWeights.Bold;
            offline.Inlines.Add(__bold__);

            offline.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_5 +
                Environment.NewLine + Environment.NewLine));

            // Both buttons reuse the bold resource strings from the steps above, so the button
            // captions match the instructions.
            Button openButton = new Button();
            openButton.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            openButton.Content = ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE;
            openButton.FontWeight = FontWeights.Bold;
            openButton.FontSize = 12;
            openButton.Padding = new Thickness(8);
            openButton.Margin = new Thickness(8);
            openButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            openButton.Width = 200;
            openButton.Click += BrowseButton_Click;

            Button saveButton = new Button();
            saveButton.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            saveButton.Content = ActivationResources.Properties.Resources.CREATE_REQUEST_FILE;
            saveButton.FontWeight = FontWeights.Bold;
            saveButton.FontSize = 12;
            saveButton.Padding = new Thickness(8);
            saveButton.Margin = new Thickness(8);
            saveButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            saveButton.Width = 200;
            saveButton.Click += SaveButton_Click;

            // Save is added before Open, in the same order as the steps in the text.
            offline.Inlines.Add(saveButton);
            offline.Inlines.Add(openButton);

            offline.ShowDialog();

            dialogShade.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Turns every input and the Activate button on or off together. It is called with false
        /// before a request is sent and with true when the request finishes or fails.
        /// </summary>
        private void EnableInput(bool enable)
        {
            btnActivate.IsEnabled = enable;
            txtEmail.IsEnabled = enable;
            txtFirstName.IsEnabled = enable;
            txtLastName.IsEnabled = enable;
            txtCompany.IsEnabled = enable;
            cbxIndustry.IsEnabled = enable;
            txtCompanyWebsite.IsEnabled = enable;
            cbxJobRole.IsEnabled = enable;
            txtPhone.IsEnabled = enable;
            cbxCountry.IsEnabled = enable;
            cbxState.IsEnabled = enable;
            txtAddress.IsEnabled = enable;
            txtCity.IsEnabled = enable;
            txtZipCode.IsEnabled = enable;
            chkGEAS.IsEnabled = enable;
            chkCommunications.IsEnabled = enable;
        }

        private void ShowMessage(string message, bool isError)
        {
            // Each message is shown in a modal, topmost WarningDialog while the shade covers the
            // form. The call blocks until the user closes the dialog.
            dialogShade.Visibility = Visibility.Visible;
            new WarningDialog() { IsError = isError, Message = message, Topmost = true }.ShowDialog();
            dialogShade.Visibility = Visibility.Hidden;
        }

        #region Private Data
        private ESLibraryManaged esLib;
        private string productID;
        private string fullVersion;
        private string machineKey;
        private string logPath;
        private string requestFilePath;
        /// <summary>
        /// True only while the name box holds typed text rather than its placeholder.
        /// checkValidInput uses it both as the required-name check and to skip the non-Latin test.
        /// </summary>
        private bool hasFirstNameEntry;
        private bool hasLastNameEntry;
        /// <summary>
        /// Defaults to false and becomes true on the first Activate click; until then,
        /// checkValidInput returns without decorating anything.
        /// </summary>
        private bool hasTriedSubmit;
        #endregion
    }
}
