using System;
using System.Windows;
using System.Windows.Controls;
using SelsaVex;

namespace MelnoFen
{
    /// <summary>
    /// Interaction logic for UserControlProcessingScreen.xaml
    /// </summary>
    public partial class UserControlProcessingScreen : UserControl
    {

        delegate void UpdateProgressBarDelegate(
            System.Windows.DependencyProperty dp, Object value);

        public UserControlProcessingScreen()
        {
            // Needed for the XAML to access variables
            this.DataContext = this;
            // Always called when initializing the class.
            InitializeComponent();
            Loaded += OnLoadedStartProcess;
        }

        private void OnLoadedStartProcess(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoadedStartProcess;
            // Loaded is raised inside the render pass, which draws nothing until its handlers return,
            // so the loop starts once that pass is over.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(Process));
        }

        /// <summary>
        /// Runs after the control has loaded and been drawn, until the bar reaches Maximum. Each of the 32767 steps is sent at
        /// Background priority and waits for the UI thread's other work, so the window keeps
        /// repainting. The counter rises by exactly 1 from 0, so the double comparison with Maximum
        /// does end.
        /// </summary>
        void Process()
        {
            // Set Minimum and Maximum
            ProgressBar1.Minimum = 0;
            ProgressBar1.Maximum = 32767;
            
            ProgressBar1.Value = 0;
            double cur = 0;
            UpdateProgressBarDelegate updatePbDelegate =
            new UpdateProgressBarDelegate(ProgressBar1.SetValue);
            do
            {
                // Get the current point
                cur += 1;

                // Update the current point on the progress bar.
                // Note: The Dispatcher priority states that this
                // action will be performed ONLY when there's no other
                // work to do on the main thread. If this priority were
                // set to System or higher, the action would block the main thread
                // until it completed and the application would not respond.
                Dispatcher.Invoke(updatePbDelegate,
                    System.Windows.Threading.DispatcherPriority.Background,
                    System.Windows.Controls.Primitives.RangeBase.ValueProperty, cur);
            }
            while (ProgressBar1.Value != ProgressBar1.Maximum);
        }
    }
}
