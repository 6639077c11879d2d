/*
 * A borderless notice window whose texts come from the project's resources, with an optional
 * warning banner that the IsError property shows or hides. Setting Caption afterwards replaces the
 * resource caption, and okButton and btnExit both simply close the window.
 */
using ActivationResources.Properties;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace ActivationResources
{
    public partial class WarningDialog
    {
        public WarningDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it writes into the named controls that call
            // creates.
            InitializeResources();
        }

        public bool IsError
        {
            // The banner's visibility is the only stored state, so the getter reads it back
            // instead of keeping a field.
            get => bannerRect.Visibility == Visibility.Visible;
            set
            {
                bannerRect.Visibility = value ? Visibility.Visible : Visibility.Hidden;
                imgWarning.Visibility = value ? Visibility.Visible : Visibility.Hidden;
                lblWarning.Visibility = value ? Visibility.Visible : Visibility.Hidden;
                // Hidden elements still take up layout space, so the top margin moves the content:
                // 71 with the banner, 26 without.
                mainScrollViewer.Margin = new Thickness(mainScrollViewer.Margin.Left, value ? 71 : 26, mainScrollViewer.Margin.Right, mainScrollViewer.Margin.Bottom);
            }
        }

        public string Caption
        {
            // Returns null when Content holds a non-string value.
            get => lblNotification.Content as string;
            set => lblNotification.Content = value;
        }

        public string Message
        {
            get => lblMessage.Text;
            set => lblMessage.Text = value;
        }

        /* Getting the .Inlines property of the TextBlock */
        public InlineCollection Inlines => lblMessage.Inlines;

        private void InitializeResources()
        {
            lblNotification.Content = Properties.Resources.NOTIFICATION;
            lblWarning.Content = Properties.Resources.WARNING_NOTIFICATION;
            okButton.Content = Properties.Resources.OK;
        }

        private void okButton_Click(object sender, RoutedEventArgs e) => Close();

        private void btnExit_Click(object sender, RoutedEventArgs e) => Close();

#region Private method
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is down.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }
#endregion
    }
}
