using System.Windows;
using System.Windows.Controls;

namespace MelnoFen
{
    /// <summary>
    /// Interaction logic for UserControlResultsScreen.xaml
    /// </summary>
    public partial class UserControlResultsScreen : UserControl
    {
        // Using a DependencyProperty as the backing store for FailureInfo.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FailureInfoProperty =
            DependencyProperty.Register("FailureInfo", typeof(string), typeof(UserControlResultsScreen), new UIPropertyMetadata("Test1."));

        /// <summary>
        /// The value lives in the dependency property, so the binding in the XAML shows it even
        /// though it is assigned before InitializeComponent.
        /// </summary>
        string FailureInfo
        {
            get { return (string)GetValue(FailureInfoProperty); }
            set { SetValue(FailureInfoProperty, value); }
        }

        /// <param name="success">Indicates whether the compensation was successful or not.</param>
        public UserControlResultsScreen(bool success)
        {
            // Replaces the registered default text with the failure instructions, or clears it on success.
            FailureInfo = success ? string.Empty : MelnoFen.Properties.Resources.FailureInstructions;
            // Needed for the XAML to access variables
            this.DataContext = this;
            // Always called when initializing the class.
            InitializeComponent();
        }

    }
}
