/*
 * Shows a licence activation window for one product. The constructor stores the product, machine
 * and dongle details, fills the localized labels, and sets controls according to the active-trial
 * and active-licence flags. A 16- or 20-character code is entered across five four-character boxes
 * by typing, by pasting into the first box, or through the ActivationCode setter (which the
 * background-worker callback uses). After every change, checkOKEnabled works out which buttons are
 * enabled. Activation sends the joined code to the entitlement library. The result leads to a
 * success message and shutdown, offline instructions, or an error dialog, and isProcessing blocks
 * re-entry meanwhile.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Documents;
using EntitlementServices;
using System.ComponentModel;
using AppearanceManager;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Activate.xaml
    /// </summary>
    public partial class Activate : Window
    {
        /// <summary>
        /// Fields are assigned first because InitializeProductInfo and checkOKEnabled read
        /// productID, version and the licence flags. InitializeComponent must run before the other
        /// Initialize calls, since they write to controls it creates.
        /// </summary>
        public Activate(string productID, string versionNumber, string machineKey, string dongleSN, bool hasActiveLicense, bool hasActiveTrial, string logPath = "")
        {

            this.productID = productID;
            this.version = versionNumber;
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.hasActiveTrial = hasActiveTrial;
            this.hasActiveLicense = hasActiveLicense;
            this.logPath = logPath;

            InitializeComponent();
            InitializeResources();
            InitializeProductInfo();

            // Hidden rather than Collapsed, so the button keeps its layout space. The registry is
            // read every time this property is evaluated.
            if (HideTrialButton)
            {
                btnTrial.Visibility = Visibility.Hidden;
            }

            // The paste handler is attached only to the first box, so a full code pasted there is
            // spread across all five boxes. Pastes into the other boxes keep default behaviour.
            DataObject.AddPastingHandler(txtCode1, OnPaste);

            // Runs once at startup so Activate starts disabled while the boxes are empty.
            checkOKEnabled();
        }

        /// <summary>
        /// One library instance serves both activation and the feature check.
        /// </summary>
        private EntitlementServices.ESLibraryManaged esLib = new EntitlementServices.ESLibraryManaged();

        #region PRIVATE_VARIABLES
        private string productID;
        private string version;
        private string machineKey;
        private string dongleSN;
        private string logPath;
        private bool hasActiveTrial;
        private bool hasActiveLicense;
        /// <summary>
        /// True only while btnActivate_Click runs, so a second click during a pending call or an
        /// open modal dialog returns at once.
        /// </summary>
        bool isProcessing;
        #endregion

        #region PUBLIC_PROPERTIES
        /// <summary>
        /// The getter joins the boxes; the setter splits a code back into them.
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
                    string code = value;
                    // Dashes are stripped first: "ABCD-EFGH-IJKL-MNOP" becomes 16 characters,
                    // which fill boxes one to four.
                    if (code.Contains("-"))
                    {
                        code = code.Replace("-", "");
                    }

                    // Any other length is ignored silently and the boxes stay as they were. A
                    // 16-character value does not clear box five, so an earlier fifth group stays.
                    if (code.Length != 16 && code.Length != 20)
                        return;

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
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Disables every input and the Activate, Trial and Purchase buttons. Close, Help and Check
        /// Features are left untouched.
        /// </summary>
        public void SetReadOnly()
        {
            btnActivate.IsEnabled = false;
            btnTrial.IsEnabled = false;
            btnPurchase.IsEnabled = false;
            txtCode1.IsEnabled = false;
            txtCode2.IsEnabled = false;
            txtCode3.IsEnabled = false;
            txtCode4.IsEnabled = false;
            txtCode5.IsEnabled = false;
        }
        #endregion

        #region EVENT_HANDLERS
        /// <summary>
        /// Public so the owner can attach it to a BackgroundWorker. It fills the boxes only when
        /// the result is a string and the boxes are currently blank, so it never overwrites a code
        /// the user typed.
        /// </summary>
        public void NglWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string activationCode = e.Result as string;
            if (activationCode != null && string.IsNullOrWhiteSpace(ActivationCode))
            {
                ActivationCode = activationCode;
            }
        }
        #endregion

        /// <summary>
        /// lblProduct and lblVersion get plain text here, which InitializeProductInfo replaces with
        /// bold-label TextBlocks when it succeeds.
        /// </summary>
        private void InitializeResources()
        {
            Title = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;

            lblTitle.Content = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = ActivationResources.Properties.Resources.ACTIVATION_DIALOG;
            btnClose.Content = ActivationResources.Properties.Resources.CLOSE_BUTTON;
            btnActivate.Content = ActivationResources.Properties.Resources.ACTIVATE_BUTTON;

            lblProduct.Content = ActivationResources.Properties.Resources.PRODUCT;
            lblVersion.Content = ActivationResources.Properties.Resources.VERSION;
            lblActivationCode.Content = ActivationResources.Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = ActivationResources.Properties.Resources.ACTIVATION_CODE_CHARLIMIT;

            lblNoLicense.Content = ActivationResources.Properties.Resources.NO_LICENSE_PROMPT;

            btnTrial.Content = ActivationResources.Properties.Resources.ACTIVATE_TRIAL_LICENSE_BUTTON;
            btnPurchase.Content = ActivationResources.Properties.Resources.PURCHASE_LICENSE_BUTTON;

            btnCheckFeatures.Content = ActivationResources.Properties.Resources.CHECK_FEATURES;
        }

        private void InitializeProductInfo()
        {
            try
            {
                // A blank ID or version jumps to the catch, which shows a message. The plain
                // labels stay, and the trial, char-limit and feature-button setup below is
                // skipped.
                if (string.IsNullOrWhiteSpace(productID) || string.IsNullOrWhiteSpace(version))
                    throw new ArgumentNullException();

                // The four leading spaces plus the space added in getFormattedText put a gap
                // between the bold label and the value.
                lblProduct.Content = getFormattedText(ActivationResources.Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = getFormattedText(ActivationResources.Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(version));
                lblMain.Text = string.Format(ActivationResources.Properties.Resources.ACTIVATION_MESSAGE, ProductNames.GetNameForID(productID));

                // An active trial only disables the trial button. Because of the else-if, a
                // licence marks the window read-only only when no trial is active. Activate stays
                // disabled either way, because checkOKEnabled checks hasActiveLicense.
                if (hasActiveTrial)
                {
                    btnTrial.IsEnabled = false;
                }
                else if (hasActiveLicense)
                {
                    SetReadOnly();
                    lblMain.Text = ActivationResources.Properties.Resources.LICENSE_ALREADY_ACTIVE;
                }
                // The char-limit hint is hidden for products that IsPostNGLProduct reports true
                // for; those products require the fifth group, as checkOKEnabled shows.
                if (ProductNames.IsPostNGLProduct(productID))
                {
                    lblActivationCodeCharLimit.Visibility = System.Windows.Visibility.Hidden;
                }

                // Hidden here; checkOKEnabled later updates its enabled state only for products
                // that have features to check.
                btnCheckFeatures.Visibility = ProductNames.HasFeaturesToCheck(productID) ?
                        Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception ex)
            {
                MessageBox.Show("InitializeProductInfoError: " + ex.Message);
            }
        }
        /// <summary>
        /// Box five is appended only when it holds non-whitespace text, giving 16 or 20 characters
        /// for well-formed input.
        /// </summary>
        protected string GetActivationCode()
        {
            string code = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;

            if(!string.IsNullOrWhiteSpace(txtCode5.Text))
            {
                code += txtCode5.Text;
            }
            return code;
        }

        private void checkOKEnabled()
        {
            bool postNGLProd = ProductNames.IsPostNGLProduct(productID);

            // Example: a product that is not post-NGL with an empty box five is valid, giving a
            // 16-character code. A post-NGL product needs exactly 4 characters there, giving 20.
            // One to three characters in box five is invalid for any product.
            var code5Valid = (!postNGLProd && txtCode5.Text.Length == 0) || txtCode5.Text.Length == 4;

            bool code1to4Ok = txtCode1.Text.Length == 4 && txtCode2.Text.Length == 4 && txtCode3.Text.Length == 4
                    && txtCode4.Text.Length == 4
                    && code5Valid;

            // An active licence keeps Activate disabled whatever the code holds.
            btnActivate.IsEnabled = !hasActiveLicense && code1to4Ok;

            if(ProductNames.HasFeaturesToCheck(productID))
            {
                btnCheckFeatures.IsEnabled = !hasActiveLicense && code1to4Ok;
            }
        }

        /// <summary>
        /// Builds a TextBlock of a bold run followed by a normal-weight run prefixed with a space.
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {
            return new TextBlock
            {
                // Add the Run objects to the Inlines property of the TextBlock.
                Inlines =
                {
                    new Run (bold) { FontWeight = FontWeights.Bold }, 
                    new Run (" " + regular) { FontWeight = FontWeights.Normal }
                }
            };
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // Re-entry guard; finally resets the flag on every exit path, including exceptions and
            // the early return in the catch.
            if (isProcessing)
                return;

            isProcessing = true;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // When a dongle tool is available, the serial is refreshed from the attached plug.
                // The library call and the dongle-not-present message then use the current serial
                // instead of the one passed to the constructor.
                if (DongleTool.IsAvailable)
                {
                    string newSn;
                    if (DongleTool.GetPlugID(out newSn))
                    {
                        dongleSN = newSn;
                    }
                }

                // This one product ID goes to ActivateEssentials, whose int result treats 0 as
                // success. A non-zero result shows nothing and leaves the window open.
                if ("studioEssentials".Equals(productID))
                {
                    int result;

                    // When Requests.ErrorDebug is set, its value replaces the library call, so
                    // each result branch can run without activating.
                    if (Requests.ErrorDebug != null)
                    {
                        result = (int)Requests.ErrorDebug;
                    }
                    else
                    {
                        result = esLib.ActivateEssentials(GetActivationCode(),
                         productID, version, machineKey, dongleSN, logPath);
                    }

                    // The wait cursor is cleared before any dialog opens, so dialogs show the
                    // normal pointer.
                    Mouse.OverrideCursor = null;

                    // On 0 this branch shows the offline-upload instructions, then shuts down the
                    // application once the dialog closes.
                    if (0 == result)
                    {
                        string folder = Requests.FolderPath;

                        dialogShade.Visibility = System.Windows.Visibility.Visible;

                        NotificationDialog dialog = new NotificationDialog();

                        dialog.Inlines.Clear();

                        // new Uri needs an absolute path; a relative FolderPath throws
                        // UriFormatException, which the outer catch shows in an error dialog.
                        Hyperlink link = new Hyperlink(new Run(folder))
                        { NavigateUri = new Uri(folder) };

                        // Both links use FolderLink_RequestNavigate, which passes the URI to
                        // Process.Start, opening either the folder or the web page.
                        link.RequestNavigate += FolderLink_RequestNavigate;

                        Hyperlink link2 = new Hyperlink(new Run("https://activation.vendor.example"))
                        { NavigateUri = new Uri("https://activation.vendor.example"), FontWeight = FontWeights.Bold };

                        link2.RequestNavigate += FolderLink_RequestNavigate;

                        InlineUIContainer container = new InlineUIContainer();

                        Image img = new Image();

                        ToolTip imageToolTip = new ToolTip();

                        imageToolTip.Content = ActivationResources.Properties.Resources.COPY_STR;

                        img.Width = 16;
                        img.Height = 16;
                        img.Stretch = System.Windows.Media.Stretch.UniformToFill;

                        img.ToolTip = imageToolTip;

                        // Converts the Copy bitmap resource into a WPF ImageSource for the 16x16
                        // copy icon.
                        ImageSource imgSource =
                                Imaging.CreateBitmapSourceFromHBitmap(ActivationResources.Properties.Resources.Copy.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

                        img.Source = imgSource;

                        // Pressing the icon copies Requests.FolderPath to the clipboard; the
                        // handler is subscribed to MouseLeftButtonDown despite its name.
                        img.MouseLeftButtonDown += Container_MouseLeftButtonUp;

                        // Inline order: offline notice and first instruction, web link, upload
                        // text with the file name filled in, folder link, a space, copy icon,
                        // closing instruction.
                        dialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.WORKING_OFFLINE + Environment.NewLine +
                                    Environment.NewLine + ActivationResources.Properties.Resources.OFFLINE_ACTIVATION_1));
                        dialog.Inlines.Add(link2);
                        dialog.Inlines.Add(string.Format(ActivationResources.Properties.Resources.OFFLINE_UPLOAD, "activate.file"));
                        dialog.Inlines.Add(link);
                        dialog.Inlines.Add(new Run(" "));
                        dialog.Inlines.Add(img);
                        dialog.Inlines.Add(ActivationResources.Properties.Resources.OFFLINE_ACTIVATION_2);

                        dialog.ShowDialog();

                        dialogShade.Visibility = System.Windows.Visibility.Hidden;

                        // Application shutdown follows the modal dialog, so the user must close
                        // the instructions first.
                        Application.Current.Shutdown();

                    }

                }
                else
                {
                    // status and statusMsg are filled by the library through ref and are used only
                    // in the ESE_INVALID_STATUS message.
                    int status = 0; string statusMsg = string.Empty;
                    ESError result;

                    if (Requests.ErrorDebug != null)
                    {
                        result = (ESError)Requests.ErrorDebug;
                    }
                    else
                    {
                        // The library's int result is cast to ESError so the branches below can
                        // compare named values.
                        result = (ESError)esLib.Activate(GetActivationCode(),
                            productID, version, false, machineKey, dongleSN, null, null, null, null, null, null, null, null, false, logPath, ref status, ref statusMsg);
                    }

                    Mouse.OverrideCursor = null;

                    // Success shows a message and shuts down the application; every other result
                    // keeps the window open.
                    if (result == ESError.ESE_SUCCESS)
                    {
                        MessageBox.Show(ActivationResources.Properties.Resources.ACTIVATION_SUCCESS);
                        Application.Current.Shutdown();
                    }
                    else
                    {
                        // Errors that ErrorStrings classes as offline get the same instruction
                        // layout as the branch above, but in a WarningDialog, and the application
                        // keeps running.
                        if (ErrorStrings.IsOfflineError(result))
                        {

                            // The shade is shown behind every modal dialog and hidden after
                            // ShowDialog returns; the same pairing repeats in each branch below.
                            dialogShade.Visibility = System.Windows.Visibility.Visible;

                            string folder = Requests.FolderPath;

                            Hyperlink link = new Hyperlink(new Run(folder))
                                           { NavigateUri = new Uri(folder) };

                            link.RequestNavigate += FolderLink_RequestNavigate;

                            Hyperlink link2 = new Hyperlink(new Run("https://activation.vendor.example"))
                                            { NavigateUri = new Uri("https://activation.vendor.example"), FontWeight = FontWeights.Bold };

                            link2.RequestNavigate += FolderLink_RequestNavigate;

                            InlineUIContainer container = new InlineUIContainer();

                            Image img = new Image();

                            ToolTip imageToolTip = new ToolTip();

                            imageToolTip.Content = ActivationResources.Properties.Resources.COPY_STR;

                            img.Width = 16;
                            img.Height = 16;
                            img.Stretch = System.Windows.Media.Stretch.UniformToFill;

                            img.ToolTip = imageToolTip;

                            ImageSource imgSource =
                                    Imaging.CreateBitmapSourceFromHBitmap(ActivationResources.Properties.Resources.Copy.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

                            img.Source = imgSource;

                            img.MouseLeftButtonDown += Container_MouseLeftButtonUp;

                            WarningDialog dialog = new WarningDialog();

                            dialog.Inlines.Clear();

                            dialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.WORKING_OFFLINE + Environment.NewLine +
                                        Environment.NewLine + ActivationResources.Properties.Resources.OFFLINE_ACTIVATION_1));
                            dialog.Inlines.Add(link2);
                            dialog.Inlines.Add(string.Format(ActivationResources.Properties.Resources.OFFLINE_UPLOAD, "activate.file"));
                            dialog.Inlines.Add(link);
                            dialog.Inlines.Add(new Run(" "));
                            dialog.Inlines.Add(img);
                            dialog.Inlines.Add(ActivationResources.Properties.Resources.OFFLINE_ACTIVATION_2);

                            dialog.ShowDialog();

                            dialogShade.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else if(result == ESError.ESE_DONGLE_IS_NOT_PRESENT)
                        {
                            // The error text takes the dongle serial as format argument {0}.
                            string message = string.Format(ErrorStrings.GetStringForError(result), dongleSN);
                            dialogShade.Visibility = System.Windows.Visibility.Visible;
                            WarningDialog errDialog = new WarningDialog();
                            errDialog.IsError = true;
                            errDialog.Message = message;
                            errDialog.ShowDialog();
                            dialogShade.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else if (result == ESError.ESE_INVALID_STATUS)
                        {
                            // The error text takes the status code and status message as format
                            // arguments {0} and {1}.
                            string message = string.Format(ErrorStrings.GetStringForError(result), status, statusMsg);
                            dialogShade.Visibility = System.Windows.Visibility.Visible;
                            WarningDialog errDialog = new WarningDialog();
                            errDialog.IsError = true;
                            errDialog.Message = message;
                            errDialog.ShowDialog();
                            dialogShade.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            // All remaining errors show the mapped text with no extra arguments.
                            dialogShade.Visibility = System.Windows.Visibility.Visible;
                            WarningDialog errDialog = new WarningDialog();
                            errDialog.IsError = true;
                            errDialog.Message = ErrorStrings.GetStringForError(result);
                            errDialog.ShowDialog();
                            dialogShade.Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the flow resets the cursor and shows its message; finally still
                // clears isProcessing after the return.
                Mouse.OverrideCursor = null;
                dialogShade.Visibility = System.Windows.Visibility.Visible;
                WarningDialog errDialog = new WarningDialog();
                errDialog.IsError = true;
                errDialog.Message = ex.Message;
                errDialog.ShowDialog();
                dialogShade.Visibility = System.Windows.Visibility.Hidden;
                return;
            }
            finally
            {
                isProcessing = false;
            }
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies the same folder path that the offline dialog shows as a link.
            Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // Passes the URI string to Process.Start; a failure is shown as the full exception
                // text.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            // Set even after a failure, so the navigation is not handled any further.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing ends the process through ESWindow with exit code 0.
            ESWindow.Terminate(0);
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            // The window is hidden while the trial dialog is modal; afterwards the process ends
            // whatever that dialog did.
            TrialRequest requestTrial = new TrialRequest(productID, version, machineKey, logPath);
            Hide();
            requestTrial.ShowDialog();
            ESWindow.Terminate(0);
        }
        
        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the trial flow: hide, show modally, then terminate with code 0.
            PurchasePlaceholder purchaseForm = new PurchasePlaceholder(productID, version, logPath);
            Hide();
            purchaseForm.ShowDialog();
            ESWindow.Terminate(0);
        }

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every text change re-evaluates the button states, so typing, pasting and the setter
            // all update them.
            checkOKEnabled();
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                // Only Unicode text (autoconvert allowed) is handled; other clipboard formats fall
                // through to the default paste.
                if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    var text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;

                    if (text.Contains("-"))
                    {
                        text = text.Replace("-", "");
                    }

                    // Same splitting rule as the ActivationCode setter: other lengths leave the
                    // boxes unchanged.
                    if (text.Length != 16 && text.Length != 20)
                        return;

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

        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // Focus moves on only when the next box is empty, so editing a complete group does not
            // jump over text already entered.
            if (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 0)
                txtCode2.Focus();
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4 && txtCode3.Text.Length == 0)
                txtCode3.Focus();
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4 && txtCode4.Text.Length == 0)
                txtCode4.Focus();
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // Box five receives focus only if it is visible.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible &&
                txtCode5.Text.Length == 0)
                txtCode5.Focus();
        }

        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Left-button presses anywhere on the window start a drag.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void btnCheckFeatures_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                string Product = null;
                string AssetAttribute = null;
                string Features = null;
                bool Licensed = false;
                int Arg1 = 0;
                string status = null;

                string statusMessage = null;

                // Uses the ActivationCode getter, so the code is joined just as it is for
                // activation. Of the ref outputs, only Features is displayed.
                ESError result = (ESError)esLib.GetAssetInfo(ActivationCode, logPath,
                    ref Product,
                    ref AssetAttribute,
                    ref Features,
                    ref Licensed,
                    ref Arg1,
                    ref status,
                    ref statusMessage);

                Mouse.OverrideCursor = null;
                if (result == ESError.ESE_SUCCESS)
                {
                    MessageBox.Show(Features, ActivationResources.Properties.Resources.CHECK_FEATURES);
                }
                else
                {
                    // Failures show the mapped error text instead of the features.
                    MessageBox.Show(ErrorStrings.GetStringForError(result));
                }
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.ToString());
            }
        }

        /// <summary>
        /// Maps listed product IDs to version strings; several IDs share a case, and any unlisted
        /// ID returns an empty string.
        /// </summary>
        private string GetLastNGLVersion(string productID)
        {
            switch (productID)
            {
                case "SyrevexDesignX":
                    return "2019.0";
                case "studioQualify":
                    return "2018.1";
                case "FreeformModeling":
                case "FreeformModelingPlus":
                case "SyrevexSculpt":
                    return "2019.0";
                case "studioWrapMain":
                case "studioWrapOEMPriveVik":
                case "studioWrapOEMVelnonor":
                    return "2017.0";
                case "studioCaptureSW":
                    return "2017.0";
                case "3DSprintBasic":
                case "3DSprintPremium":
                case "3DSprintTruShell":
                case "3DSprintOEM":
                    return "2.10";
                default:
                    return "";
            }
        }

        /**
         * Condition: ForOEM=AG should hide the Trial button on Activation.
         */
        private bool HideTrialButton
        {
            // Checks the 64-bit and then the 32-bit view of HKLM. The first view that has the
            // product key decides, so a key with no ForOEM value returns false without trying the
            // other view.
            get
            {
                try
                {
                    var rootKeys = new List<RegistryKey>();
                    rootKeys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                    rootKeys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));

                    foreach (var rootKey in rootKeys)
                    {
                        if (rootKey != null)
                        {
                            var keyName = @"SOFTWARE\elneTro\3D Sprint";
                            var key = rootKey.OpenSubKey(keyName);
                            if (key != null)
                            {
                                var valueName = "ForOEM";
                                var value = key.GetValue(valueName) as string;


                                // The value is compared ignoring case, so "ag" also hides the
                                // button; a non-string value reads as null and gives false.
                                return ((value != null) && (value.Equals("AG", StringComparison.InvariantCultureIgnoreCase)));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }


                // Reached when neither view has the key, or when any registry exception is
                // swallowed by the empty catch.
                return false;
            }
        }
    }
}
