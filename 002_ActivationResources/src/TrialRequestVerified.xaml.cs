/*
 * Drives a window that collects a trial-registration form, gates it behind email verification, and
 * submits it through ESLibraryManaged. The form starts locked except for the email box.
 * BtnVerify_Click asks the library about the address and, depending on the returned ESError,
 * unlocks the form, shows a code box, or switches to offline mode. Text, selection and check-box
 * handlers call checkValidInput, which recomputes highlights and the status line, and
 * btnActivate_Click uses its result before building a TrialRequestData. Online requests run on a
 * shared BackgroundWorker; offline ones write a request file that SaveButton_Click copies out, and
 * a browsed or dropped license file is installed through CmlInstaller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using EntitlementServices;
using Microsoft.Win32;
using Clipboard = System.Windows.Clipboard;

namespace ActivationResources
{
    public partial class TrialRequestVerified : Window
    {
        /// <summary>
        /// Static, so one worker is shared by every instance of this window, and each constructor
        /// call adds its own DoWork and RunWorkerCompleted handlers to it. The worker takes a
        /// TrialRequestData in and hands an int ESError code back.
        /// </summary>
        private static BackgroundWorker requestWorker = new BackgroundWorker();

        /// <summary>
        /// Library wrapper used on the UI thread for email verification and on the worker thread
        /// for the trial request itself.
        /// </summary>
        private ESLibraryManaged esLib;

        /// <summary>
        /// Stored from the constructor and used for the heading's product name, the verification
        /// call, the request data and local license installs.
        /// </summary>
        private string productID;
        private string fullVersion;
        private string machineKey;
        private string logPath;
        /// <summary>
        /// Receives the code returned through VerifyTrialEmail's out parameter; checkValidInput
        /// compares the user's typed code against it.
        /// </summary>
        private string verificationCode = string.Empty;

        /// <summary>
        /// Path of the generated request file. It is set either by Requests.WriteTrialRequest on
        /// the offline path or by the worker from ManagedRequestData, and SaveButton_Click does
        /// nothing while it is null or empty.
        /// </summary>
        private string requestFilePath;

        /// <summary>
        /// True only when the name box holds the user's own text rather than the placeholder
        /// written by InitializeResources and the LostFocus handlers.
        /// </summary>
        private bool hasFirstNameEntry;
        private bool hasLastNameEntry;
        /// <summary>
        /// Set when the matching scroll viewer has no visible scrollbar or has been scrolled to its
        /// bottom; the scroll handlers return early once it is true, and it starts true.
        /// </summary>
        private bool hasSeenGEAS = true;
        private bool hasSeenCommsOptIn = true;
        /// <summary>
        /// Re-entry guard shared by BtnVerify_Click and btnActivate_Click. Activate clears it
        /// itself on early returns and errors; otherwise RequestWorker_RunWorkerCompleted clears
        /// it.
        /// </summary>
        private bool isProcessing;
        /// <summary>
        /// Set by any already-verified, needs-code or offline reply to Verify, but not by other
        /// errors; hasPreviouslyVerified means no code is needed for this address.
        /// </summary>
        private bool hasRequestedVerify;
        private bool hasPreviouslyVerified;
        private bool hasOfflineVerifyResponse; // setting to true means Email was entered, but cannont be verified we are offline
        /// <summary>
        /// Set by the first Activate press; until then checkValidInput returns false without
        /// highlighting any field.
        /// </summary>
        private bool hasTriedSubmit;

        /// <summary>
        /// Display list for the industry combo. The first entry is the placeholder that
        /// checkValidInput treats as no choice; SelectedIndustry maps the other localized entries
        /// to fixed English values.
        /// </summary>
        private static readonly List<string> industries = new List<string>
        {
            ActivationResources.Properties.Resources.INDUSTRY_SELECT,
            ActivationResources.Properties.Resources.INDUSTRY_ACADEMIC,
            ActivationResources.Properties.Resources.INDUSTRY_AEROSPACE,
            ActivationResources.Properties.Resources.INDUSTRY_DENTAL,
            ActivationResources.Properties.Resources.INDUSTRY_HEALTHCARE,
            ActivationResources.Properties.Resources.INDUSTRY_MANUFACTURE,
            ActivationResources.Properties.Resources.INDUSTRY_TRANSPORT
        };

        /// <summary>
        /// Job-role choices, reusing the industry placeholder as the first entry so SelectedJobRole
        /// can map it to an empty string. Job role is not among the fields checkValidInput
        /// requires.
        /// </summary>
        private static readonly List<string> jobRoles = new List<string>
        {
            ActivationResources.Properties.Resources.INDUSTRY_SELECT,
            ActivationResources.Properties.Resources.JOB_CLEVEL,
            ActivationResources.Properties.Resources.JOB_PRESIDENT,
            ActivationResources.Properties.Resources.JOB_DIRECTOR,
            ActivationResources.Properties.Resources.JOB_MANAGER,
            ActivationResources.Properties.Resources.JOB_PROSTAFF,
            ActivationResources.Properties.Resources.JOB_CONTRACT,
            ActivationResources.Properties.Resources.JOB_INTERN,
            ActivationResources.Properties.Resources.JOB_HOBBY
        };

        /// <summary>
        /// Stores the launch arguments, wires the shared worker, builds the controls, fills labels
        /// and lists, then leaves only the email box usable. InitializeComponent must run before
        /// any Initialize call touches named controls, and InitializeStateList reads the country
        /// chosen by InitializeCountryList just before it.
        /// </summary>
        public TrialRequestVerified(string productID = "", string fullVersion = "", string machineKey = "", string logPath = "")
        {
            this.productID = productID;
            this.fullVersion = fullVersion;
            this.machineKey = machineKey;
            this.logPath = logPath;

            requestFilePath = null;

            // Product ID and machine key are mandatory; an empty or whitespace value throws before
            // the worker is wired or any control is built.
            if (string.IsNullOrWhiteSpace(productID) || string.IsNullOrWhiteSpace(machineKey))
            {
                throw new ArgumentNullException();
            }
            this.hasFirstNameEntry = false;
            this.hasLastNameEntry = false;

            esLib = new ESLibraryManaged();

            // These handlers read and write this instance's fields even though the worker itself
            // is static.
            requestWorker.DoWork += RequestWorker_DoWork;
            requestWorker.RunWorkerCompleted += RequestWorker_RunWorkerCompleted;

            InitializeComponent();

            InitializeResources();

            InitializeCountryList();
            InitializeStateList();
            InitializeIndustryList();
            InitializeJobRoleList();

            InitializeOptIns();

            // Check if window height is > screen, it will set height to screen lower limit
            if (Height > SystemParameters.WorkArea.Height)
            {
                Height = SystemParameters.WorkArea.Height;
            }

            // Sets the first status text and the Verify button state; it returns false here
            // because hasRequestedVerify and hasTriedSubmit are both still false.
            checkValidInput();

            // Locks every form field and the Activate button, overriding the Activate enable made
            // by checkValidInput just above.
            EnableInput(false);

            // Email entry always enabled
            txtEmail.IsEnabled = true;
            txtEmail.IsTabStop = true;
        }

        /// <summary>
        /// Fills titles, labels and placeholder text from localized resources. Required labels are
        /// built by getFormattedText as a bold caption plus a normal tag, and the opt-in text is
        /// assembled from plain runs with two bold hyperlinks between them.
        /// </summary>
        private void InitializeResources()
        {
            this.Title = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblTitle.Content = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;

            // The heading format string receives the product's display name looked up from
            // productID.
            this.lblHeading.Text = string.Format(ActivationResources.Properties.Resources.TRIAL_DIALOG, ProductNames.GetNameForID(productID));
            this.btnActivate.Content = ActivationResources.Properties.Resources.ACTIVATE_TRIAL_BUTTON;

            // Placeholder text; hasFirstNameEntry and hasLastNameEntry stay false until the user
            // types, so this text is never counted as a name.
            this.txtFirstName.Text = ActivationResources.Properties.Resources.FIRST;
            this.txtLastName.Text = ActivationResources.Properties.Resources.LAST;

            // Email
            this.lblEmail.Content = getFormattedText(ActivationResources.Properties.Resources.EMAIL_ADDRESS,
                                                     ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            this.lblVerificationCode.Content = getFormattedText(ActivationResources.Properties.Resources.VERIFICATION_CODE,
                                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.btnVerify.Content = ActivationResources.Properties.Resources.VERIFY;
            this.lblVerifySuccess.Content = ActivationResources.Properties.Resources.EMAIL_ALREADY_VERIFIED;
            
            this.lblCompany.Content = getFormattedText(ActivationResources.Properties.Resources.COMPANY,
                                                       ActivationResources.Properties.Resources.REQUIRED_UNABBREVIATED_FIELD_TAG);

            this.lblCountry.Content = getFormattedText(ActivationResources.Properties.Resources.COUNTRY,
                                                       ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            this.lblName.Content = getFormattedText(ActivationResources.Properties.Resources.NAME,
                                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            this.lblPhone.Content = getFormattedText(ActivationResources.Properties.Resources.PHONE,
                                                     ActivationResources.Properties.Resources.REQUIRED_NO_SPACES_FIELD_TAG);

            this.lblState.Content = getFormattedText(ActivationResources.Properties.Resources.STATE,
                                                     ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            this.lblIndustry.Content = getFormattedText(ActivationResources.Properties.Resources.INDUSTRY,
                                                        ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            this.lblCompanyWebsite.Content = ActivationResources.Properties.Resources.COMPANY_WEBSITE;

            this.lblJobRole.Content = ActivationResources.Properties.Resources.JOB_ROLE;

            this.lblAddress.Content = getFormattedText(ActivationResources.Properties.Resources.STREET_ADDRESS,
                                                       ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            this.lblCity.Content = getFormattedText(ActivationResources.Properties.Resources.CITY,
                                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            this.lblZipCode.Content = getFormattedText(ActivationResources.Properties.Resources.ZIP_CODE,
                                                       ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            // Communications
            this.GEASTextBlock.Text = ActivationResources.Properties.Resources.GEAS_CHECKBOX;

            // Communications link parts
            Hyperlink link2 = new Hyperlink(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_2))
            { 
                NavigateUri = new Uri("https://contents.vendor.example/SoftwarePrivacyPolicy.htm"),
                FontWeight = FontWeights.Bold
            };
            // Each hyperlink opens through FolderLink_RequestNavigate, which hands the URI to the
            // shell and marks the event handled.
            link2.RequestNavigate += FolderLink_RequestNavigate;

            Hyperlink link4 = new Hyperlink(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_4))
            { 
                NavigateUri = new Uri("https://contents.vendor.example/CommunicationPreferences.htm"),
                FontWeight = FontWeights.Bold
            };
            link4.RequestNavigate += FolderLink_RequestNavigate;

            // Cleared first so the runs replace any inline content declared in the markup instead
            // of being appended to it.
            communicationsTextBlock.Inlines.Clear();
            communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_1));
            communicationsTextBlock.Inlines.Add(link2);
            communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_3));
            communicationsTextBlock.Inlines.Add(link4);
            communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.SENTENCE_END_DELIMITER));
            
            // Emptied here; checkValidInput writes the first real status at the end of the
            // constructor.
            lblStatus.Text = "";
        }

        /// <summary>
        /// Binds the country names and preselects one by its display name; the state list is built
        /// from this selection right afterwards.
        /// </summary>
        private void InitializeCountryList()
        {
            this.cbxCountry.ItemsSource = CountryList.GetCountryNames();
            this.cbxCountry.SelectedValue = "United States of America";
        }

        /// <summary>
        /// Shows a required state list when the country has one, otherwise disables and empties the
        /// state combo. With no argument the code is derived from the country combo's selected
        /// item, and an empty or whitespace code falls to the disabled branch. The enabled state
        /// matters later because GetCurrentTrialData sends state code and name only while cbxState
        /// is enabled.
        /// </summary>
        private void InitializeStateList(string countryCode = null)
        {
            if (countryCode == null) // assume country list already updated
            {
                countryCode = CountryList.GetCodeForName(cbxCountry.SelectedItem as string);
            }

            if (!string.IsNullOrWhiteSpace(countryCode) && StateList.HasListForCountry(countryCode))
            {
                this.lblState.Content = getFormattedText(ActivationResources.Properties.Resources.STATE,
                                                         ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

                this.cbxState.IsEnabled = true;
                this.lblState.IsEnabled = true;
                this.lblState.Foreground = new SolidColorBrush(Color.FromArgb(255, 51, 51, 51));
                this.cbxState.ItemsSource = StateList.GetStateNames(countryCode);
                // Selects the first state so the combo never starts blank when a list exists.
                this.cbxState.SelectedIndex = 0;
            }
            else
            {
                this.lblState.Content = ActivationResources.Properties.Resources.STATE;
                this.cbxState.IsEnabled = false;
                this.lblState.IsEnabled = false;
                this.lblState.Foreground = Brushes.Gray;
                this.cbxState.ItemsSource = null;
            }
        }

        /// <summary>
        /// Binds the shared list and selects the placeholder, so no industry counts as chosen until
        /// the user picks one.
        /// </summary>
        private void InitializeIndustryList()
        {
            cbxIndustry.ItemsSource = industries;
            cbxIndustry.SelectedValue = ActivationResources.Properties.Resources.INDUSTRY_SELECT;
        }

        /// <summary>
        /// Binds the shared list and selects the placeholder, which SelectedJobRole later turns
        /// into an empty string.
        /// </summary>
        private void InitializeJobRoleList()
        {
            cbxJobRole.ItemsSource = jobRoles;
            cbxJobRole.SelectedValue = ActivationResources.Properties.Resources.INDUSTRY_SELECT;
        }

        /// <summary>
        /// Treats the GEAS and communications texts as already seen when their viewers show no
        /// vertical scrollbar, meaning the whole text fits.
        /// </summary>
        private void InitializeOptIns()
        {
            // If scrollbar isn't showing they've seen everything
            if (GEASScrollViewer.ComputedVerticalScrollBarVisibility != Visibility.Visible)
            {
                hasSeenGEAS = true;
            }
            
            if (communicationsScrollViewer.ComputedVerticalScrollBarVisibility != Visibility.Visible)
            {
                hasSeenCommsOptIn = true;
            }
        }

        /// <summary>
        /// Recomputes the Verify button, field decorations and status line from the current
        /// controls and returns whether the form may be submitted. Until a verify reply has arrived
        /// and Activate has been pressed once, it only updates the verification status and returns
        /// false. After that, a valid form needs every required field, Latin-only name, company and
        /// address text, a valid phone and email, and prior verification, an offline reply or a
        /// matching code. Only one error class is shown at a time.
        /// </summary>
        private bool checkValidInput()
        {
            // Required fields
            bool hasEmail = !string.IsNullOrWhiteSpace(txtEmail.Text);

            // Verify is clickable with any email text until a verify reply arrives, and stays
            // clickable after an offline reply so the check can be repeated.
            btnVerify.IsEnabled = (hasEmail && (!hasRequestedVerify || hasOfflineVerifyResponse));

            bool hasVerificationCode = !string.IsNullOrWhiteSpace(txtVerifiationCode.Text);
            // The entered code is trimmed and compared case-insensitively, so a typed " ab12 "
            // matches a returned "AB12".
            bool isValidVerificationCode = 
                hasVerificationCode &&
                txtVerifiationCode.Text.Trim().Equals(verificationCode, StringComparison.InvariantCultureIgnoreCase);

            // verification status
            if (hasPreviouslyVerified)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_SUCCESS;
            }
            else if (hasRequestedVerify && !hasPreviouslyVerified && !hasOfflineVerifyResponse)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_NEEDS_VERIFY;
            }
            else if (hasOfflineVerifyResponse)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_OFFLINE;
            }
            else if (!hasRequestedVerify) // this check was last to avoid status reset after offline trail or other error
            {
                lblStatus.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_BEGIN_VERIFY;
            }
            else
            {
                lblStatus.Text = "";
            }

            if (hasPreviouslyVerified)
            {
                btnVerify.Visibility = Visibility.Hidden;
            }
            else
            {
                btnVerify.Visibility = Visibility.Visible;
            }
            
            // Re-enables Activate on every check; pressing it is what sets hasTriedSubmit and
            // reveals which fields are missing.
            btnActivate.IsEnabled = true;

            // Before the first verify reply or the first Activate press the method stops here, so
            // no field is highlighted while the user is still filling in the form.
            if (!hasRequestedVerify || !hasTriedSubmit)
            {
                return false; // not valid to submit yet
            }

            // The country code comes from the combo's text through SelectedCountryCode; an empty
            // or whitespace code counts as a missing country.
            string countryCode = SelectedCountryCode;

            bool hasPhone = !string.IsNullOrWhiteSpace(txtPhone.Text);
            bool hasCompany = !string.IsNullOrWhiteSpace(txtCompany.Text);
            bool hasCountry = !string.IsNullOrWhiteSpace(countryCode);
            bool hasIndustry = !(cbxIndustry.SelectedItem as string == ActivationResources.Properties.Resources.INDUSTRY_SELECT);
            bool hasAddress = !string.IsNullOrWhiteSpace(txtAddress.Text);
            bool hasCity = !string.IsNullOrWhiteSpace(txtCity.Text);
            bool hasZipCode = !string.IsNullOrWhiteSpace(txtZipCode.Text);

            // Both opt-in boxes must be checked; IsChecked is a nullable bool, so the
            // indeterminate state counts as unchecked.
            bool hasOptInGEAS = chkGEAS.IsChecked == true;
            bool hasOptInCommunications = chkCommunications.IsChecked == true;

            bool hasAllFields = hasEmail && hasPhone && 
                                hasFirstNameEntry && hasLastNameEntry && 
                                hasCompany && hasCountry && hasIndustry && 
                                hasAddress && hasCity && hasZipCode &&
                                hasOptInGEAS && hasOptInCommunications;

            // Company, address, city and zip are tested whatever they contain, while names are
            // tested only when they hold the user's own text, so placeholder text never raises a
            // non-Latin error.
            bool hasCompanyNonLatinChars = Requests.HasNonLatinChars(txtCompany.Text);
            bool hasFirstNameNonLatinChars = hasFirstNameEntry && Requests.HasNonLatinChars(txtFirstName.Text);
            bool hasLastNameNonLatinChars = hasLastNameEntry && Requests.HasNonLatinChars(txtLastName.Text);
            bool hasAddressNonLatinChars = Requests.HasNonLatinChars(txtAddress.Text);
            bool hasCityNonLatinChars = Requests.HasNonLatinChars(txtCity.Text);
            bool hasZipNonLatinChars = Requests.HasNonLatinChars(txtZipCode.Text);

            bool hasAnyNonLatinChars = hasCompanyNonLatinChars || 
                                       hasFirstNameNonLatinChars || hasLastNameNonLatinChars ||
                                       hasAddressNonLatinChars ||  hasCityNonLatinChars || hasZipNonLatinChars;

            bool isValidPhone = Requests.IsPhoneValid(txtPhone.Text);
            bool isValidEmail = Requests.IsEmailValid(txtEmail.Text);

            // Example: every field filled and valid, hasPreviouslyVerified and
            // hasOfflineVerifyResponse false, and the code box empty gives false, and the status
            // asks the user to finish verification.
            bool isValidForm = hasAllFields && !hasAnyNonLatinChars && isValidPhone && isValidEmail &&
                (hasPreviouslyVerified || isValidVerificationCode || hasOfflineVerifyResponse);

            // These flags rank the errors: non-Latin text suppresses the email error, both
            // suppress the phone error, and any of the three suppresses the required-field
            // highlights. Example: a bad email plus an empty city shows only the email error until
            // the address is corrected.
            bool showInvalidEmailError = hasTriedSubmit && hasEmail && !isValidEmail && !hasAnyNonLatinChars;
            bool showInvalidPhoneError = hasTriedSubmit && hasPhone && !isValidPhone && !hasAnyNonLatinChars && !showInvalidEmailError;
            bool showRequiredErrors = !hasAnyNonLatinChars && !showInvalidEmailError && !showInvalidPhoneError;

            // Field highlights
            bool hasEmailError = showInvalidEmailError || (showRequiredErrors && !hasEmail);
            string emailMessage = showInvalidEmailError ? ActivationResources.Properties.Resources.INVALID_EMAIL_SHORT_ERROR : "";
            updateFieldDecoration(txtEmail, hasEmailError, emailMessage);

            bool hasPhoneError = showInvalidPhoneError || (showRequiredErrors && !hasPhone);
            string phoneMessage = showInvalidPhoneError ? ActivationResources.Properties.Resources.INVALID_PHONE_SHORT_ERROR : "";
            updateFieldDecoration(txtPhone, hasPhoneError, phoneMessage);
            
            bool hasFirstNameError = hasFirstNameNonLatinChars || (showRequiredErrors && !hasFirstNameEntry);
            // The short message appears only for non-Latin text; a missing name gets a highlight
            // with no message.
            string firstNameMessage = hasFirstNameEntry && hasFirstNameNonLatinChars ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : "";
            updateFieldDecoration(txtFirstName, hasFirstNameError, firstNameMessage);
            
            bool hasLastNameError = hasLastNameNonLatinChars || (showRequiredErrors && !hasLastNameEntry);
            string lastNameMessage = hasLastNameEntry && hasLastNameNonLatinChars ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : "";
            updateFieldDecoration(txtLastName, hasLastNameError, lastNameMessage);

            bool hasCompanyError = hasCompanyNonLatinChars || (showRequiredErrors && !hasCompany);
            string companyMessage = hasCompany && hasCompanyNonLatinChars ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : "";
            updateFieldDecoration(txtCompany, hasCompanyError, companyMessage);

            bool hasIndustryNoneSelected = showRequiredErrors && !hasIndustry;
            updateFieldDecoration(cbxIndustry, hasIndustryNoneSelected);

            bool hasAddressError = hasAddressNonLatinChars || (showRequiredErrors && !hasAddress);
            string addressMessage = hasAddress && hasAddressNonLatinChars ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : "";
            updateFieldDecoration(txtAddress, hasAddressError, addressMessage);
            
            bool hasCityError = hasCityNonLatinChars || (showRequiredErrors && !hasCity);
            string cityMessage = hasCity && hasCityNonLatinChars ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : "";
            updateFieldDecoration(txtCity, hasCityError, cityMessage);


            bool hasZipError = hasZipNonLatinChars || (showRequiredErrors && !hasZipCode);
            string zipMessage = hasZipCode && hasZipNonLatinChars ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : "";
            updateFieldDecoration(txtZipCode, hasZipError, zipMessage);
            var checkError = showRequiredErrors && !hasOptInGEAS;
            updateFieldDecoration(chkGEAS, checkError);

            checkError = showRequiredErrors && !hasOptInCommunications;
            updateFieldDecoration(chkCommunications, checkError);

            // The code box is highlighted only when a code is actually required: the email is
            // neither already verified nor checked offline, and no matching code has been typed.
            bool isEmptyVerification = showRequiredErrors && !hasPreviouslyVerified && !isValidVerificationCode && !hasOfflineVerifyResponse;
            updateFieldDecoration(txtVerifiationCode, isEmptyVerification);

            // The status line follows the same ranking as the highlights; verification problems
            // are reported only after the field, email and phone checks all pass.
            if (hasAnyNonLatinChars)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.NON_LATIN_ERROR;
            }
            else if (showInvalidEmailError)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.INVALID_EMAIL;
            }
            else if (showInvalidPhoneError)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.INVALID_PHONE_ERROR;
            }
            else if (!hasAllFields)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.COMPLETE_REQUIRED_FIELDS_STATUS;
            }
            else if (!hasPreviouslyVerified && !hasOfflineVerifyResponse && !hasVerificationCode)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_COMPLETE_VERIFY;
            }
            else if (!hasPreviouslyVerified && !hasOfflineVerifyResponse && !isValidVerificationCode)
            {
                lblStatus.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_INVALID_VERIFY;
            }
            else
            {
                lblStatus.Text = string.Empty;
            }

            return isValidForm;
        }

        /// <summary>
        /// Marks or clears a control's error state. Combo boxes are decorated through a separate
        /// Border named after them, so cbxIndustry uses cbxIndustryBorder; check boxes change only
        /// their border brush; other controls change brush and thickness. The message goes to a
        /// Label named after the field with a Status suffix, such as txtEmailStatus, and an empty
        /// message clears it.
        /// </summary>
        private void updateFieldDecoration(Control field, bool hasError, string message = "")
        {
            // A null field is ignored.
            if (field == null)
            {
                return;
            }

            if (field is ComboBox)
            {
                // Find supporting container by naming convention, required WPF limitation
                string borderName = field.Name + "Border";
                // FindName returns null when no element has that name, in which case the combo
                // simply gets no highlight.
                Border borderContainer = (Border)FindName(borderName);
                if (borderContainer != null)
                {
                    borderContainer.BorderBrush = hasError ? ESWindow.BorderErrorBrush : Brushes.Transparent;
                }
            }
            else if (field is CheckBox)
            {
                field.BorderBrush = hasError ? ESWindow.BorderErrorBrush : ESWindow.BorderDefaultBrush;
            }
            else
            {
                field.BorderBrush = hasError ? ESWindow.BorderErrorBrush : ESWindow.BorderDefaultBrush;
                field.BorderThickness = hasError ? ESWindow.BorderErrorThickness : ESWindow.BorderDefaultThickness;
            }

            // Find supporting label for error message by naming convention, required WPF limitation
            string labelName = field.Name + "Status";
            // When no such label exists the message is dropped and only the border shows the
            // error.
            Label statusLabel = (Label)FindName(labelName);
            if (statusLabel != null)
            {
                statusLabel.Content = message;
            }
        }

        /// <summary>
        /// Builds label content from a bold caption followed by a space and the regular tag, such
        /// as a bold field name followed by its required marker.
        /// </summary>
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

        //
        // MARK: - Event Handlers
        //

        private void BtnVerify_Click(object sender, RoutedEventArgs e)
        {
            // Asks the library whether the email is verified and reshapes the form to match. The
            // address is first checked locally; an invalid one shows a modal error and returns
            // before the isProcessing guard and before any library call.
            if (!Requests.IsEmailValid(txtEmail.Text))
            {
                dialogShade.Visibility = Visibility.Visible;
                WarningDialog warningDialog = new WarningDialog
                {
                    IsError = true,
                    Message = ActivationResources.Properties.Resources.INVALID_EMAIL
                };
                warningDialog.ShowDialog();
                dialogShade.Visibility = Visibility.Hidden;
                return;
            }
            
            if (isProcessing)
            {
                return;
            }
            isProcessing = true;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // The current UI culture name is sent as the locale for the verification request.
                string productLocale = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                // When Requests.ErrorDebug holds a value it is used as the result instead of
                // calling the library, and verificationCode keeps its previous value; otherwise
                // VerifyTrialEmail also fills verificationCode.
                ESError errorVerify = Requests.ErrorDebug != null ? (ESError)Requests.ErrorDebug : (ESError)esLib.VerifyTrialEmail(
                    txtEmail.Text, productID, productLocale, logPath, out verificationCode);

                Mouse.OverrideCursor = null;

                // Four outcomes: already verified unlocks the form without a code;
                // needs-verification unlocks it and shows the code box; an offline error unlocks
                // it and defers checking; any other error relocks the form with only the email
                // editable.
                if (errorVerify == ESError.ES_SUCCESS)
                {
                    // Yay, already verified
                    hasRequestedVerify = true;
                    hasPreviouslyVerified = true;
                    hasOfflineVerifyResponse = false;
                    Image successImage = GetSuccessImage();
                    lblStatus.Inlines.Clear();
                    lblStatus.Inlines.Add(successImage);
                    lblStatus.Inlines.Add(new Run(ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_SUCCESS));
                    
                    EnableInput(true);

                    lblVerificationCode.Visibility = Visibility.Hidden;
                    txtVerifiationCode.Visibility = Visibility.Hidden;
                    txtVerifiationCode.IsEnabled = false;
                    txtVerifiationCode.IsTabStop = false;

                    imgVerifySuccess.Visibility = Visibility.Visible;
                    lblVerifySuccess.Visibility = Visibility.Visible;

                    // re-determine if state list is needed now that we have a succesfully verified email user
                    InitializeStateList();

                    // Locked so the submitted address stays the one whose verification status was
                    // just received.
                    txtEmail.IsEnabled = false;
                }
                else if (errorVerify == ESError.ES_NEEDS_VERIFICATION)
                {
                    // The address still needs a code: the form unlocks and the code box appears,
                    // and checkValidInput will require the typed code to match verificationCode.
                    hasRequestedVerify = true;
                    hasPreviouslyVerified = false;
                    hasOfflineVerifyResponse = false;
                    EnableInput(true);

                    // EnableInput(true) just enabled cbxState unconditionally; this re-applies the
                    // country rule so the combo is disabled again when the country has no state
                    // list.
                    InitializeStateList();

                    txtEmail.IsEnabled = false;

                    lblVerificationCode.Visibility = Visibility.Visible;
                    txtVerifiationCode.Visibility = Visibility.Visible;
                    txtVerifiationCode.IsEnabled = true;
                    txtVerifiationCode.IsTabStop = true;

                    imgVerifySuccess.Visibility = Visibility.Hidden;
                    lblVerifySuccess.Visibility = Visibility.Hidden;

                    lblStatus.Inlines.Clear();
                    lblStatus.Inlines.Add(GetSuccessImage());
                    lblStatus.Inlines.Add(new Run(ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_NEEDS_VERIFY));
                }
                else if (ErrorStrings.IsOfflineError(errorVerify))
                {
                    // Offline reply: the form unlocks and no code is asked for; btnActivate_Click
                    // later writes a request file instead of contacting the server.
                    hasRequestedVerify = true;
                    hasPreviouslyVerified = false;
                    hasOfflineVerifyResponse = true;
                    EnableInput(true);

                    lblVerificationCode.Visibility = Visibility.Hidden;
                    txtVerifiationCode.Visibility = Visibility.Hidden;
                    txtVerifiationCode.IsEnabled = false;
                    txtVerifiationCode.IsTabStop = false;

                    imgVerifySuccess.Visibility = Visibility.Hidden;
                    lblVerifySuccess.Visibility = Visibility.Hidden;

                    string statusNoInternet = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_OFFLINE;
                    ShowMessage(statusNoInternet, true);
                }
                else // errors
                {
                    // Any other error writes a warning icon and a message chosen by error code to
                    // the status line and returns the form to its email-only starting state.
                    hasOfflineVerifyResponse = false;
                    System.Windows.Controls.Image validationErrorImage = new System.Windows.Controls.Image { Width = 16, Height = 16, Stretch = Stretch.UniformToFill };
                    // Converts the resource bitmap to a WPF ImageSource through a GDI bitmap
                    // handle, the same conversion GetSuccessImage uses.
                    ImageSource imageSource = Imaging.CreateBitmapSourceFromHBitmap(ActivationResources.Properties.Resources.Warning.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    validationErrorImage.Source = imageSource;
                    lblStatus.Inlines.Clear();
                    lblStatus.Inlines.Add(validationErrorImage);

                    string statusMessage = string.Empty;
                    if (errorVerify == ESError.ES_ASSET_NOT_FOUND)
                    {
                        statusMessage = ErrorStrings.GetStringForError(ESError.ES_ASSET_NOT_FOUND);
                    }
                    else if (ErrorStrings.IsOfflineError(errorVerify))
                    {
                        statusMessage = ActivationResources.Properties.Resources.OFFLINE_VERIFY_EMAIL;
                    }
                    else
                    {
                        statusMessage = ErrorStrings.GetStringForError(errorVerify);
                    }
                    lblStatus.Inlines.Add(new Run(statusMessage));
                    
                    EnableInput(false);
                    txtEmail.IsEnabled = true;
                    txtEmail.IsTabStop = true;

                    lblVerificationCode.Visibility = Visibility.Hidden;
                    txtVerifiationCode.Visibility = Visibility.Hidden;
                    txtVerifiationCode.IsEnabled = false;
                    txtVerifiationCode.IsTabStop = false;

                    imgVerifySuccess.Visibility = Visibility.Hidden;
                    lblVerifySuccess.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception exception)
            {
                // The exception is logged, the wait cursor cleared and the message shown; the
                // finally block then releases the guard so Verify can be pressed again.
                Log.WriteLine("ActivateVerified - Verify Email Exception: " + exception.Message);
                Mouse.OverrideCursor = null;
                ShowMessage(exception.Message, true);
            }
            finally
            {
                isProcessing = false;
            }

            // Runs after every outcome so the Verify button, status line and highlights reflect
            // the new verification flags.
            checkValidInput();
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // Validates and submits the trial request. The first press sets hasTriedSubmit, so
            // checkValidInput starts reporting errors, and an invalid form returns with the guard
            // released. After an offline verify reply the request is written to a file and the
            // offline instructions are shown; otherwise the form is locked and the request handed
            // to the worker, whose completion handler clears the guard and unlocks the form.
            if (isProcessing)
            {
                return;
            }
            isProcessing = true;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                hasTriedSubmit = true;

                if (!checkValidInput())
                {
                    Mouse.OverrideCursor = null;
                    isProcessing = false;
                    return;
                }

                TrialRequestData data = GetCurrentTrialData();

                // Check for no internet
                if (hasOfflineVerifyResponse)
                {
                    // WriteTrialRequest fills data.requestFilePath through the ref parameter;
                    // keeping it lets the offline dialog's save button copy that file.
                    Requests.WriteTrialRequest(ref data);
                    requestFilePath = data.requestFilePath;

                    Mouse.OverrideCursor = null;
                    isProcessing = false;
                    ShowOfflineMessage();
                    return;
                }

                Mouse.OverrideCursor = Cursors.Wait;
                // Locks the form so its values cannot change while the request is in flight;
                // RequestWorker_RunWorkerCompleted unlocks it.
                EnableInput(false);
                // The worker is started only when no debug error is set.
                if (Requests.ErrorDebug == null)
                {
                    requestWorker.RunWorkerAsync(data);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLine("TrialRequestVerified - Exception: " + exception.Message);
                Mouse.OverrideCursor = null;
                isProcessing = false;
                EnableInput(true);
                ShowMessage(exception.Message, true);
            }
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies the requests folder path to the clipboard when the container is clicked.
            Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Shared handler for every hyperlink in the window and its dialogs: the URI, mailto
            // links included, goes to Process.Start so the shell opens it, and a failure shows the
            // full exception text. Marking the event handled stops WPF from trying to navigate by
            // itself.
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            e.Handled = true;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            // Lets the user pick a .cml license file from the offline dialog and install it for
            // this product. A file failing IsLicenseFile gets an invalid-file message; a
            // successful install shows a success message and calls ESWindow.Terminate with 0,
            // while a failed one is logged with its result and reported.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = ActivationResources.Properties.Resources.LICENSE_FILE + " (*.cml)|*.cml",
                    Title = ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE,
                    DefaultExt = "cml",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                };

                var show = openFileDialog.ShowDialog();
                if (show == true)
                {
                    if (CmlInstaller.IsLicenseFile(openFileDialog.FileName))
                    {
                        CmlInstallResult result = CmlInstaller.InstallLocal(openFileDialog.FileName, productID);
                        if (result == CmlInstallResult.Success)
                        {
                            ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                            ESWindow.Terminate(0);
                        }
                        else
                        {
                            Log.WriteLine("Verified Trial Request failed to deploy offline CML: " + result);
                            ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                        }
                    }
                    else
                    {
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_LICENSE_FILE_INVALID, true);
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
        
        private void textFieldChanged(object sender, TextChangedEventArgs e)
        {
            // Shared text-change handler; every change re-runs the whole validation, so highlights
            // follow the typing once Activate has been pressed.
            checkValidInput();
        }

        private void cbxCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The state list is rebuilt before validation so checkValidInput and a later
            // GetCurrentTrialData see the new country's state rule.
            InitializeStateList();
            checkValidInput();
        }

        private void cbxIndustry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            checkValidInput();
        }

        private void CbxJobRole_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            checkValidInput();
        }

        private void WndTrialRequestVerified_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A left-button press on the window background moves the window; DragMove needs the
            // left button held down, hence the check.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void TxtFirstName_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clears the placeholder and switches to black text on focus, unless the box already
            // holds the user's own name.
            if (!hasFirstNameEntry)
            {
                txtFirstName.Text = "";
                txtFirstName.Foreground = Brushes.Black;
            }
        }

        private void TxtFirstName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Restores the grey placeholder when the box is left empty; any other text, even
            // spaces, counts as an entry.
            if (string.IsNullOrEmpty(txtFirstName.Text))
            {
                hasFirstNameEntry = false;
                txtFirstName.Text = ActivationResources.Properties.Resources.FIRST;
                txtFirstName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                hasFirstNameEntry = true;
            }
        }

        private void TxtLastName_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same placeholder handling as the first-name box.
            if (!hasLastNameEntry)
            {
                txtLastName.Text = "";
                txtLastName.Foreground = Brushes.Black;
            }
        }

        private void TxtLastName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same rule as the first-name box: empty restores the placeholder, anything else
            // counts as an entry.
            if (string.IsNullOrEmpty(txtLastName.Text))
            {
                hasLastNameEntry = false;
                txtLastName.Text = ActivationResources.Properties.Resources.LAST;
                txtLastName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                hasLastNameEntry = true;
            }
        }
        
        private void TxtFirstName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only edits made while the box has focus update the flag, so placeholder text is
            // never counted as a name. Example: leaving the box empty makes LostFocus write the
            // placeholder; TextChanged fires with IsFocused already false, and hasFirstNameEntry
            // stays false.
            if (txtFirstName.IsFocused)
            {
                hasFirstNameEntry = (!String.IsNullOrEmpty(txtFirstName.Text));
                checkValidInput();
            }
        }

        private void TxtLastName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same focus rule as the first-name handler.
            if (txtLastName.IsFocused)
            {
                hasLastNameEntry = (!String.IsNullOrEmpty(txtLastName.Text));
                checkValidInput();
            }
        }

        private void ChkGEAS_Checked(object sender, RoutedEventArgs e)
        {
            checkValidInput();
        }

        private void ChkCommunications_Checked(object sender, RoutedEventArgs e)
        {
            checkValidInput();
        }

        private void chkGEAS_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Marks the GEAS text as seen once the viewer reaches its bottom, that is when
            // ScrollableHeight minus VerticalOffset drops to zero or below. Example:
            // ScrollableHeight 120 at offset 120 gives 0 and sets the flag; the early return skips
            // the check after that.
            if (hasSeenGEAS)
            {
                return;
            }

            if ((GEASScrollViewer.ScrollableHeight - e.VerticalOffset) <= 0)
            {
                hasSeenGEAS = true;
               
                checkValidInput();
            }
        }

        private void chkCommunications_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Same bottom-of-scroll rule as the GEAS handler, applied to the communications text.
            if (hasSeenCommsOptIn)
            {
                return;
            }

            if ((communicationsScrollViewer.ScrollableHeight - e.VerticalOffset) <= 0)
            {
                hasSeenCommsOptIn = true;
                
                checkValidInput();
            }
        }

        private string SelectedCountryCode
        {
            // Resolves the code from the combo's displayed text rather than from its selected
            // item.
            get { return CountryList.GetCodeForName(cbxCountry.Text); }
        }

        private string SelectedIndustry
        {
            get
            {
                // Converts the localized industry label to the fixed English value sent with the
                // request, so the localized academic entry becomes "Academic & Research". An empty
                // or whitespace selection gives an empty string, and text matching no known entry
                // is returned unchanged.
                string selectedIndustry = cbxIndustry.SelectedItem as string;

                if (string.IsNullOrWhiteSpace(selectedIndustry))
                {
                    return "";
                }

                if (selectedIndustry.Equals(ActivationResources.Properties.Resources.INDUSTRY_ACADEMIC))
                {
                    return "Academic & Research";
                }
                else if (selectedIndustry.Equals(ActivationResources.Properties.Resources.INDUSTRY_AEROSPACE))
                {
                    return "Aerospace & Defense";
                }
                else if (selectedIndustry.Equals(ActivationResources.Properties.Resources.INDUSTRY_DENTAL))
                {
                    return "Dental";
                }
                else if (selectedIndustry.Equals(ActivationResources.Properties.Resources.INDUSTRY_HEALTHCARE))
                {
                    return "Healthcare";
                }
                else if (selectedIndustry.Equals(ActivationResources.Properties.Resources.INDUSTRY_MANUFACTURE))
                {
                    return "Manufacturing";
                }
                else if (selectedIndustry.Equals(ActivationResources.Properties.Resources.INDUSTRY_TRANSPORT))
                {
                    return "Transportation & Motorsports";
                }

                return selectedIndustry;
            }
        }

        private string SelectedJobRole
        {
            get
            {
                // Same mapping for job role, except the placeholder maps to an empty string first,
                // so an unchosen role sends nothing.
                if (cbxJobRole.SelectedItem as string == ActivationResources.Properties.Resources.INDUSTRY_SELECT)
                {
                    return string.Empty;
                }

                string selectedJobRole = cbxJobRole.SelectedItem as string;

                if (string.IsNullOrWhiteSpace(selectedJobRole))
                {
                    return "";
                }

                // Special Cases
                if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_CLEVEL))
                {
                    return "C-Level";
                }
                else if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_PRESIDENT))
                {
                    return "President or VP";
                }
                else if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_DIRECTOR))
                {
                    return "Director";
                }
                else if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_MANAGER))
                {
                    return "Manager";
                }
                else if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_PROSTAFF))
                {
                    return "Professional Staff";
                }
                else if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_CONTRACT))
                {
                    return "Consultant or Contractor";
                }
                else if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_INTERN))
                {
                    return "Intern or Student";
                }
                else if (selectedJobRole.Equals(ActivationResources.Properties.Resources.JOB_HOBBY))
                {
                    return "Hobbyist";
                }

                return selectedJobRole;
            }
        }

        private void RequestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and touches no controls: it converts the request data,
            // calls the library's Trial method and passes the int code on through e.Result. The
            // request file path the call fills into the managed data is stored for
            // SaveButton_Click.
            ManagedRequestData managedRequestData = Requests.TrialDataToManagedRequest((TrialRequestData)e.Argument);

            int result = esLib.Trial(ref managedRequestData);
            e.Result = result;

            requestFilePath = managedRequestData.requestFilePath;
        }

        private void RequestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised on the UI thread after the worker finishes. It releases the guard and unlocks
            // the form before handling the outcome: success shows a message, opens the
            // trial-success page and terminates; an offline code shows the offline dialog; a
            // non-compliant-screen code shows a dialog with a support mail link; other codes are
            // shown, as errors unless ErrorStrings marks them as notifications. A non-int result
            // is logged and reported as ES_UNKNOWN_ERROR.
            try
            {
                isProcessing = false;
                Mouse.OverrideCursor = null;

                EnableInput(true);
                
                // e.Error holds any exception thrown in DoWork, and reading e.Result in that case
                // would throw, so this returns first.
                if (e.Error != null)
                {
                    ShowMessage(e.Error.Message, true);
                    return;
                }

                if (e.Result is int)
                {
                    int error = (int)e.Result;
                    if (error == (int)ESError.ES_SUCCESS)
                    {
                        ShowMessage(ActivationResources.Properties.Resources.TRIAL_SUCCESS, false);
                        Help.LaunchTrialSuccessPage(productID);
                        ESWindow.Terminate(0);
                    }
                    else if (ErrorStrings.IsOfflineError((ESError)error))
                    {
                        ShowOfflineMessage();
                    }
                    else if (error == (int)ESError.ES_NON_COMPLIANT_SCREEN)
                    {
                        dialogShade.Visibility = Visibility.Visible;

                        WarningDialog warningDialog = new WarningDialog
                        {
                            IsError = true
                        };
                        // Cleared before the message is built from separate runs and a mailto
                        // hyperlink.
                        warningDialog.Inlines.Clear();

                        string msg = ActivationResources.Properties.Resources.ES_NON_COMPLIANT_SCREEN + Environment.NewLine + Environment.NewLine;
                        warningDialog.Inlines.Add(new Run(msg));

                        warningDialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_1));

                        // Support text
                        Hyperlink hyperlink = new Hyperlink(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_2))
                        {
                            NavigateUri = new Uri("mailto:" + ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_2)
                        };
                        hyperlink.RequestNavigate += FolderLink_RequestNavigate;
                        warningDialog.Inlines.Add(hyperlink);

                        warningDialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_3));
                        warningDialog.ShowDialog();

                        dialogShade.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // The second argument is the error flag, so notification codes appear as
                        // non-error messages.
                        ShowMessage(ErrorStrings.GetStringForError((ESError)error), !ErrorStrings.IsNotification((ESError)error));
                    }
                }
                else
                {
                    Log.WriteLine("TrialRequestVerified - Unkown Error");
                    ShowMessage(ErrorStrings.GetStringForError(ESError.ES_UNKNOWN_ERROR), true);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLine("TrialRequestVerified - Exception: " + exception.Message);
                Mouse.OverrideCursor = null;
                ShowMessage(exception.Message, true);
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Copies the generated request file into a folder the user picks, keeping its file
            // name, then opens that folder in the shell. Without a request path it only logs and
            // returns.
            try
            {
                if (string.IsNullOrEmpty(requestFilePath))
                {
                    Log.WriteLine("Request file path not set when attempting to save request file.");
                    return;
                }

                System.Windows.Forms.FolderBrowserDialog saveDialog = new System.Windows.Forms.FolderBrowserDialog
                {
                    Description = ActivationResources.Properties.Resources.OFFLINE_REQUEST_SAVE_FILE,
                    RootFolder = Environment.SpecialFolder.MyComputer,
                    SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                };

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Copy to new location
                    string selectedPath = saveDialog.SelectedPath;
                    string requestFileName = Path.GetFileName(requestFilePath);
                    string saveFilePath = Path.Combine(selectedPath, requestFileName);
                    // An existing file of the same name is removed first and the removal checked;
                    // File.Copy is also called with overwrite enabled.
                    if (File.Exists(saveFilePath))
                    {
                        File.Delete(saveFilePath);

                        if (File.Exists(saveFilePath))
                        {
                            Log.WriteLine("Failed to remove existing request file before creating new request.");
                        }
                    }
                    
                    File.Copy(requestFilePath, saveFilePath, true);

                    // Open folder location for user
                    Process.Start(selectedPath);
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message, true);
                Log.WriteLine("Exception opening offline license: " + ex.Message);
            }
            e.Handled = true;
        }
        
        private void WndDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            // File drags get the copy effect; other dragged data keeps the default effect.
            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
            }
        }

        private void WndDragDrop(object sender, System.Windows.DragEventArgs e)
        {
            // Installs a dropped license file. Only a drop of exactly one file is handled; several
            // files or a non-license file are ignored without a message. The install result is
            // handled as in BrowseButton_Click.
            string[] filenames = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop);
            if (filenames != null && filenames.Length == 1)
            {
                string filename = filenames[0];
                if (CmlInstaller.IsLicenseFile(filename))
                {
                    CmlInstallResult result = CmlInstaller.InstallLocal(filename, productID);
                    if (result == CmlInstallResult.Success)
                    {
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                        ESWindow.Terminate(0);
                    }
                    else
                    {
                        Log.WriteLine("Verified Trial Request failed to deploy offline CML: " + result);
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                    }
                }
            }
        }
        private void WndDragLeave(object sender, System.Windows.DragEventArgs e)
        {
        }

        private void EnableInput(bool enable)
        {
            // Turns every form field and the Activate button on or off together, tab stops
            // included, so disabled fields are skipped by the keyboard. The verification code box
            // and Verify button are not touched here; BtnVerify_Click and checkValidInput manage
            // them.
            btnActivate.IsEnabled = enable;
            btnActivate.IsTabStop = enable;

            txtEmail.IsEnabled = enable;
            txtEmail.IsTabStop = enable;
            txtFirstName.IsEnabled = enable;
            txtFirstName.IsTabStop = enable;
            txtLastName.IsEnabled = enable;
            txtLastName.IsTabStop = enable;
            txtCompany.IsEnabled = enable;
            txtCompany.IsTabStop = enable;
            cbxIndustry.IsEnabled = enable;
            cbxIndustry.IsTabStop = enable;
            txtCompanyWebsite.IsEnabled = enable;
            txtCompanyWebsite.IsTabStop = enable;
            cbxJobRole.IsEnabled = enable;
            cbxJobRole.IsTabStop = enable;
            txtPhone.IsEnabled = enable;
            txtPhone.IsTabStop = enable;
            cbxCountry.IsEnabled = enable;
            cbxCountry.IsTabStop = enable;
            cbxState.IsEnabled = enable;
            cbxState.IsTabStop = enable;
            txtAddress.IsEnabled = enable;
            txtAddress.IsTabStop = enable;
            txtCity.IsEnabled = enable;
            txtCity.IsTabStop = enable;
            txtZipCode.IsEnabled = enable;
            txtZipCode.IsTabStop = enable;
            chkGEAS.IsEnabled = enable;
            chkGEAS.IsTabStop = enable;
            chkCommunications.IsEnabled = enable;
            chkCommunications.IsTabStop = enable;
        }

        private void ShowMessage(string message, bool isError)
        {
            // Shows a modal, topmost dialog with the shade over this window; ShowDialog blocks
            // until the dialog closes, after which the shade is hidden again.
            dialogShade.Visibility = Visibility.Visible;
            WarningDialog warningDialog = new WarningDialog
            {
                IsError = isError,
                Message = message,
                Topmost = true
            };
            warningDialog.ShowDialog();

            dialogShade.Visibility = Visibility.Hidden;
        }

        private void ShowOfflineMessage()
        {
            // Builds the offline instructions dialog from text runs with bold button names, a
            // support link and an activation-site link, then two buttons that call
            // SaveButton_Click and BrowseButton_Click without closing the dialog. The product name
            // inserted into the messages is the ACTIVATION resource string.
            dialogShade.Visibility = Visibility.Visible;

            string productName = ActivationResources.Properties.Resources.ACTIVATION;

            Hyperlink activationLink = new Hyperlink(new Run("https://activation.vendor.example"))
            {
                NavigateUri = new Uri("https://activation.vendor.example"),
                FontWeight = FontWeights.Bold
            };
            activationLink.RequestNavigate += FolderLink_RequestNavigate;

            Hyperlink supportLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.OFFLINE_ACTIVATION_SUPPORT_LINK_TEXT))
            {
                NavigateUri = new Uri("https://softwaresupport.vendor.example/s/article/Licensing-Firewall-Whitelist-SelteviaLM"),
                FontWeight = FontWeights.Bold
            };
            supportLink.RequestNavigate += FolderLink_RequestNavigate;

            WarningDialog warningDialog = new WarningDialog
            {
                IsError = false,
                Height = 310
            };
            warningDialog.Inlines.Clear();

            warningDialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_1));
            warningDialog.Inlines.Add(supportLink);
            string offlineRequestMessage2 = Environment.NewLine + Environment.NewLine +
                string.Format(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_2, productName);
            warningDialog.Inlines.Add(new Run(offlineRequestMessage2));
            var createRequestRun = new Run(ActivationResources.Properties.Resources.CREATE_REQUEST_FILE);
            createRequestRun.FontWeight = FontWeights.Bold;
            warningDialog.Inlines.Add(createRequestRun);
            string offlineRequestMessage3 = string.Format(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_3, productName);
            warningDialog.Inlines.Add(new Run(offlineRequestMessage3));
            warningDialog.Inlines.Add(activationLink);
            warningDialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_4));
            var openLicenseRun = new Run(ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE);
            openLicenseRun.FontWeight = FontWeights.Bold;
            warningDialog.Inlines.Add(openLicenseRun);
            warningDialog.Inlines.Add(new Run(
                ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_5 +
                Environment.NewLine + Environment.NewLine));

            // Buttons
            System.Windows.Controls.Button browseButton = new System.Windows.Controls.Button();
            browseButton.Content = ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE;
            browseButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            browseButton.FontWeight = FontWeights.Bold;
            browseButton.FontSize = 12;
            browseButton.Padding = new Thickness(8);
            browseButton.Margin = new Thickness(8);
            browseButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            browseButton.Width = 200;
            browseButton.Click += BrowseButton_Click;

            System.Windows.Controls.Button saveButton = new System.Windows.Controls.Button();
            saveButton.Content = ActivationResources.Properties.Resources.CREATE_REQUEST_FILE;
            saveButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            saveButton.FontWeight = FontWeights.Bold;
            saveButton.FontSize = 12;
            saveButton.Padding = new Thickness(8);
            saveButton.Margin = new Thickness(8);
            saveButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            saveButton.Width = 200;
            saveButton.Click += SaveButton_Click;

            // Save is added before browse, so the request-file button comes first in the dialog's
            // flow.
            warningDialog.Inlines.Add(saveButton);
            warningDialog.Inlines.Add(browseButton);

            warningDialog.ShowDialog();

            dialogShade.Visibility = Visibility.Hidden;
        }

        private TrialRequestData GetCurrentTrialData()
        {
            // Snapshots the form into a TrialRequestData. State code and name are sent only while
            // the state combo is enabled, and the name only when the code lookup returns nothing.
            // Example: a state the lookup resolves gives a stateCode and an empty stateName; with
            // the combo disabled both are empty. A whitespace-only code box sends an empty string,
            // and the IP address is read at this moment.
            string countryCode = SelectedCountryCode;
            string stateCode = cbxState.IsEnabled ? StateList.GetCodeForName(cbxState.Text, countryCode) : "";
            string stateName = cbxState.IsEnabled && string.IsNullOrWhiteSpace(stateCode) ? cbxState.Text : "";
            string emailVerification = string.IsNullOrWhiteSpace(txtVerifiationCode.Text) ? string.Empty : txtVerifiationCode.Text.Trim();

            TrialRequestData data = new TrialRequestData
            {
                productID = productID,
                fullVersion = fullVersion,
                email = txtEmail.Text,
                emailVerification = emailVerification,
                company = txtCompany.Text,
                website = txtCompanyWebsite.Text,
                industry = SelectedIndustry,
                jobRole = SelectedJobRole,
                firstName = txtFirstName.Text,
                lastName = txtLastName.Text,
                countryCode = countryCode,
                stateName = stateName,
                stateCode = stateCode,
                address = txtAddress.Text,
                city = txtCity.Text,
                zipCode = txtZipCode.Text,
                phone = txtPhone.Text,
                machineKey = machineKey,
                ipAddress = Requests.GetIPAddress(),
                logPath = logPath,
                requestFilePath = string.Empty
            };
            return data;
        }

        private Image GetSuccessImage()
        {
            // Returns a new 16 by 16 success icon on each call, since a WPF element can belong to
            // only one parent and the icon is added to the status line more than once.
            Image successImage = new Image { Width = 16, Height = 16, Stretch = Stretch.UniformToFill };
            ImageSource imageSource = Imaging.CreateBitmapSourceFromHBitmap(ActivationResources.Properties.Resources.success.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            successImage.Source = imageSource;
            return successImage;
        }
    }
}
