/*
 * Shows a window telling the user to buy the product, with a link to the purchase page. The
 * constructor stores the product ID and version and then loads the XAML, fills the static texts
 * and link, and shows the product name and version through ProductNames. The buttons close the
 * window or open help, and a left-button drag anywhere on the window moves it.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;

namespace ActivationResources
{
    public partial class PurchasePlaceholder : Window
    {
        private string productID;
        private string version;
        private string logPath;

        const string PURCHASE_URL = "https://www.vendor.example/how-to-buy/software";

        public PurchasePlaceholder(string productID, string version = "", string logPath = "")
        {
            // Fields are set before InitializeProductInfo runs, because that call reads productID
            // and version.
            this.productID = productID;
            this.version = version;
            this.logPath = logPath;

            InitializeComponent();
            InitializeResources();
            InitializeProductInfo();
        }

        private void InitializeResources()
        {
            this.Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.PURCHASE_DIALOG;

            // The link is built in code so that its text and its target stay the same address.
            Hyperlink link = new Hyperlink(new Run (PURCHASE_URL)) {NavigateUri = new Uri(PURCHASE_URL)};
            link.RequestNavigate += Hyperlink_RequestNavigate;

            // Clearing first replaces any text the XAML put there, leaving message one, the link
            // and message two in that order.
            txtMessage.Inlines.Clear();
            txtMessage.Inlines.Add (Properties.Resources.PURCHASE_PLACEHOLDER_MESSAGE_1);
            txtMessage.Inlines.Add (link);
            txtMessage.Inlines.Add (Properties.Resources.PURCHASE_PLACEHOLDER_MESSAGE_2);

        }

        private void InitializeProductInfo()
        {
            lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
            lblVersion.Content = getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(version));
        }

        private TextBlock getFormattedText (string bold, string regular)
        {
            // The label is shown in bold, and the value follows after one space in normal weight;
            // callers add four more spaces of padding.
            return new TextBlock() {Inlines = {new Run (bold) {FontWeight = FontWeights.Bold }, new Run (" "+regular) {FontWeight = FontWeights.Normal } }};
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both buttons just close this window; neither ends the application.
        /// </summary>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The address is handed to the shell to open, and marking the event handled stops WPF
            // from trying to navigate itself.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void WndPurchase_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is called only for the left button, since it throws when that button is not
            // pressed.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
