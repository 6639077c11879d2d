/*
 * Drives a WPF activation window: the user types a product activation code, verifies an email
 * address through the entitlement library, fills in registration details, and then submits an
 * activation request. Verification runs first; a success or a need-for-code result enables the
 * registration fields, and checkValidInput reruns after nearly every edit to refresh buttons,
 * field borders and the main status text. Activation and verification share the isProcessing guard
 * and the requestFilePath field. When the library reports an offline error, a dialog lets the user
 * save a request file or install a .cml license file, which can also be dropped onto the window.
 */
namespace ActivationResources
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;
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

    public partial class ActivateVerified : Window
    {
        #region Private Fields

        /// <summary>
        /// The single entitlement library instance, created in the constructor; Activate,
        /// VerifyEmail, GetAssetInfo and IsESOnline are all called on it.
        /// </summary>
        private EntitlementServices.ESLibraryManaged esLib;

        private string productID;

        private string fullVersion;

        private string releaseDate;

        /// <summary>
        /// Passed in by the caller and copied unchanged into every activation and offline request
        /// built here.
        /// </summary>
        private string machineKey;

        /// <summary>
        /// Starts empty and is filled from the attached dongle by UpdateDongleSN; just before
        /// activation it is replaced by dongleSN_LicenseManager whenever that holds a non-blank
        /// serial.
        /// </summary>
        private string dongleSN;

        /// <summary>
        /// Serial handed to the constructor, kept apart from dongleSN so it can take priority over
        /// the dongle read at activation time.
        /// </summary>
        private string dongleSN_LicenseManager;

        private bool hasActiveTrial;

        /// <summary>
        /// Set only by BtnVerify_Click when the library accepts the email; once true,
        /// checkValidInput keeps the verify button disabled and shows the verified message.
        /// </summary>
        private bool isVerified;

        /// <summary>
        /// Set when verification answers ES_NEEDS_VERIFICATION; it also disables the verify button
        /// and makes the typed verification code part of the status checks.
        /// </summary>
        private bool needsAdditionalInfo;

        /// <summary>
        /// True only when the first-name box holds user text rather than the placeholder that
        /// InitializeResources and TxtFirstName_LostFocus put there; validation and CompanyName
        /// read this flag, not the box's text.
        /// </summary>
        private bool hasFirstNameEntry;

        private bool hasLastNameEntry;

        private bool hasActiveLicense;

        private bool suppressTrial;

        /// <summary>
        /// Filled through the out parameter of VerifyEmail; checkValidInput compares the typed
        /// verification code against it, ignoring case and surrounding spaces.
        /// </summary>
        private string verificationCode;

        private string logPath;

        /// <summary>
        /// Holds the company text while the individual box is checked so that unchecking it
        /// restores what was typed.
        /// </summary>
        private string priorCompanyContent = string.Empty;

        /// <summary>
        /// Re-entry guard shared by btnActivate_Click and BtnVerify_Click; each sets it on entry
        /// and clears it in its finally block.
        /// </summary>
        private bool isProcessing;

        /// <summary>
        /// Stays false until the first activation attempt, so checkValidInput paints no
        /// missing-field errors before the user has tried to submit.
        /// </summary>
        private bool hasTriedSubmit;

        /// <summary>
        /// Path of the offline request file, taken from the Activate result or written by
        /// Requests.WriteActivationRequest; SaveButton_Click does nothing while it is null or
        /// empty.
        /// </summary>
        private string requestFilePath;

        private const string NGLUtilFilename = "GSLicenseUtil.exe";

        /// <summary>
        /// The first entry is the placeholder the industry box starts on; checkValidInput treats it
        /// as no industry chosen, and SelectedIndustry maps the remaining entries to the values
        /// sent in the request.
        /// </summary>
        private static readonly List<string> industries = new List<string>(new string[] {
                                                            ActivationResources.Properties.Resources.INDUSTRY_SELECT,
                                                            ActivationResources.Properties.Resources.INDUSTRY_ACADEMIC,
                                                            ActivationResources.Properties.Resources.INDUSTRY_AEROSPACE,
                                                            ActivationResources.Properties.Resources.INDUSTRY_DENTAL,
                                                            ActivationResources.Properties.Resources.INDUSTRY_HEALTHCARE,
                                                            ActivationResources.Properties.Resources.INDUSTRY_MANUFACTURE,
                                                            ActivationResources.Properties.Resources.INDUSTRY_TRANSPORT});

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Stores the license context, fills the lists and labels, and shows the window ready for
        /// code entry; with hasActiveLicense the activation inputs start disabled through
        /// InitializeProductInfo.
        /// </summary>
        public ActivateVerified(string productID, string fullVersion, string releaseDate,
            string machineKey, string dongleSN, bool hasActiveLicense,
            bool hasActiveTrial, bool suppressTrial, string logPath = "")
        {
            this.esLib = new ESLibraryManaged();
            this.hasFirstNameEntry = false;
            this.hasLastNameEntry = false;

            this.productID = productID;
            this.fullVersion = fullVersion;
            this.releaseDate = releaseDate;
            this.machineKey = machineKey;
            // The caller's serial goes to dongleSN_LicenseManager instead; dongleSN itself is only
            // filled from the attached dongle when a request is built.
            this.dongleSN = string.Empty;
            this.dongleSN_LicenseManager = dongleSN;
            this.hasActiveLicense = hasActiveLicense;
            this.hasActiveTrial = hasActiveTrial;
            this.suppressTrial = suppressTrial;
            this.logPath = logPath;

            this.requestFilePath = null;

            // InitializeComponent must come first because every later step writes to controls it
            // creates.
            this.InitializeComponent();
            this.InitializeResources();
            // The country list is filled and defaulted before InitializeStateList, which reads the
            // selected country to decide whether a state list exists.
            this.InitializeCountryList();
            this.InitializeStateList();
            this.InitializeIndustryList();
            this.InitializeProductInfo();

            // Clamps the window to the desktop work area so it never opens taller than the usable
            // screen.
            if (this.Height > SystemParameters.WorkArea.Height)
            {
                this.Height = SystemParameters.WorkArea.Height;
            }

            // Only the first code box gets the paste handler, so a full code pasted there can be
            // split across all five boxes.
            DataObject.AddPastingHandler(

                this.txtCode1, new DataObjectPastingEventHandler(this.OnPaste));

            // Sets the initial enabled state of the buttons and the main message; because
            // hasTriedSubmit is still false, no field errors are shown yet.
            this.checkValidInput();
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Reads back the joined code from the five boxes, or splits a pasted or supplied code into
        /// them.
        /// </summary>
        public string ActivationCode
        {
            get
            {
                return this.GetActivationCode();
            }

            set
            {
                try
                {
                    // Dashes are stripped first, so "ABCD-EFGH-IJKL-MNOP" becomes 16 characters;
                    // any length other than 16 or 20 is ignored without changing the boxes.
                    string val = value;
                    if (val.Contains("-"))
                    {
                        val = val.Replace("-", "");
                    }
                    if (val.Length != 16 && val.Length != 20)
                    {
                        return;
                    }

                    // Each box takes four characters in order; a 20-character code also fills the
                    // fifth box.
                    this.txtCode1.Text = val.Substring(0, 4);
                    this.txtCode2.Text = val.Substring(4, 4);
                    this.txtCode3.Text = val.Substring(8, 4);
                    this.txtCode4.Text = val.Substring(12, 4);

                    if (val.Length == 20)
                    {
                        this.txtCode5.Text = val.Substring(16, 4);
                    }

                    // Refreshes buttons and status because setting Text this way changes the boxes
                    // just as typing does.
                    this.checkValidInput();
                }
                catch (Exception ex)
                {
                    // A null value fails on Contains and lands here, so it is logged and shown
                    // instead of propagating.
                    Log.WriteLine("Exception setting ActivationCode: " + ex.Message);
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Looks up the code for the country text; a name CountryList does not know yields a blank
        /// code, which checkValidInput treats as no country.
        /// </summary>
        private string SelectedCountryCode
        {
            get
            {
                return CountryList.GetCodeForName(cbxCountry.Text);
            }
        }

        private string SelectedIndustry
        {
            get
            {
                // Returns an empty string when nothing is selected; each localized industry label
                // is translated to a fixed English value so the request does not depend on the UI
                // language.
                string industryValue = cbxIndustry.SelectedItem as string;
                if (string.IsNullOrWhiteSpace(industryValue))
                {
                    return "";
                }
                if (industryValue.Equals(ActivationResources.Properties.Resources.INDUSTRY_ACADEMIC))
                {
                    return "Academic & Research";
                }
                else if (industryValue.Equals(ActivationResources.Properties.Resources.INDUSTRY_AEROSPACE))
                {
                    return "Aerospace & Defense";
                }
                else if (industryValue.Equals(ActivationResources.Properties.Resources.INDUSTRY_DENTAL))
                {
                    return "Dental";
                }
                else if (industryValue.Equals(ActivationResources.Properties.Resources.INDUSTRY_HEALTHCARE))
                {
                    return "Healthcare";
                }
                else if (industryValue.Equals(ActivationResources.Properties.Resources.INDUSTRY_MANUFACTURE))
                {
                    return "Manufacturing";
                }
                else if (industryValue.Equals(ActivationResources.Properties.Resources.INDUSTRY_TRANSPORT))
                {
                    return "Transportation & Motorsports";
                }
                else
                {
                    // List corresponds directly to server mapping except for these values
                    return industryValue;
                }
            }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Disables the activate button, the five code boxes and the email box, leaving only the
        /// other controls usable; InitializeProductInfo calls it when a license is already active.
        /// </summary>
        public void SetReadOnly()
        {
            this.btnActivate.IsEnabled = false;
            this.txtCode1.IsEnabled = false;
            this.txtCode2.IsEnabled = false;
            this.txtCode3.IsEnabled = false;
            this.txtCode4.IsEnabled = false;
            this.txtCode5.IsEnabled = false;
            this.txtEmail.IsEnabled = false;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Fills every caption from the resource strings, building bold-label-plus-tag text for the
        /// required fields through getFormattedText.
        /// </summary>
        private void InitializeResources()
        {
            this.Title = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblTitle.Content = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;

            this.lblHeading.Content = ActivationResources.Properties.Resources.ACTIVATION_DIALOG;
            this.btnClose.Content = ActivationResources.Properties.Resources.CLOSE_BUTTON;
            this.btnActivate.Content = ActivationResources.Properties.Resources.ACTIVATE_BUTTON;

            this.lblProduct.Content = ActivationResources.Properties.Resources.PRODUCT;
            this.lblActivationCode.Content = ActivationResources.Properties.Resources.ACTIVATION_CODE;
            this.lblCompany.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.COMPANY,
                                    ActivationResources.Properties.Resources.REQUIRED_UNABBREVIATED_FIELD_TAG);
            this.chkIndividual.Content = ActivationResources.Properties.Resources.INDIVIDUAL;
            this.lblCountry.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.COUNTRY,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.lblName.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.NAME,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.lblPhone.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.PHONE,
                                    ActivationResources.Properties.Resources.REQUIRED_NO_SPACES_FIELD_TAG);
            this.lblEmail.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.EMAIL_ADDRESS,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.lblVerificationCode.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.VERIFICATION_CODE,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.btnVerify.Content = ActivationResources.Properties.Resources.VERIFY;
            this.lblVerifySuccess.Content = ActivationResources.Properties.Resources.EMAIL_ALREADY_VERIFIED;
            // The name boxes start with placeholder words; hasFirstNameEntry and hasLastNameEntry
            // stay false until real text is entered, so these words never count as names.
            this.txtFirstName.Text = ActivationResources.Properties.Resources.FIRST;
            this.txtLastName.Text = ActivationResources.Properties.Resources.LAST;
            this.lblState.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.STATE,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.lblIndustry.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.INDUSTRY,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.lblCompanyWebsite.Content = ActivationResources.Properties.Resources.COMPANY_WEBSITE;
            this.lblAddress.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.STREET_ADDRESS,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.lblCity.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.CITY,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            this.lblZipCode.Content = this.getFormattedText(
                                    ActivationResources.Properties.Resources.ZIP_CODE,
                                    ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);

            // Both policy hyperlinks go through FolderLink_RequestNavigate, which launches their
            // targets externally.
            Hyperlink privacyLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_2)) {
                NavigateUri = new Uri("https://contents.vendor.example/SoftwarePrivacyPolicy.htm"),
                FontWeight = FontWeights.Bold,
            };
            privacyLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);
            Hyperlink communicationLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_4)) {
                NavigateUri = new Uri("https://contents.vendor.example/CommunicationPreferences.htm"),
                FontWeight = FontWeights.Bold,
            };
            communicationLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);

            // Existing inlines are cleared before the sentence is rebuilt from text runs and the
            // two links, so it never shows twice.
            this.communicationsTextBlock.Inlines.Clear();
            this.communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_1));
            this.communicationsTextBlock.Inlines.Add(privacyLink);
            this.communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.MARKET_OPT_IN_CHECKBOX_3));
            this.communicationsTextBlock.Inlines.Add(communicationLink);
            this.communicationsTextBlock.Inlines.Add(new Run(ActivationResources.Properties.Resources.SENTENCE_END_DELIMITER));
        }

        /// <summary>
        /// Shows the product name from ProductNames.GetNameForID in the header and main message;
        /// any exception is logged and shown rather than stopping construction.
        /// </summary>
        private void InitializeProductInfo()
        {
            try
            {
                this.lblProduct.Content = this.getFormattedText(ActivationResources.Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(this.productID));
                this.lblMain.Text = string.Format(
                                        ActivationResources.Properties.Resources.ACTIVATION_MESSAGE,
                                        ProductNames.GetNameForID(this.productID));

                // An already active license overrides the main message and disables the activation
                // inputs.
                if (this.hasActiveLicense)
                {
                    this.SetReadOnly();
                    this.lblMain.Text = ActivationResources.Properties.Resources.LICENSE_ALREADY_ACTIVE;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("Exception initializing ActivateVerified: " + ex.Message);
                MessageBox.Show("InitializeProductInfoError: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the default country by its display name; the state list is then built from this
        /// selection.
        /// </summary>
        private void InitializeCountryList()
        {
            this.cbxCountry.ItemsSource = CountryList.GetCountryNames();
            this.cbxCountry.SelectedValue = "United States of America";
        }

        /// <summary>
        /// Called with no argument, it derives the country code from the selected country name; a
        /// null selection gives a blank code, which counts as no state list.
        /// </summary>
        private void InitializeStateList(string countryCode = null)
        {
            if(countryCode == null) {
                countryCode = CountryList.GetCodeForName(this.cbxCountry.SelectedItem as string);
            }
            // A state list exists only for a non-blank code that StateList knows.
            bool hasStateList = !string.IsNullOrWhiteSpace(countryCode) && StateList.HasListForCountry(countryCode);

            if(hasStateList) {
                this.cbxState.ItemsSource = StateList.GetStateNames(countryCode);
                // The first state is preselected, and the label gets the required tag because a
                // state must be chosen.
                this.cbxState.SelectedIndex = 0;
                this.lblState.Content = this.getFormattedText(
                                                ActivationResources.Properties.Resources.STATE,
                                                ActivationResources.Properties.Resources.REQUIRED_FIELD_TAG);
            }
            else {
                // Countries without a list clear the state text and show the label without the
                // required tag.
                this.cbxState.Text = string.Empty;
                this.lblState.Content = this.getFormattedText(
                                                ActivationResources.Properties.Resources.STATE,
                                                string.Empty);
            }

            // The state box is only enabled and reachable by Tab while the country box is enabled,
            // so it follows the country box; BtnVerify_Click reruns this after enabling countries.
            if (hasStateList && this.cbxCountry.IsEnabled) {
                this.cbxState.IsEnabled = true;
                this.cbxState.IsTabStop = true;
            }
            else {
                this.cbxState.IsEnabled = false;
                this.cbxState.IsTabStop = false;
            }
        }

        /// <summary>
        /// The industry box always starts on the placeholder, which checkValidInput treats as not
        /// chosen.
        /// </summary>
        private void InitializeIndustryList()
        {
            this.cbxIndustry.ItemsSource = industries;
            this.cbxIndustry.SelectedValue = ActivationResources.Properties.Resources.INDUSTRY_SELECT;
        }

        /// <summary>
        /// Joins the four boxes and appends the fifth only when it holds non-blank text, so four
        /// full boxes give 16 characters and five give 20.
        /// </summary>
        protected string GetActivationCode()
        {
            // Address each portion to help sanity check
            string activationCode = (this.txtCode1.Text + this.txtCode2.Text + this.txtCode3.Text + this.txtCode4.Text);
            if(!string.IsNullOrWhiteSpace(this.txtCode5.Text)) {
                activationCode += (this.txtCode5.Text);
            }
            return activationCode;
        }

        private bool checkForNonLatinInput()
        {
            bool hasNonLatin =  Requests.HasNonLatinChars(txtCompany.Text) || 
                                (hasFirstNameEntry && Requests.HasNonLatinChars(this.txtFirstName.Text)) ||
                                (hasLastNameEntry && Requests.HasNonLatinChars(this.txtLastName.Text)) ||
                                Requests.HasNonLatinChars(txtAddress.Text) ||
                                Requests.HasNonLatinChars(txtCity.Text) ||
                                Requests.HasNonLatinChars(txtZipCode.Text);
            return hasNonLatin;
        }

        /// <summary>
        /// Runs after almost every edit. The first part always updates the buttons and the base
        /// message; the rest, reached only after an activation attempt, checks each required field,
        /// non-Latin text and email and phone formats, decorates the fields, picks one status
        /// message, and returns whether activation may go ahead.
        /// </summary>
        private bool checkValidInput()
        {
            // This only checks that email is non-blank; its format is checked later through
            // Requests.IsEmailValid.
            bool hasValidEmail = !string.IsNullOrWhiteSpace(this.txtEmail.Text);

            // A code is complete when boxes one to four hold exactly four characters each and the
            // fifth is either empty or four long; "ABCD" in box four with an empty fifth box
            // passes, "ABC" fails.
            bool hasValidCode = this.txtCode1.Text.Length == 4
                            && this.txtCode2.Text.Length == 4
                            && this.txtCode3.Text.Length == 4
                            && this.txtCode4.Text.Length == 4
                            && (this.txtCode5.Text.Length == 0
                                || this.txtCode5.Text.Length == 4);

            // Checking features needs only a complete code, not an email.
            this.btnCheckFeatures.IsEnabled = hasValidCode;
            // Verify is offered only for a complete code plus an email, and only before the
            // library has answered with success or a need for a code.
            this.btnVerify.IsEnabled = hasValidEmail && hasValidCode && !this.isVerified && !this.needsAdditionalInfo;

            // "" + verificationCode turns a null stored code into an empty string, and a blank
            // entry fails the first test, so nothing matches before VerifyEmail has supplied a
            // code.
            bool hasValidVerification = !string.IsNullOrWhiteSpace(this.txtVerifiationCode.Text)
                                        && this.txtVerifiationCode.Text.Trim().Equals(
                                                "" + this.verificationCode,
                                                StringComparison.InvariantCultureIgnoreCase);
            this.btnActivate.IsEnabled = true;

            // Base message: verified, awaiting a code, or the default product prompt; the later
            // status chain may overwrite it.
            if(this.isVerified) {
                this.lblMain.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_SUCCESS;
            }
            else if(this.needsAdditionalInfo) {
                this.lblMain.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_NEEDS_VERIFY;
            }
            else {
                this.lblMain.Text = string.Format(
                                        ActivationResources.Properties.Resources.ACTIVATION_MESSAGE, 
                                        ProductNames.GetNameForID(this.productID));
            }

            // Until the first activation attempt nothing below runs and the result is always
            // false; btnActivate_Click sets hasTriedSubmit just before its own call.
            if(!this.hasTriedSubmit) {
                return false;
            }

            string selectedCountryCode = this.SelectedCountryCode;

            bool hasValidPhone = !string.IsNullOrWhiteSpace(this.txtPhone.Text);

            // Either a company name or the individual checkbox satisfies this requirement.
            bool hasCompanyOrIndividual =   !string.IsNullOrWhiteSpace(this.txtCompany.Text) ||
                                            this.chkIndividual.IsChecked == true;

            bool hasValidCountry = !string.IsNullOrWhiteSpace(selectedCountryCode);

            // A null selection differs from the placeholder text and so counts as chosen here.
            bool hasValidIndustry = this.cbxIndustry.SelectedItem as string != ActivationResources.Properties.Resources.INDUSTRY_SELECT;

            bool hasValidAddress = !string.IsNullOrWhiteSpace(this.txtAddress.Text);
            bool hasValidCity = !string.IsNullOrWhiteSpace(this.txtCity.Text);
            bool hasValidZip = !string.IsNullOrWhiteSpace(this.txtZipCode.Text);
            bool hasValidAccept = this.chkAccept.IsChecked == true;

            // Every listed requirement must hold; the name checks use the entry flags, not the
            // placeholder text.
            bool hasValidInput =    hasValidEmail &&
                                    this.hasFirstNameEntry &&
                                    this.hasLastNameEntry &&
                                    hasValidPhone &&
                                    hasCompanyOrIndividual &&
                                    hasValidCountry &&
                                    hasValidIndustry &&
                                    hasValidAddress &&
                                    hasValidCity &&
                                    hasValidZip &&
                                    hasValidAccept;

            // Each non-Latin check is kept separately so each field can be marked on its own; a
            // name only counts when the user actually entered one.
            bool hasNonLatinCompany = Requests.HasNonLatinChars(txtCompany.Text);
            bool hasNonLatinFirstName = this.hasFirstNameEntry && Requests.HasNonLatinChars(this.txtFirstName.Text);
            bool hasNonLatinLastName = this.hasLastNameEntry && Requests.HasNonLatinChars(this.txtLastName.Text);
            bool hasNonLatinAddress = Requests.HasNonLatinChars(txtAddress.Text);
            bool hasNonLatinCity = Requests.HasNonLatinChars(txtCity.Text);
            bool hasNonLatinZipCode =  Requests.HasNonLatinChars(txtZipCode.Text);
            bool hasNonLatin = hasNonLatinCompany || hasNonLatinFirstName || hasNonLatinLastName || hasNonLatinAddress || hasNonLatinCity || hasNonLatinZipCode;

            bool isPhoneValid = Requests.IsPhoneValid(this.txtPhone.Text);
            bool isEmailValid = Requests.IsEmailValid(this.txtEmail.Text);

            // Formatting validity check will require other contingent fields to be checked
            bool hasFormattingError =   !hasNonLatin && (!hasValidEmail || isEmailValid) && (!hasValidPhone || isPhoneValid);

            // The email box is marked only without non-Latin text and when email is blank or
            // malformed. Example: a filled email that IsEmailValid rejects, with a valid phone,
            // gives true and adds the short invalid-email note; a blank email only gets the red
            // border.
            bool shouldShowEmailError = !hasNonLatin && (hasValidEmail || !hasValidPhone || isPhoneValid) && (!hasValidEmail || !isEmailValid);
            string emailErrorMsg = (shouldShowEmailError && hasValidEmail && !isEmailValid) ? ActivationResources.Properties.Resources.INVALID_EMAIL_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtEmail, shouldShowEmailError, emailErrorMsg);

            // Mirrors the email rule for the phone box: marked when the phone is blank or
            // malformed, provided there is no non-Latin text and the email is blank or well
            // formed.
            bool shouldShowPhoneError = !hasNonLatin && (!hasValidEmail || isEmailValid) && (!hasValidPhone || !isPhoneValid);
            string phoneErrorMsg = (shouldShowPhoneError && hasValidPhone && !isPhoneValid) ? ActivationResources.Properties.Resources.INVALID_PHONE_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtPhone, shouldShowPhoneError, phoneErrorMsg);

            // && binds tighter than ||, so this reads as non-Latin text, or else no first name
            // while hasFormattingError holds; the same shape is used for the other fields below.
            bool showFNInputError = hasNonLatinFirstName || hasFormattingError && !hasFirstNameEntry;
            string firstNameStatus = (hasFirstNameEntry && hasNonLatinFirstName) ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtFirstName, showFNInputError, firstNameStatus);

            bool showLNInputError = hasNonLatinLastName || hasFormattingError && !hasLastNameEntry;
            string lastNameStatus = (hasLastNameEntry && hasNonLatinLastName) ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtLastName, showLNInputError, lastNameStatus);

            // The non-Latin note appears only when a company or the individual box is present; a
            // plain missing company only gets the border.
            bool hasError_company = hasNonLatinCompany || hasFormattingError && !hasCompanyOrIndividual;
            string errMsg_company = (hasCompanyOrIndividual && hasNonLatinCompany) ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtCompany, hasError_company, errMsg_company);

            // Combo boxes and the check box carry no status text, so only the border changes for
            // them.
            bool hasError_industry = hasFormattingError && !hasValidIndustry;
            this.updateFieldDecoration(cbxIndustry, hasError_industry);

            bool hasError_address = hasNonLatinAddress || hasFormattingError && !hasValidAddress;
            string errMsg_address = (hasValidAddress && hasNonLatinAddress) ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtAddress, hasError_address, errMsg_address);

            bool hasError_city = hasNonLatinCity || hasFormattingError && !hasValidCity;
            string errMsg_city = (hasValidCity && hasNonLatinCity) ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtCity, hasError_city, errMsg_city);

            bool hasError_zip = hasNonLatinZipCode || hasFormattingError && !hasValidZip;
            string errMsg_zip = (hasValidZip && hasNonLatinZipCode) ? ActivationResources.Properties.Resources.NON_LATIN_SHORT_ERROR : string.Empty;
            this.updateFieldDecoration(txtZipCode, hasError_zip, errMsg_zip);

            bool hasError_accept = hasFormattingError && !hasValidAccept;
            this.updateFieldDecoration(chkAccept, hasError_accept);

            // The verification box is flagged only while a code is being waited for and the typed
            // code does not match the stored one.
            bool hasError_verification = hasFormattingError && needsAdditionalInfo && !hasValidVerification;
            this.updateFieldDecoration(this.txtVerifiationCode, hasError_verification);

            // Picks one message by priority: non-Latin text, then a malformed email, then a
            // malformed phone, then an unverified email without a matching code, then missing
            // required fields; otherwise the message is cleared.
            if(hasNonLatin) {
                this.lblMain.Text = ActivationResources.Properties.Resources.NON_LATIN_ERROR;
            }
            else if(hasValidEmail && !isEmailValid) {
                this.lblMain.Text = ActivationResources.Properties.Resources.INVALID_EMAIL;
            }
            else if(hasValidPhone && !isPhoneValid) {
                this.lblMain.Text = ActivationResources.Properties.Resources.INVALID_PHONE_ERROR;
            }
            else if(!this.isVerified && !hasValidVerification) {
                this.lblMain.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_COMPLETE_VERIFY;
            }
            else if(!this.isVerified && !hasValidVerification) {
                this.lblMain.Text = ActivationResources.Properties.Resources.VERIFY_TRIAL_EMAIL_INVALID_VERIFY;
            }
            else if(!hasValidInput) {
                this.lblMain.Text = ActivationResources.Properties.Resources.COMPLETE_REQUIRED_FIELDS_STATUS;
            }
            else {
                this.lblMain.Text = string.Empty;
            }

            // Activation requires all required fields, no non-Latin text, and both the phone and
            // email formats to pass.
            return hasValidInput && !hasNonLatin && isPhoneValid && isEmailValid;
        }

        /// <summary>
        /// Marks a field as erroneous or normal. Borders and status labels are found by naming
        /// convention, so a field called txtCity uses a label named txtCityStatus; a null field, or
        /// a missing border or label, is skipped.
        /// </summary>
        private void updateFieldDecoration(Control field, bool hasError, string message = "") {
            if (field == null) {
                return;
            }

            // A combo box's border is drawn by a separate Border element named after it, for
            // example cbxIndustryBorder, which is hidden with a transparent brush when there is no
            // error.
            if (field is ComboBox) {
                string borderName = field.Name + "Border";
                var border = (Border)FindName(borderName);
                if(border != null) {
                    border.BorderBrush = hasError ? ESWindow.BorderErrorBrush : Brushes.Transparent;
                }
            }
            else if (field is CheckBox) {
                // Check boxes change only their brush; other controls also change thickness.
                field.BorderBrush = hasError ? ESWindow.BorderErrorBrush : ESWindow.BorderDefaultBrush; 
            }
            else {
                field.BorderBrush = hasError ? ESWindow.BorderErrorBrush : ESWindow.BorderDefaultBrush;
                field.BorderThickness = hasError ? ESWindow.BorderErrorThickness : ESWindow.BorderDefaultThickness;
            }

            // The status label, when present, gets the message, which is an empty string by
            // default and so clears older text.
            string labelName = field.Name + "Status";
            var label = (Label)FindName(labelName);
            if(label != null) {
                label.Content = message;
            }
        }

        /// <summary>
        /// Builds a bold caption with an optional normal-weight suffix; ("City", tag) gives "City"
        /// in bold followed by " tag", while a blank suffix leaves the caption alone.
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {
            TextBlock block = new TextBlock();
            block.Inlines.Add(new Run(bold){
                        FontWeight = FontWeights.Bold,
                    });
            if (!string.IsNullOrWhiteSpace(regular)) {
            block.Inlines.Add(new Run(" " + regular) {
                        FontWeight = FontWeights.Normal,
                    });
            }
            return block;
        }

        /// <summary>
        /// Validates the form, picks the dongle serial, sends the activation request to the
        /// library, and reacts to each result code with a message, a detailed dialog or the offline
        /// flow.
        /// </summary>
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // A second click while a request is running is ignored.
            if (this.isProcessing)
            {
                return;
            }

            this.isProcessing = true;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Setting this before validating turns on the field decorations, so a failed first
                // attempt shows every problem; an early return still reaches finally, which resets
                // the cursor and the guard.
                this.hasTriedSubmit = true;
                // check fields to ensure are valid
                if (!this.checkValidInput()) {
                    return;
                }
                // The attached dongle is read first; a non-blank serial from the constructor then
                // replaces it.
                this.UpdateDongleSN();

                // prefer license manager SN when available
                if (!string.IsNullOrWhiteSpace(this.dongleSN_LicenseManager))
                {
                    this.dongleSN = this.dongleSN_LicenseManager;
                }

                string aggregateNodeIds = String.Empty;
                // Activation stops when more than one dongle is attached, since the request
                // carries a single serial.
                int dongleCount = SelteviaUtils.GetDongleIDs(out aggregateNodeIds);

                if(dongleCount > 1) {
                    ShowMessage(ActivationResources.Properties.Resources.MULTIPLE_DONGLES_CONNECTED, true);
                    return;
                }

                // Country and state codes come from the visible names; for a country without a
                // state list the state text is empty.
                string selectedCountryCode = CountryList.GetCodeForName(cbxCountry.Text);
                string selectedStateCode = StateList.GetCodeForName(this.cbxState.Text, selectedCountryCode);
                // A null IsChecked is treated as not opted in.
                bool commsOptIn = (bool)(chkAccept.IsChecked ?? false);
                // A blank verification entry is sent as an empty string; otherwise it is trimmed.
                string verification = string.IsNullOrWhiteSpace(this.txtVerifiationCode.Text) ? string.Empty : this.txtVerifiationCode.Text.Trim();

                ManagedRequestData requestData = new ManagedRequestData
                {
                    activationCode = this.GetActivationCode(),
                    productID = this.productID,
                    fullVersion = this.fullVersion,
                    releaseDate = this.releaseDate,
                    isNetwork = false,
                    machineKey = this.machineKey,
                    dongleSN = this.dongleSN,
                    emailAddress = this.txtEmail.Text,
                    emailVerification = verification,
                    company = this.CompanyName,
                    state = selectedStateCode,
                    country = selectedCountryCode,
                    firstName = this.txtFirstName.Text,
                    lastName = this.txtLastName.Text,
                    phone = this.txtPhone.Text,
                    industry = this.SelectedIndustry,
                    companyWebsite = this.txtCompanyWebsite.Text,
                    city = this.txtCity.Text,
                    address = this.txtAddress.Text,
                    zipCode = this.txtZipCode.Text,
                    commsOptIn = commsOptIn,
                    ipAddress = Requests.GetIPAddress(),
                    locale = Thread.CurrentThread.CurrentUICulture.Name,
                    logPath = this.logPath
                };

                // When Requests.ErrorDebug has a value, that code is used and the library is not
                // called. The request goes by ref, so the library can fill requestFilePath,
                // maxAllowed, allowedDongleList, actualProductID and activePcNames, which the
                // branches below read.
                int ret = Requests.ErrorDebug ?? this.esLib.Activate(ref requestData);

                // The wait cursor is cleared before any dialog opens, so the dialogs show a normal
                // pointer.
                Mouse.OverrideCursor = null;

                // Success shows a confirmation and then passes ES_SUCCESS to ESWindow.Terminate.
                if (ret == (int)ESError.ES_SUCCESS)
                {
                    ShowMessage(ActivationResources.Properties.Resources.ACTIVATION_SUCCESS, false);
                    ESWindow.Terminate((int)ESError.ES_SUCCESS);
                }
                else if (ErrorStrings.IsOfflineError((ESError)ret))
                {
                    // For an offline error, the request file path from the library is kept so the
                    // offline dialog's save button can copy it.
                    this.requestFilePath = requestData.requestFilePath;
                    this.ShowOfflineMessage();
                }
                else if (ret == (int)ESError.ES_BLOCKED_DONGLE)
                {
                    // The blocked-dongle text takes the serial that was actually sent as its
                    // format argument.
                    string dongleMessage = string.Format(ErrorStrings.GetStringForError((ESError)ret), this.dongleSN);
                    ShowMessage(dongleMessage, true);
                }
                // ES_ALLOWED_DONGLES_EXCEEDED
                else if (ret == (int)ESError.ES_OVER_MAX_DONGLE)
                {
                    WarningDialog warning = new WarningDialog();
                    warning.IsError = true;
                    warning.Inlines.Clear();
                    string msg;
                    // maxAllowed of 1 picks the singular text; any other count uses the text that
                    // also shows the number, both listing the allowed dongles.
                    if (requestData.maxAllowed == 1)
                    {
                        msg = String.Format(ActivationResources.Properties.Resources.OVER_MAX_DONGLE_SINGLE, requestData.allowedDongleList);
                    }
                    else
                    {
                        msg = String.Format(ActivationResources.Properties.Resources.ES_OVER_MAX_DONGLE, requestData.maxAllowed, requestData.allowedDongleList);
                    }

                    // Appends the serial that was sent and the start of the node-ID instructions;
                    // the link and the rest follow as separate inlines.
                    msg += (Environment.NewLine + Environment.NewLine + string.Format(ActivationResources.Properties.Resources.CONNECTED_DONGLE_ID, dongleSN) +
                        Environment.NewLine + Environment.NewLine + ActivationResources.Properties.Resources.DONGLE_GETNODEID_1);
                    Hyperlink manualLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.DONGLE_GETNODEID_2))
                    {
                        NavigateUri = new Uri("https://contents.vendor.example/GetNodeID.htm"),
                        FontWeight = FontWeights.Bold
                    };
                    manualLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);
                    warning.Inlines.Add(new Run(msg));
                    warning.Inlines.Add(manualLink);
                    warning.Inlines.Add(new Run(ActivationResources.Properties.Resources.DONGLE_GETNODEID_3));
                    // The shade stays visible while the modal dialog is open and is hidden once it
                    // closes.
                    this.dialogShade.Visibility = Visibility.Visible;
                    warning.ShowDialog();
                    this.dialogShade.Visibility = Visibility.Hidden;
                }
                else if (ret == (int)ESError.ES_PENDING_SCREEN)
                {
                    ShowMessage(ActivationResources.Properties.Resources.ES_PENDING_ACTIVATION, true);
                }
                // ES_NON_COMPLIANT_ACTIVATION
                else if (ret == (int)ESError.ES_NON_COMPLIANT_SCREEN)
                {
                    this.dialogShade.Visibility = Visibility.Visible;
                    WarningDialog warning = new WarningDialog
                    {
                        IsError = true,
                    };
                    warning.Inlines.Clear();

                    string msg = ActivationResources.Properties.Resources.ES_NON_COMPLIANT_ACTIVATION + Environment.NewLine + Environment.NewLine;
                    warning.Inlines.Add(new Run(msg));
                    warning.Inlines.Add(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_1));
                    Hyperlink emailLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_2))
                    {
                        NavigateUri = new Uri("mailto:" + ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_2),
                    };
                    emailLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);
                    warning.Inlines.Add(emailLink);
                    warning.Inlines.Add(new Run(ActivationResources.Properties.Resources.CONTACT_SUPPORT_EMAIL_3));

                    warning.ShowDialog();
                    this.dialogShade.Visibility = Visibility.Hidden;
                }
                // ES_ACTIVATING_NETWORK_ON_CLIENT
                else if (ret == (int)ESError.ES_ACTIVATED_NETWORK)
                {
                    string msg = ErrorStrings.GetStringForError((ESError)ret) +
                                Environment.NewLine + Environment.NewLine +
                                ActivationResources.Properties.Resources.ACTIVATING_NETWORK_ON_CLIENT_ERROR;
                    ShowMessage(msg, true);
                }
                // ES_ACTIVATING_WRONG_PRODUCT
                else if (ret == (int)ESError.ES_PRODUCT_NOT_MATCH &&
                            !string.IsNullOrWhiteSpace(requestData.actualProductID))
                {
                    // The wrong-product message names the product the code is really for; when the
                    // library sends no actual product ID, the generic branch handles
                    // ES_PRODUCT_NOT_MATCH instead.
                    string licensedProduct = ProductNames.GetNameForID(requestData.actualProductID);
                    string msg = ErrorStrings.GetStringForError((ESError)ret) +
                                Environment.NewLine + Environment.NewLine +
                                string.Format(ActivationResources.Properties.Resources.ACTIVATING_WRONG_PRODUCT_BLURB, licensedProduct);

                    ShowMessage(msg, true);
                }
                // ES_OVERMAX_ATTEMPTS
                else if (ret == (int)ESError.ES_OVER_MAX_AMOUNT)
                {
                    this.dialogShade.Visibility = Visibility.Visible;
                    WarningDialog warning = new WarningDialog();
                    warning.IsError = true;
                    warning.Inlines.Clear();
                    string msg = ActivationResources.Properties.Resources.ES_OVER_MAX_AMOUNT + Environment.NewLine + Environment.NewLine;
                    warning.Inlines.Add(new Run(msg));

                    Hyperlink linkLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.LICENSE_DEACTIVATION))
                    {
                        NavigateUri = new Uri("https://contents.vendor.example/LicenseDeactivation.htm")
                    };
                    linkLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);
                    warning.Inlines.Add(linkLink);
                    warning.Inlines.Add(new Run(" - " + ActivationResources.Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_1));

                    Hyperlink emailLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_2))
                    {
                        NavigateUri = new Uri("https://contents.vendor.example/ContactSupport.htm")
                    };
                    emailLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);
                    warning.Inlines.Add(emailLink);
                    warning.Inlines.Add(new Run(ActivationResources.Properties.Resources.OVERMAX_DEACTIVATION_MESSAGE_3));

                    if (!string.IsNullOrWhiteSpace(requestData.activePcNames))
                    {
                        // The active computer names arrive comma-separated and are shown one per
                        // line; "PC1,PC2" becomes two lines under the list heading.
                        string activePList = requestData.activePcNames.Replace(",", Environment.NewLine);
                        string pcListMsg = Environment.NewLine + Environment.NewLine + ActivationResources.Properties.Resources.ACTIVE_COMPUTER_LIST + Environment.NewLine + activePList;
                        warning.Inlines.Add(new Run(pcListMsg));
                    }

                    warning.ShowDialog();
                    this.dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Every other code shows the text ErrorStrings gives for it.
                    ShowMessage(ErrorStrings.GetStringForError((ESError)ret), true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only in verbose mode but always shown to the user.
                if (Log.UseVerboseDebug)
                {
                    Log.WriteLine("ActivateVerified - Activate Exception: " + ex.Message);
                }
                Mouse.OverrideCursor = null;
                ShowMessage(ex.Message, true);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the cursor and the re-entry
                // guard are always reset.
                Mouse.OverrideCursor = null;
                this.isProcessing = false;
            }
        }

        private void copyButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies Requests.FolderPath, the same folder the offline dialog links to.
            Clipboard.SetText(Requests.FolderPath);
        }

        /// <summary>
        /// Shared by all hyperlinks in this window: the URI is handed to Process.Start, a launch
        /// failure shows the exception text, and the event is marked handled either way.
        /// </summary>
        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }

            e.Handled = true;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Offers only .cml files, starting in the user's documents folder.
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.Filter = ActivationResources.Properties.Resources.LICENSE_FILE + " (*.cml)|*.cml";
                dlg.Title = ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE;
                dlg.DefaultExt = "cml";
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (dlg.ShowDialog() == true)
                {
                    // The file must pass the license-file check before it is installed for this
                    // window's product; a failed install is logged with its result code and shown
                    // as an offline activation error.
                    if (CmlInstaller.IsLicenseFile(dlg.FileName))
                    {
                        CmlInstallResult result = CmlInstaller.InstallLocal(dlg.FileName, this.productID);

                        // Success reports and then passes ES_SUCCESS to ESWindow.Terminate, the
                        // same way an online activation does.
                        if (result == CmlInstallResult.Success)
                        {
                            ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                            ESWindow.Terminate((int)ESError.ES_SUCCESS);
                        }
                        else
                        {
                            Log.WriteLine("Verified Activation failed to deploy offline CML: " + result.ToString());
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

        /// <summary>
        /// Closing passes ES_SUCCESS to ESWindow.Terminate, the same code used after a successful
        /// activation.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ESWindow.Terminate((int)ESError.ES_SUCCESS);
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        /// <summary>
        /// Opens the verified trial window when the library reports it is online and the plain
        /// trial window otherwise, passing on the same product, version, machine key and log path.
        /// </summary>
        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            if(this.esLib.IsESOnline())
            {
                TrialRequestVerified verifiedRequest = new TrialRequestVerified(this.productID, this.fullVersion, this.machineKey, this.logPath);
                // The trial window becomes the application's main window before this one is
                // hidden, so the application's main-window reference follows the window actually
                // shown.
                Application.Current.MainWindow = verifiedRequest;
                this.Hide();
                verifiedRequest.Show();
            }
            else
            {
                TrialRequest trialRequest = new TrialRequest(this.productID, this.fullVersion, this.machineKey, this.logPath);
                Application.Current.MainWindow = trialRequest;
                this.Hide();
                trialRequest.Show();
            }
        }

        /// <summary>
        /// The purchase window is modal; when it closes, ES_SUCCESS is passed to ESWindow.Terminate
        /// without returning to this window.
        /// </summary>
        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            PurchasePlaceholder purchase = new PurchasePlaceholder(this.productID);
            this.Hide();
            purchase.ShowDialog();
            ESWindow.Terminate((int)ESError.ES_SUCCESS);
        }

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.checkValidInput();
        }

        /// <summary>
        /// Cleans a pasted code and spreads it over the code boxes. Only Unicode text is handled;
        /// other clipboard data is ignored.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    return;
                }

                string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;

                // Removes hyphens, spaces and several other dash-like characters that appear when
                // a code is copied from formatted text.
                if (text.Contains("-"))
                {
                    text = text.Replace("-", "");
                }

                if (text.Contains(" "))
                {
                    text = text.Replace(" ", "");
                }

                if (text.Contains("˗"))
                {
                    text = text.Replace("˗", "");
                }

                if (text.Contains("\u00AD\u00AD\u00AD‒"))
                {
                    text = text.Replace("\u00AD\u00AD\u00AD‒", "");
                }

                if (text.Contains("\u00AD\u00AD\u00AD—"))
                {
                    text = text.Replace("\u00AD\u00AD\u00AD—", "");
                }

                if (text.Contains("―"))
                {
                    text = text.Replace("―", "");
                }

                // Only 4, 16 or 20 characters are accepted after cleaning; other lengths leave the
                // boxes alone.
                if (text.Length != 4 &&
                    text.Length != 16 &&
                    text.Length != 20)
                {
                    return;
                }

                // Four characters fill only the first box; 16 fill boxes one to four and 20 fill
                // all five, for example "ABCDEFGHIJKLMNOPQRST" puts "QRST" in box five.
                this.txtCode1.Text = text.Substring(0, 4);
                if (text.Length > 4)
                {
                    this.txtCode2.Text = text.Substring(4, 4);
                    this.txtCode3.Text = text.Substring(8, 4);
                    this.txtCode4.Text = text.Substring(12, 4);
                }

                if (text.Length == 20)
                {
                    this.txtCode5.Text = text.Substring(16, 4);
                }

                this.checkValidInput();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Tab, the shift keys and left and right arrows count as navigation, not typing, so moving
        /// through a full box does not jump focus ahead.
        /// </summary>
        private bool isTextEntryKey(Key inputKey)
        {
            return !new Key[] {
                Key.Tab,
                Key.LeftShift, Key.RightShift,
                Key.Left, Key.Right,
            }.Contains(inputKey);
        }

        /// <summary>
        /// Focus moves to the next box once this one holds four characters and the next is still
        /// empty; an already filled next box is left alone so edits stay put.
        /// </summary>
        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode2.Focus();
            }
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4 && txtCode3.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode3.Focus();
            }
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4 && txtCode4.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode4.Focus();
            }
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // The last step also requires the fifth box to be visible, since 16-character codes
            // leave it unused.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0 && isTextEntryKey(e.Key))
            {
                txtCode5.Focus();
            }
        }

        /// <summary>
        /// Lets the window be dragged by holding the left mouse button on it.
        /// </summary>
        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Starts the helper utility found next to this assembly; any launch failure is shown as
        /// the full exception text.
        /// </summary>
        private void txtNGLCode_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(this.NGLUtilFilepath);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }

            e.Handled = true;
        }

        /// <summary>
        /// Sends the activation code and email to the library and changes the form according to the
        /// answer: verified, needing a code, offline, or failed.
        /// </summary>
        private void BtnVerify_Click(object sender, RoutedEventArgs e)
        {
            // The email format is checked before the re-entry guard, so a bad address produces
            // only an error dialog and no request.
            if (!Requests.IsEmailValid(this.txtEmail.Text))
            {
                this.dialogShade.Visibility = Visibility.Visible;
                WarningDialog warning = new WarningDialog
                {
                    IsError = true,
                    Message = ActivationResources.Properties.Resources.INVALID_EMAIL,
                };
                warning.ShowDialog();
                this.dialogShade.Visibility = Visibility.Hidden;
                return;
            }

            if (this.isProcessing)
            {
                return;
            }

            this.isProcessing = true;
            try
            {
                // Shows the wait cursor while the library call runs; it is cleared right after the
                // call and again in finally.
                Mouse.OverrideCursor = Cursors.Wait;

                string currentCulture = Thread.CurrentThread.CurrentUICulture.Name;

                // ErrorDebug overrides the call just as in activation; on a real call the library
                // may also supply the verification code through the out field.
                int ret = Requests.ErrorDebug ?? this.esLib.VerifyEmail(this.ActivationCode, this.txtEmail.Text, currentCulture, this.logPath, out this.verificationCode);

                Mouse.OverrideCursor = null;

                if (ret == (int)ESError.ES_SUCCESS)
                {
                    // After success the verification-code entry is hidden and the verified mark
                    // shown; the fields below become editable and Tab-reachable, and email is
                    // locked so it cannot drift from the verified address.
                    this.isVerified = true;
                    this.btnVerify.Visibility = Visibility.Hidden;

                    Image icon = new Image();
                    icon.Width = 16;
                    icon.Height = 16;
                    icon.Stretch = Stretch.UniformToFill;
                    ImageSource iconImg = Imaging.CreateBitmapSourceFromHBitmap(ActivationResources.Properties.Resources.success.GetHbitmap(),
                                                                                IntPtr.Zero, Int32Rect.Empty,
                                                                                BitmapSizeOptions.FromEmptyOptions());
                    icon.Source = iconImg;
                    this.lblVerifyStatus.Visibility = Visibility.Hidden;
                    this.lblVerificationCode.Visibility = Visibility.Hidden;
                    this.txtVerifiationCode.Visibility = Visibility.Hidden;
                    this.txtVerifiationCode.IsTabStop = false;
                    this.imgVerifySuccess.Visibility = Visibility.Visible;
                    this.lblVerifySuccess.Visibility = Visibility.Visible;
                    this.txtCompany.IsEnabled = true;
                    this.txtCompany.IsTabStop = true;
                    this.chkIndividual.IsEnabled = true;
                    this.chkIndividual.IsTabStop = true;
                    this.txtPhone.IsEnabled = true;
                    this.txtPhone.IsTabStop = true;
                    this.txtFirstName.IsEnabled = true;
                    this.txtFirstName.IsTabStop = true;
                    this.txtLastName.IsEnabled = true;
                    this.txtLastName.IsTabStop = true;
                    this.cbxCountry.IsEnabled = true;
                    this.cbxCountry.IsTabStop = true;
                    // Rerun after enabling the country box, so the state box can become enabled
                    // when the country has a state list.
                    this.InitializeStateList();
                    this.cbxIndustry.IsEnabled = true;
                    this.cbxIndustry.IsTabStop = true;
                    this.txtCompanyWebsite.IsEnabled = true;
                    this.txtCompanyWebsite.IsTabStop = true;
                    this.txtAddress.IsEnabled = true;
                    this.txtAddress.IsTabStop = true;
                    this.txtCity.IsEnabled = true;
                    this.txtCity.IsTabStop = true;
                    this.txtZipCode.IsEnabled = true;
                    this.txtZipCode.IsTabStop = true;
                    this.chkAccept.IsEnabled = true;
                    this.chkAccept.IsTabStop = true;
                    this.txtEmail.IsEnabled = false;
                }
                else if (ret == (int)ESError.ES_NEEDS_VERIFICATION)
                {
                    // The library wants a code sent to the email: the code entry is shown and the
                    // registration fields unlocked, while isVerified stays false.
                    this.needsAdditionalInfo = true;

                    this.lblVerifyStatus.Visibility = Visibility.Hidden;
                    this.lblVerificationCode.Visibility = Visibility.Visible;
                    this.txtVerifiationCode.Visibility = Visibility.Visible;
                    this.txtVerifiationCode.IsTabStop = true;
                    this.imgVerifySuccess.Visibility = Visibility.Hidden;
                    this.lblVerifySuccess.Visibility = Visibility.Hidden;
                    this.txtCompany.IsEnabled = true;
                    this.txtCompany.IsTabStop = true;
                    this.chkIndividual.IsEnabled = true;
                    this.chkIndividual.IsTabStop = true;
                    this.txtPhone.IsEnabled = true;
                    this.txtPhone.IsTabStop = true;
                    this.txtFirstName.IsEnabled = true;
                    this.txtFirstName.IsTabStop = true;
                    this.txtLastName.IsEnabled = true;
                    this.txtLastName.IsTabStop = true;
                    this.cbxCountry.IsEnabled = true;
                    this.cbxCountry.IsTabStop = true;
                    this.InitializeStateList();
                    this.cbxIndustry.IsEnabled = true;
                    this.cbxIndustry.IsTabStop = true;
                    this.txtCompanyWebsite.IsEnabled = true;
                    this.txtCompanyWebsite.IsTabStop = true;
                    this.txtAddress.IsEnabled = true;
                    this.txtAddress.IsTabStop = true;
                    this.txtCity.IsEnabled = true;
                    this.txtCity.IsTabStop = true;
                    this.txtZipCode.IsEnabled = true;
                    this.txtZipCode.IsTabStop = true;
                    this.chkAccept.IsEnabled = true;
                    this.chkAccept.IsTabStop = true;
                    this.txtEmail.IsEnabled = false;
                }
                else if (ErrorStrings.IsOfflineError((ESError)ret))
                {
                    // Offline: the current dongle serial is read and a local request file is
                    // written, filling requestFilePath for the offline dialog's save button.
                    this.UpdateDongleSN();
                    Requests.WriteActivationRequest(this.ActivationCode, this.productID, this.fullVersion, this.machineKey,
                                                    this.dongleSN, this.txtEmail.Text, false, out this.requestFilePath);
                    this.ShowOfflineMessage();
                }
                else
                {
                    // Any other result shows a warning icon with the matching message in the
                    // status area and disables the registration fields.
                    Image icon = new Image();
                    icon.Width = 16;
                    icon.Height = 16;
                    icon.Stretch = Stretch.UniformToFill;
                    ImageSource iconImg = Imaging.CreateBitmapSourceFromHBitmap(ActivationResources.Properties.Resources.Warning.GetHbitmap(),
                                                                                IntPtr.Zero, Int32Rect.Empty,
                                                                                BitmapSizeOptions.FromEmptyOptions());
                    icon.Source = iconImg;
                    this.lblVerifyStatus.Inlines.Clear();
                    this.lblVerifyStatus.Inlines.Add(icon);
                    // Asset-not-found uses its specific text; other codes go through
                    // ErrorStrings.GetStringForError.
                    string message = string.Empty;
                    if (ret == (int)ESError.ES_ASSET_NOT_FOUND)
                    {
                        message = ErrorStrings.GetStringForError(ESError.ES_ASSET_NOT_FOUND);
                    }
                    else if (ErrorStrings.IsOfflineError((ESError)ret))
                    {
                        message = ActivationResources.Properties.Resources.OFFLINE_VERIFY_EMAIL;
                    }
                    else
                    {
                        message = ErrorStrings.GetStringForError((ESError)ret);
                    }
                    this.lblVerifyStatus.Inlines.Add(new Run(message));
                    this.lblVerifyStatus.Visibility = Visibility.Visible;
                    this.lblVerificationCode.Visibility = Visibility.Hidden;
                    this.txtVerifiationCode.Visibility = Visibility.Hidden;
                    this.txtVerifiationCode.IsTabStop = false;
                    this.imgVerifySuccess.Visibility = Visibility.Hidden;
                    this.lblVerifySuccess.Visibility = Visibility.Hidden;
                    this.txtCompany.IsEnabled = false;
                    this.txtCompany.IsTabStop = false;
                    this.chkIndividual.IsEnabled = false;
                    this.chkIndividual.IsTabStop = false;
                    this.txtFirstName.IsEnabled = false;
                    this.txtFirstName.IsTabStop = false;
                    this.txtLastName.IsEnabled = false;
                    this.txtLastName.IsTabStop = false;
                    this.cbxCountry.IsEnabled = false;
                    this.cbxCountry.IsTabStop = false;
                    this.txtPhone.IsEnabled = false;
                    this.txtPhone.IsTabStop = false;
                    this.chkAccept.IsEnabled = false;
                    this.chkAccept.IsTabStop = false;
                    this.cbxState.IsEnabled = false;
                    this.cbxState.IsTabStop = false;
                    this.cbxIndustry.IsEnabled = false;
                    this.cbxIndustry.IsTabStop = false;
                    this.txtCompanyWebsite.IsEnabled = false;
                    this.txtCompanyWebsite.IsTabStop = false;
                    this.txtAddress.IsEnabled = false;
                    this.txtAddress.IsTabStop = false;
                    this.txtCity.IsEnabled = false;
                    this.txtCity.IsTabStop = false;
                    this.txtZipCode.IsEnabled = false;
                    this.txtZipCode.IsTabStop = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("ActivateVerified - Verify Email Exception: " + ex.Message);
                Mouse.OverrideCursor = null;
                ShowMessage(ex.Message, true);
            }
            finally
            {
                Mouse.OverrideCursor = null;
                this.isProcessing = false;
            }

            // Runs after every outcome, including exceptions, so the verify button and main
            // message reflect the new isVerified and needsAdditionalInfo values.
            this.checkValidInput();
        }

        private void txtEmail_TextChanged(object sender, RoutedEventArgs e)
        {
            this.checkValidInput();
        }

        private void textFieldChanged(object sender, RoutedEventArgs e)
        {
            this.checkValidInput();
        }

        /// <summary>
        /// Clears the placeholder and switches to black text when the box holds no real entry yet;
        /// a real entry is left as it is.
        /// </summary>
        private void TxtFirstName_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!this.hasFirstNameEntry)
            {
                this.txtFirstName.Text = "";
                this.txtFirstName.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Leaving the box empty restores the grey placeholder and clears the flag; any text, even
        /// spaces, counts as an entry.
        /// </summary>
        private void TxtFirstName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtFirstName.Text))
            {
                this.hasFirstNameEntry = false;
                this.txtFirstName.Text = ActivationResources.Properties.Resources.FIRST;
                this.txtFirstName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                this.hasFirstNameEntry = true;
            }
        }

        /// <summary>
        /// Same placeholder handling as the first-name box, for the last name.
        /// </summary>
        private void TxtLastName_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!this.hasLastNameEntry)
            {
                this.txtLastName.Text = "";
                this.txtLastName.Foreground = Brushes.Black;
            }
        }

        private void TxtLastName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtLastName.Text))
            {
                this.hasLastNameEntry = false;
                this.txtLastName.Text = ActivationResources.Properties.Resources.LAST;
                this.txtLastName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                this.hasLastNameEntry = true;
            }
        }

        /// <summary>
        /// Acts only while the box has focus, so the placeholder written by code in LostFocus or
        /// InitializeResources never sets the entry flag.
        /// </summary>
        private void TxtFirstName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.txtFirstName.IsFocused)
            {
                if (string.IsNullOrEmpty(this.txtFirstName.Text))
                {
                    this.hasFirstNameEntry = false;
                }
                else
                {
                    this.hasFirstNameEntry = true;
                }
                this.checkValidInput();
            }
        }

        private void TxtLastName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.txtLastName.IsFocused)
            {
                if (string.IsNullOrEmpty(this.txtLastName.Text))
                {
                    this.hasLastNameEntry = false;
                }
                else
                {
                    this.hasLastNameEntry = true;
                }
                this.checkValidInput();
            }
        }

        /// <summary>
        /// Rebuilds the state list for the new country; validation is not rerun here.
        /// </summary>
        private void cbxCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.InitializeStateList();
        }

        private void cbxIndustry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.checkValidInput();
        }

        private void ChkAccept_Checked(object sender, RoutedEventArgs e)
        {
            this.checkValidInput();
        }

        /// <summary>
        /// Handles both checking and unchecking, telling them apart by IsChecked.
        /// </summary>
        private void chkIndividual_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checking saves the typed company, then clears and disables the box, since an
                // individual sends the person's name as company instead.
                if (this.chkIndividual.IsChecked == true)
                {
                    this.priorCompanyContent = this.txtCompany.Text;
                    this.txtCompany.IsEnabled = false;
                    this.txtCompany.Text = string.Empty;
                }
                else
                {
                    // Unchecking restores the saved text and empties the saved copy, so a later
                    // check starts fresh.
                    this.txtCompany.IsEnabled = true;
                    this.txtCompany.Text = this.priorCompanyContent;
                    this.priorCompanyContent = string.Empty;
                }
                this.checkValidInput();
            }
            catch (Exception ex)
            {
                Log.WriteLine("chkIndividual_Checked exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Queries the library for the asset linked to the typed code and shows its features under
        /// the check-features caption, or the error text for the returned code.
        /// </summary>
        private void btnCheckFeatures_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                string entitlementID;
                string licType;
                string components;
                string createdAt;
                string updatedAt;
                bool isActive;
                int quantity;
                // Only the components (the features) are shown to the user. The other values returned
                // are not used here.
                int ret = this.esLib.GetAssetInfo(this.ActivationCode, this.logPath,
                                                out entitlementID, out licType, out components, out isActive, out quantity,
                                                out createdAt, out updatedAt);
                Mouse.OverrideCursor = null;
                if (ret == (int)ESError.ES_SUCCESS)
                {
                    if(Log.UseVerboseDebug) {
                        Log.WriteLine("Successful CheckFeatures: " + components);
                    }
                    // On success the components are shown as the message, under the
                    // check-features caption.
                    ShowMessage(components, false, ActivationResources.Properties.Resources.CHECK_FEATURES);
                }
                else
                {
                    Log.WriteLine("CheckFeatures error code: " + ret.ToString());
                    ShowMessage(ErrorStrings.GetStringForError((ESError)ret),
                        true, ActivationResources.Properties.Resources.CHECK_FEATURES);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("CheckFeatures exception: " + ex.ToString());
                ShowMessage(ex.Message, true, ActivationResources.Properties.Resources.CHECK_FEATURES);
            }
        }

        /// <summary>
        /// Copies the request file to a folder the user picks and opens that folder; wired to the
        /// offline dialog's save button.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a request file, from either an offline activation or an offline
                // verification, nothing can be copied, so the click is only logged.
                if (string.IsNullOrEmpty(requestFilePath))
                {
                    Log.WriteLine("Request file path not set when attempting to save request file.");
                    return;
                }

                System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                dlg.Description = ActivationResources.Properties.Resources.OFFLINE_REQUEST_SAVE_FILE;
                dlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
                dlg.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                
                // save request file to the folder specified by the user
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
                {
                    string dirPath = dlg.SelectedPath;
                    string fileName = Path.GetFileName(requestFilePath);
                    string destPath = Path.Combine(dirPath, fileName);
                    // An existing copy is deleted first; if it survives, the overwriting copy
                    // below is still attempted.
                    if (File.Exists(destPath))
                    {
                        File.Delete(destPath);
                        if (File.Exists(destPath))
                        {
                            Log.WriteLine("Failed to remove existing request file before creating new request.");
                            // not considered an error. the copy operation will be tried.
                        }
                    }
                    // Keeps the original file name, so only the folder changes.
                    File.Copy(requestFilePath, destPath, true);
                    Process.Start(dirPath);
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
        /// Only file drops are accepted as copies; other data keeps the default drag effect.
        /// </summary>
        private void WndDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Installs a dropped .cml license the same way the open-license button does.
        /// </summary>
        private void WndDragDrop(object sender, DragEventArgs e)
        {
            string[] file = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Exactly one file must be dropped; several files, or a file that fails the license
            // check, are ignored without a message.
            if (file != null && file.Length == 1)
            {

                string CMLFile = file[0];

                if (CmlInstaller.IsLicenseFile(CMLFile))
                {
                    CmlInstallResult result = CmlInstaller.InstallLocal(CMLFile, this.productID);

                    if (result == CmlInstallResult.Success)
                    {
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_SUCCESS, false);
                        ESWindow.Terminate((int)ESError.ES_SUCCESS);
                    }
                    else
                    {
                        Log.WriteLine("Verified Activation failed to deploy offline CML: " + result.ToString());
                        ShowMessage(ActivationResources.Properties.Resources.OFFLINE_ACTIVATE_ERROR, true);
                    }
                }
            }
        }

        private void WndDragLeave(object sender, DragEventArgs e)
        {
        }

#endregion Private Methods

        #region Private Properties

        /// <summary>
        /// Builds the path of the utility named by NGLUtilFilename inside this assembly's folder.
        /// </summary>
        private string NGLUtilFilepath
        {
            get
            {
                // CodeBase is a file URI; taking its path and unescaping it turns, for example,
                // "%20" back into a space before the folder is extracted.
                var uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                var assemblyPath = Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path));
                return assemblyPath + Path.DirectorySeparatorChar + NGLUtilFilename;
            }
        }

        private bool HideTrialButton
        {
            get
            {
                try
                {
                    if (this.suppressTrial)
                    {
                        return true;
                    }

                    List<RegistryKey> keysToCheck = new List<RegistryKey>();
                    keysToCheck.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                    keysToCheck.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));

                    foreach (RegistryKey checkKey in keysToCheck)
                    {
                        if (checkKey != null)
                        {
                            string subkey = "SOFTWARE\\Mideren\\ES\\" + this.productID;
                            RegistryKey osKey = checkKey.OpenSubKey(subkey, false);
                            if (osKey != null)
                            {
                                string optionName = "ActivateOption";
                                string value = osKey.GetValue(optionName) as string;
                                return !string.IsNullOrEmpty(value) && value.Equals("NT", StringComparison.InvariantCultureIgnoreCase);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception checking registry: " + ex.Message);
                }

                return false;
            }
        }

#endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Shows a modal message dialog over a shaded window; the caption is changed only when one
        /// is given.
        /// </summary>
        private void ShowMessage(string message, bool isError, string caption = null)
        {
            this.dialogShade.Visibility = Visibility.Visible;

            WarningDialog warning = new WarningDialog();

            if (caption != null)
            {
                warning.Caption = caption;
            }

            warning.IsError = isError;
            warning.Message = message;
            // Topmost keeps the dialog above other windows while the shade covers this one.
            warning.Topmost = true;

            warning.ShowDialog();

            this.dialogShade.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Builds the offline dialog from text runs, links and two buttons: the save button copies
        /// the request file and the open button installs a license file.
        /// </summary>
        private void ShowOfflineMessage()
        {
            this.dialogShade.Visibility = Visibility.Visible;

            string product = ActivationResources.Properties.Resources.ACTIVATION;
            string folderPath = Requests.FolderPath;

            // folder path hyperlink.
            Hyperlink folderLink = new Hyperlink(new Run(folderPath)) { NavigateUri = new Uri(folderPath), };
            folderLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);

            // activation site link.
            Hyperlink siteLink = new Hyperlink(new Run("https://activation.vendor.example")) {
                    NavigateUri = new Uri("https://activation.vendor.example"),
                    FontWeight = FontWeights.Bold,
                };
            siteLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);

            // support link.
            Hyperlink supportLink = new Hyperlink(new Run(ActivationResources.Properties.Resources.OFFLINE_ACTIVATION_SUPPORT_LINK_TEXT)) {
                NavigateUri = new Uri("https://softwaresupport.vendor.example/s/article/Licensing-Firewall-Whitelist-SelteviaLM"),
                FontWeight = FontWeights.Bold,
            };
            supportLink.RequestNavigate += new RequestNavigateEventHandler(this.FolderLink_RequestNavigate);

            WarningDialog offlineWarning = new WarningDialog();
            offlineWarning.IsError = false;
            // Fixed height so the longer offline text and both buttons fit.
            offlineWarning.Height = 310;
            offlineWarning.Inlines.Clear();
            offlineWarning.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_1));
            offlineWarning.Inlines.Add(supportLink);

            string line2 = Environment.NewLine + Environment.NewLine + String.Format(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_2, product);
            offlineWarning.Inlines.Add(new Run(line2));

            var createRequestFileText = new Run(ActivationResources.Properties.Resources.CREATE_REQUEST_FILE);
            createRequestFileText.FontWeight = FontWeights.Bold;
            offlineWarning.Inlines.Add(createRequestFileText);
            
            string line4 = String.Format(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_3, product);
            offlineWarning.Inlines.Add(new Run(line4));
            offlineWarning.Inlines.Add(siteLink);
            offlineWarning.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_4));

            var openLicenseFileText = new Run(ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE);
            openLicenseFileText.FontWeight = FontWeights.Bold;
            offlineWarning.Inlines.Add(openLicenseFileText);

            offlineWarning.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_REQUEST_MESSAGE_5 + Environment.NewLine + Environment.NewLine));
            // The dialog's buttons reuse BrowseButton_Click and SaveButton_Click, so they behave
            // exactly like the window's own handlers.
            Button openLicenseButton = new Button();
            openLicenseButton.Content = ActivationResources.Properties.Resources.OPEN_OFFLINE_LICENSE;
            openLicenseButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            openLicenseButton.FontWeight = FontWeights.Bold;
            openLicenseButton.FontSize = 12;
            openLicenseButton.Padding = new Thickness(8);
            openLicenseButton.Margin = new Thickness(8);
            openLicenseButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            openLicenseButton.Width = 200;
            openLicenseButton.Click += new RoutedEventHandler(this.BrowseButton_Click);

            Button saveFileButton = new Button();
            saveFileButton.Content = ActivationResources.Properties.Resources.CREATE_REQUEST_FILE;
            saveFileButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            saveFileButton.FontWeight = FontWeights.Bold;
            saveFileButton.FontSize = 12;
            saveFileButton.Padding = new Thickness(8);
            saveFileButton.Margin = new Thickness(8);
            saveFileButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            saveFileButton.Width = 200;
            saveFileButton.Click += new RoutedEventHandler(this.SaveButton_Click);

            // The save button comes before the open button, matching the order of steps described
            // in the text.
            offlineWarning.Inlines.Add(saveFileButton);
            offlineWarning.Inlines.Add(openLicenseButton);
            offlineWarning.ShowDialog();

            this.dialogShade.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Reads the serial of the currently attached dongle into dongleSN, replacing any earlier
        /// value.
        /// </summary>
        private void UpdateDongleSN()
        {
            this.dongleSN = SelteviaUtils.DongleID;
        }

        private string CompanyName
        {
            // Registration for individuals needs only a name (for display), not a specific user for a company.
            get
            {
                // Individuals send their name as company, using only names actually entered; with
                // only "Ana" entered the result is "Ana " with a trailing space, and with neither
                // it is a single space.
                if (this.chkIndividual.IsChecked == true) {
                    return (this.hasFirstNameEntry ? this.txtFirstName.Text : string.Empty) + " " +
                            (this.hasLastNameEntry ? this.txtLastName.Text : string.Empty);
                }

                return this.txtCompany.Text;
            }
        }

#endregion Private Methods
    }
}
