/*
 * A modal notice window whose header switches between a warning and an error caption, and whose
 * message text block takes either plain text or rich inlines such as hyperlinks and images. It
 * starts as a warning. Callers set IsError, Message or Inlines before ShowDialog, and the OK and
 * exit buttons just close it.
 */
using EntitlementServices;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for WarningDialog.xaml
    /// </summary>
    public partial class WarningDialog : Window
    {
        public WarningDialog()
        {
            InitializeComponent();
            InitializeResources();
        }

        public bool IsError
        {
            get
            {
                // Reads the flag back from the label, so it is true only while the label shows the
                // ERROR resource.
                return Properties.Resources.ERROR.Equals(lblWarning.Content);
            }

            set
            {
                lblWarning.Content = value ? Properties.Resources.ERROR : Properties.Resources.WARNING_NOTIFICATION;
            }
        }

        public string Message
        {
            get
            {
                return lblMessage.Text;
            }

            set
            {
                // Setting Text replaces any inlines added earlier through Inlines, because both
                // change the same text block.
                lblMessage.Text = value; 
            }
        }

        public InlineCollection Inlines
        {
            get
            {
                return lblMessage.Inlines;
            }
        }

        private void InitializeResources()
        {
            lblNotification.Content = Properties.Resources.NOTIFICATION;
            lblWarning.Content = Properties.Resources.WARNING_NOTIFICATION;
            okButton.Content = Properties.Resources.OK;
        }
     
        private void okButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();                       
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }
    }
}
