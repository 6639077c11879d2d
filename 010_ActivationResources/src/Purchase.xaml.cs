/*
 * Collects purchase-request details in a draggable window. The constructor stores the product ID
 * and version, fills the localized labels, loads the country list with a default selection and
 * shows the product name and display version. It then decides whether Send may be enabled. Every
 * text change reruns that check, so the Send button follows the required fields, the country code
 * lookup and the region radio buttons. Labels that pair a caption with a value or a required-field
 * tag are built as two-run TextBlocks by a shared helper.
 */
using EntitlementServices;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Purchase.xaml
    /// </summary>
    public partial class Purchase : Window
    {
        /// <summary>
        /// Raw product identifier from the caller; it is turned into a display name only in
        /// InitializeProductInfo.
        /// </summary>
        private string productID;
        private string version;

        /// <summary>
        /// The fields are stored before InitializeComponent, and the Initialize steps after it
        /// touch the named controls it creates, so this order must stay. checkOKEnabled runs last
        /// so that Send starts disabled until the form is valid.
        /// </summary>
        public Purchase( string productID = "", string version = "" )
        {
            this.productID = productID;
            this.version = version;
            
            InitializeComponent();
            InitializeResources();
            InitializeCountryList();
            InitializeProductInfo();
            checkOKEnabled();
        }

        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.PURCHASE_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnSend.Content = Properties.Resources.SEND_BUTTON;
            lblProduct.Content = Properties.Resources.PRODUCT;
            lblVersion.Content = Properties.Resources.VERSION;
            lblSelectRegion.Content = Properties.Resources.SELECT_TERRITORY;
            rdbAPAC.Content = Properties.Resources.APAC_BUTTON;
            rdbUSA.Content = Properties.Resources.USA_BUTTON;
            rdbEurope.Content = Properties.Resources.EUROPE_BUTTON;
            // Required fields get their caption followed by the required-field tag. The phone
            // label below has no tag, and checkOKEnabled never checks the phone box.
            lblEmail.Content = getFormattedText(Properties.Resources.EMAIL_ADDRESS, Properties.Resources.REQUIRED_FIELD_TAG);
            lblCompany.Content = getFormattedText(Properties.Resources.COMPANY, Properties.Resources.REQUIRED_FIELD_TAG);
            lblCountry.Content = getFormattedText(Properties.Resources.COUNTRY, Properties.Resources.REQUIRED_FIELD_TAG);
            lblName.Content = getFormattedText(Properties.Resources.NAME, Properties.Resources.REQUIRED_FIELD_TAG);
            lblPhone.Content = Properties.Resources.PHONE;
        }

        private void InitializeProductInfo()
        {
            // Replaces the plain captions set in InitializeResources with caption-plus-value
            // blocks. The four leading spaces add to the single space that getFormattedText
            // already inserts.
            lblProduct.Content = getFormattedText(ActivationResources.Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
            lblVersion.Content = getFormattedText(ActivationResources.Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(version));
        }

        private void InitializeCountryList()
        {
            this.cbxCountry.ItemsSource = CountryList.GetCountryNames();
            // Preselects a default country by its display name, which checkOKEnabled later turns
            // into a code through cbxCountry.Text.
            cbxCountry.SelectedValue = "United States of America";
        }
      
        private void checkOKEnabled()
        {
            // The country counts only if its shown name maps to a non-blank code. Send also needs
            // a nonblank email, company, first name and last name, an '@' in the email and one
            // checked region button. For example, email 'a@b' with a blank last name leaves Send
            // disabled.
            string code = CountryList.GetCodeForName(cbxCountry.Text);
            btnSend.IsEnabled = !string.IsNullOrWhiteSpace(txtEmail.Text)
                             && !string.IsNullOrWhiteSpace(txtCompany.Text)
                             && !string.IsNullOrWhiteSpace(txtFirstName.Text)
                             && !string.IsNullOrWhiteSpace(txtLastName.Text)
                             && !string.IsNullOrWhiteSpace(code) 
                             && txtEmail.Text.Contains("@")
                             && ( rdbAPAC.IsChecked == true || rdbUSA.IsChecked == true || rdbEurope.IsChecked == true);
        }

        /// <summary>
        /// Builds a label with the first string in bold and the second in normal weight after one
        /// space, so ('Name', tag) renders as a bold 'Name' followed by ' tag'.
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {

            Run bRun = new Run(bold);
            bRun.FontWeight = FontWeights.Bold;
            Run rRun = new Run(" " + regular);
            rRun.FontWeight = FontWeights.Normal;

            TextBlock block = new TextBlock();
            block.Inlines.Add(bRun);
            block.Inlines.Add(rRun);

            return block;
        }

        private void btnSend_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            MessageBox.Show("Not yet implemented.");
            this.Close();
            Mouse.OverrideCursor = null;
        }

        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnExit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
        private void btnHelp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Help.Launch();
        }

        /// <summary>
        /// Rechecks whether Send is available after each edit in whichever text box raised the
        /// event.
        /// </summary>
        private void textFieldChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }
            
        /// <summary>
        /// DragMove is called only for the left button because it requires that button to be held
        /// down. This lets the user drag the window by pressing on any element that passes the
        /// event up.
        /// </summary>
        private void WndPurchase_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }
    }
}
