using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using MelnoFen.UserControls;

namespace MelnoFen
{
    /// <summary>
    /// Interaction logic for WindowScannerNameRequest.xaml
    /// </summary>
    public partial class WindowScannerNameRequest : Window
    {
        public UserControlMainWindow Main { get; set; }

        public WindowScannerNameRequest(UserControlMainWindow main)
        {
            Main = main;
            // The data context is set before InitializeComponent, so XAML bindings resolve against
            // this window as soon as they load.
            this.DataContext = this;
            InitializeComponent();
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void RefreshClick(object sender, RoutedEventArgs e)
        {
            // Detection is delegated to the main control.
            Main.DetectDevices();
        }

        private void Window_Closing_1(object sender, CancelEventArgs e)
        {
            // Closing by any means, including the title bar, reports the dialog as accepted, the
            // same as OK.
            DialogResult = true;
        }
    }
}
