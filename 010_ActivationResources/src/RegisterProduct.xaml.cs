/*
 * A registration form that collects a user's contact details for a product and submits them
 * through the entitlement library. The constructor rejects a blank product ID, then localizes the
 * labels, fills the country and state lists and shows the product line. Each text change re-runs
 * checkOKEnabled, which enables the register button only when the required fields look filled. On
 * click, the phone and e-mail are validated and a request is sent. Success stores the returned
 * token, an offline error caches the entered data instead, and both end the process with code 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;

namespace ActivationResources {
  public partial class RegisterProduct : Window {
    /// <summary>
    /// Counts repeats after a digit's first appearance, so seven identical digits in a row pass and
    /// eight fail: for "55555555" the count reaches 7 on the eighth '5', which exceeds 6.
    /// </summary>
    const int maxPhoneNumberRepetitions = 6;

    /// <summary>
    /// Spaces are not in this list, so "555 1234" is rejected; the only letters accepted are
    /// lowercase e, x and t.
    /// </summary>
    readonly List<char> validPhoneChars = new List<char> { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'e', 'x', 't', '.', '-', '(', ')', ':', '+', ','};

    EntitlementServices.ESLibraryManaged esLib;

    string productID;

    string messageOverride;

    string logPath;

    /// <summary>
    /// True only when the name box holds typed text rather than the placeholder written into it by
    /// InitializeResources or the LostFocus handlers.
    /// </summary>
    bool hasFirstNameEntry;
    bool hasLastNameEntry;

    /// <summary>
    /// Set for the whole of btnActivate_Click so a second click during that handler returns at
    /// once; it is cleared in its finally block.
    /// </summary>
    bool isProcessing;
    public RegisterProduct(string productID = "", string message = "", string logPath = "") {
      this.productID = productID;
      this.messageOverride = message;
      this.logPath = logPath;


      // Whitespace-only IDs are rejected too, and this happens before any control is created, so
      // no window content exists when it throws.
      if(string.IsNullOrWhiteSpace(productID)) {
        throw new System.ArgumentNullException();
      }

      hasFirstNameEntry = false;
      hasLastNameEntry = false;

      esLib = new EntitlementServices.ESLibraryManaged();

      InitializeComponent();
      InitializeResources();
      InitializeCountryList();
      InitializeStateList();
      InitializeProductInfo();

      // Runs once after setup so the register button starts disabled, since the e-mail, company
      // and phone boxes are still empty.
      checkOKEnabled();
    }

    /* Helper function to localize text */
    private void InitializeResources() {
      Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
      lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;

      if(string.IsNullOrWhiteSpace(messageOverride)) {
        lblHeading.Content = Properties.Resources.REGISTER_DIALOG;
      } else {
        lblHeading.Content = messageOverride;
      }

      btnClose.Content = Properties.Resources.CLOSE_BUTTON;
      btnActivate.Content = Properties.Resources.REGISTER_BUTTON;

      // Placeholder text goes into the boxes themselves; the entry flags stay false so this text
      // never counts as a name.
      txtFirstName.Text = Properties.Resources.FIRST;
      txtLastName.Text = Properties.Resources.LAST;

      lblEmail.Content = getFormattedText(Properties.Resources.EMAIL_ADDRESS, Properties.Resources.REQUIRED_FIELD_TAG);
      lblCompany.Content = getFormattedText(Properties.Resources.COMPANY, Properties.Resources.REQUIRED_FIELD_TAG);
      lblCountry.Content = getFormattedText(Properties.Resources.COUNTRY, Properties.Resources.REQUIRED_FIELD_TAG);
      lblName.Content = getFormattedText(Properties.Resources.NAME, Properties.Resources.REQUIRED_FIELD_TAG);
      lblPhone.Content = getFormattedText(Properties.Resources.PHONE, Properties.Resources.REQUIRED_FIELD_TAG);
      lblState.Content = getFormattedText(Properties.Resources.STATE, Properties.Resources.REQUIRED_FIELD_TAG);
    }

    /* Helper function to initialize the items in the country selection list box*/
    private void InitializeCountryList() {
      cbxCountry.ItemsSource = CountryList.GetCountryNames();
      cbxCountry.SelectedValue = "United States of America";
    }

    /* Helper function to initialize the items in the state selection list box*/
    private void InitializeStateList(string countryCode = null) {
      // A null code means "use the current country selection", which is how the SelectionChanged
      // handler calls it.
      if(countryCode == null) {
        countryCode = CountryList.GetCodeForName(cbxCountry.SelectedItem as string);
      }

      // Only countries that StateList covers show the state picker, with the first state
      // preselected; for the rest, label and combo are hidden but keep their layout space.
      if(!string.IsNullOrWhiteSpace(countryCode) && StateList.HasListForCountry(countryCode)) {
        lblState.Visibility = Visibility.Visible;
        cbxState.Visibility = Visibility.Visible;
        cbxState.ItemsSource = StateList.GetStateNames(countryCode);
        cbxState.SelectedIndex = 0;
      } else {
        lblState.Visibility = Visibility.Hidden;
        cbxState.Visibility = Visibility.Hidden;
      }
    }

    /* Helper function to display the product name and device data*/
    private void InitializeProductInfo() {
      try {
        lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + productID);
      } catch(Exception e) {
        MessageBox.Show("InitializeProductInfoError: " + e.Message);
      }  
    }

    /* Helper function to verify all required fields are entered*/
    private void checkOKEnabled() {
      // Uses the combo's displayed text mapped to a code, so a country with no known code keeps
      // the button disabled.
      string country = CountryList.GetCodeForName(cbxCountry.Text);

      // Only a cheap "@" test is made here; the full pattern check in Requests.IsEmailValid runs
      // at click time. The state is not part of this test.
      btnActivate.IsEnabled = !string.IsNullOrWhiteSpace(txtEmail.Text)
        && !string.IsNullOrWhiteSpace(txtCompany.Text)
        && hasFirstNameEntry
        && hasLastNameEntry
        && !string.IsNullOrWhiteSpace(country)
        && txtEmail.Text.Contains("@")
        && !string.IsNullOrWhiteSpace(txtPhone.Text);
    }

    /* Helper function to create the string for displaying the required fields.*/
    private TextBlock getFormattedText(string bold, string regular) {
      // Builds a label with the first text in bold followed by a space and the second text in
      // normal weight, e.g. "Company" then " *".
      return new System.Windows.Controls.TextBlock {
        Inlines =
        {
          new System.Windows.Documents.Run(bold)
            {
              FontWeight = System.Windows.FontWeights.Bold
            },
          new System.Windows.Documents.Run(" " + regular)
          {
            FontWeight = System.Windows.FontWeights.Normal
          }
        }
      };
    }

    private bool hasValidPhoneNumber() {
      string phoneNumber = this.txtPhone.Text;
      // Numbers shorter than seven characters are rejected before any character checks; the length
      // includes punctuation, so "(55)-12" passes this step.
      if(string.IsNullOrWhiteSpace(phoneNumber)) {
        return false;
      } else if(phoneNumber.Length < 7) {
        return false;
      }
      
      // Starting with a space means the first digit always begins a new run.
      char currentDigit = ' ';
      int digitRepetitions = 0;

      foreach(char ch in phoneNumber) {
        //if phone number has invalid character it's bad
        if(!validPhoneChars.Contains(ch)) {
          return false;
        }

        // Non-digit characters neither count nor reset the run, so "5555-5555" is treated as eight
        // consecutive 5s and rejected.
        if(char.IsDigit(ch)) {
          if(ch == currentDigit) {
            digitRepetitions++;
            if(digitRepetitions > maxPhoneNumberRepetitions) {
              return false;
            }
          } else {
            currentDigit = ch;
            digitRepetitions = 0;
          }
        }
      }
      
      return true;
    }

    /* Helper function to send request to server and validate registration data.*/
    private void btnActivate_Click(object sender, RoutedEventArgs e) {
      if(isProcessing) {
        return;
      }
      isProcessing = true;

      try {
        // Checks run in order phone, then e-mail; each failure shows a modal error over the shade
        // and returns, and finally still clears isProcessing.
        if(!hasValidPhoneNumber()) {
          this.dialogShade.Visibility = Visibility.Visible;
          WarningDialog dialog = new WarningDialog {
            IsError = true,
            Message = Properties.Resources.INVALID_PHONE_ERROR
          };
          dialog.ShowDialog();
          this.dialogShade.Visibility = Visibility.Hidden;
          return;
        }

        if(!Requests.IsEmailValid(txtEmail.Text)) {
          this.dialogShade.Visibility = Visibility.Visible;
          WarningDialog dialog = new WarningDialog {
            IsError = true,
            Message = Properties.Resources.INVALID_EMAIL
          };
          dialog.ShowDialog();
          this.dialogShade.Visibility = Visibility.Hidden;
          return;
        }

        string countryCode = CountryList.GetCodeForName(cbxCountry.Text);
        string stateCode = StateList.GetCodeForName(cbxState.Text, countryCode);
        // When StateList has no code for the text (for example a country without a list, where the
        // combo is hidden), the raw combo text is sent as the state.
        if(stateCode == null) {
          stateCode = cbxState.Text;
        }

        // The wait cursor covers the blocking library call; it is reset after the call and again
        // in the catch block in case the call throws.
        Mouse.OverrideCursor = Cursors.Wait;
        string regToken = null;
        //Send registration request to server
        EntitlementServices.ManagedRequestData requestData = new EntitlementServices.ManagedRequestData {
          productID = productID.Replace(' ', '_'), emailAddress = txtEmail.Text, company = txtCompany.Text, firstName = txtFirstName.Text,
          lastName = txtLastName.Text, country = countryCode, state = stateCode, phone = txtPhone.Text, ipAddress = Requests.GetIPAddress(), logPath = logPath
        };
        // The request is passed by ref so the library can fill leadID, which becomes the
        // registration token.
        int error = esLib.RegisterFreeProduct(ref requestData);
        regToken = requestData.leadID;

        Mouse.OverrideCursor = null;
        //Handle errors sent by the server.
        if(error == 0) {
          Requests.WriteRegistrationToken(productID, regToken);

          MessageBox.Show(Properties.Resources.REGISTER_SUCCESS);
          ESWindow.Terminate(0);
        } else if(ErrorStrings.IsOfflineError((ESError)error)) {
          Requests.WriteRegistrationCache(productID, txtEmail.Text, txtCompany.Text, txtFirstName.Text, txtLastName.Text, countryCode, stateCode, txtPhone.Text);

          MessageBox.Show(Properties.Resources.REGISTER_SUCCESS);
          ESWindow.Terminate(0);
        } else {
          this.dialogShade.Visibility = Visibility.Visible;
          WarningDialog msg = new WarningDialog {
            IsError = true,
            Message = ErrorStrings.GetStringForError((ESError)error)
          };
          msg.ShowDialog();
          this.dialogShade.Visibility = Visibility.Hidden;
        }
      } catch(Exception ex) {
        Mouse.OverrideCursor = null;
        this.dialogShade.Visibility = Visibility.Visible;
        WarningDialog msg = new WarningDialog {
          IsError = true,
          Message = ex.Message
        };
        msg.ShowDialog();
        this.dialogShade.Visibility = Visibility.Hidden;
      } finally {
        isProcessing = false;
      }
    }


    private void Container_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      // Releasing the left button on the container copies the request folder path to the
      // clipboard.
      Clipboard.SetText(Requests.FolderPath);
    }


    private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
      try {
        // The link's URI is handed to the shell; a failure is shown rather than thrown, and the
        // event is marked handled either way.
        Process.Start(e.Uri.ToString());
      } catch(Exception ex) {
        MessageBox.Show(ex.Message);
      }
      e.Handled = true;
    }

    private void btnClose_Click(object sender, RoutedEventArgs e) {
      // Closing ends the whole application with the user-closed code rather than just this window.
      Application.Current.Shutdown((int)ErrorCode.UserClosedApp);
    }

    private void btnExit_Click(object sender, RoutedEventArgs e) {
      Application.Current.Shutdown((int)ErrorCode.UserClosedApp);
    }

    private void btnHelp_Click(object sender, RoutedEventArgs e) {
      Help.Launch();
    }

    private void textFieldChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
      checkOKEnabled();
    }

    private void cbxCountry_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      InitializeStateList();
    }

    //make window draggable
    private void WndRegisterProduct_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      if(e.ChangedButton == MouseButton.Left) {
        this.DragMove();
      }
    }

    //setup placeholder text for txtFirstName
    private void TxtFirstName_GotFocus(object sender, RoutedEventArgs e) {
      // Clears the placeholder only; a real entry is left as typed when the box regains focus.
      if(!hasFirstNameEntry) {
        txtFirstName.Text = "";
        txtFirstName.Foreground = Brushes.Black;
      }
    }

    private void TxtFirstName_LostFocus(object sender, RoutedEventArgs e) {
      // Only an empty box restores the placeholder; text of only spaces counts as an entry.
      if(string.IsNullOrEmpty(txtFirstName.Text)) {
        hasFirstNameEntry = false;
        txtFirstName.Text = Properties.Resources.FIRST;
        txtFirstName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
      } else {
        hasFirstNameEntry = true;
      }
    }

    //setup placeholder text for txtLastName
    private void TxtLastName_GotFocus(object sender, RoutedEventArgs e) {
      if(!hasLastNameEntry) {
        txtLastName.Text = "";
        txtLastName.Foreground = Brushes.Black;
      }
    }

    private void TxtLastName_LostFocus(object sender, RoutedEventArgs e) {
      if(string.IsNullOrEmpty(txtLastName.Text)) {
        hasLastNameEntry = false;
        txtLastName.Text = Properties.Resources.LAST;
        txtLastName.Foreground = new SolidColorBrush(Color.FromArgb(255, 97, 97, 97));
      } else {
        hasLastNameEntry = true;
      }
    }

    //update the checking whether all fields have data
    private void TxtFirstName_TextChanged(object sender, TextChangedEventArgs e) {
      // The IsFocused guard keeps placeholder writes, which happen while the box is unfocused,
      // from setting the entry flag.
      if(txtFirstName.IsFocused) {
        hasFirstNameEntry = !string.IsNullOrEmpty(txtFirstName.Text);
        checkOKEnabled();
      }
    }

    //update the checking whether all fields have data
    private void TxtLastName_TextChanged(object sender, TextChangedEventArgs e) {
      if(txtLastName.IsFocused) {
        hasLastNameEntry = !string.IsNullOrEmpty(txtLastName.Text);
        checkOKEnabled();
      }
    }
  }
}
