using System.Windows;
using System.Windows.Controls;
using MelnoFen.UserControls;

namespace MelnoFen
{
    public enum FOCAL_LENGTH_TYPE
    {
        /// <summary>
        /// Each value equals its focal length, so casting _16 to int gives 16.
        /// </summary>
        _12=12, _16=16, _50=50
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        UserControlMainWindow MelnoFenMain;

        public MainWindow()
        {
            InitializeComponent();

            // When any argument is given, the "/Scanner" entry supplies the scanner ID passed to
            // the control.
            if (App.CommandLineArgs.Keys.Count>0)
            {
                string cameraIdKey="/Scanner";
                string cameraID=((string)App.CommandLineArgs[cameraIdKey]);
                MelnoFenMain = new UserControlMainWindow(cameraID);
            }
            else
            {
                MelnoFenMain = new UserControlMainWindow();
            }
            MelnoFenMain.SetParent(this);
            
            // The control fills the panel below the menu.
            MainWindowPanel.Children.Add(MelnoFenMain);
        }

        private void ConnectDevice(object sender, RoutedEventArgs e)
        {
            // The Connect menu item leaves device selection to the hosted control.
            MelnoFenMain.SelectDevice();
        }


    }
}
